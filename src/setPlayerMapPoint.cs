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
            // Copies only the raw y quaternion component, keeping x, z and w from this marker.
            base.transform.rotation = new Quaternion(base.transform.rotation.x, this.player.transform.rotation.y, base.transform.rotation.z, base.transform.rotation.w);
        }
    }
}
