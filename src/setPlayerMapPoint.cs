using UnityEngine;

public class setPlayerMapPoint : MonoBehaviour
{
    public Transform player;

    private void Start()
    {
    }

    private void Update()
    {
        if (this.player)
        {
            base.transform.position = new Vector3(this.player.transform.position.x, base.transform.position.y, this.player.transform.position.z);
            // Takes the player's heading (y angle), keeping this marker's own x and z angles.
            base.transform.rotation = Quaternion.Euler(base.transform.eulerAngles.x, this.player.transform.eulerAngles.y, base.transform.eulerAngles.z);
        }
    }
}
