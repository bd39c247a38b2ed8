/*
 * Each frame, moves this object to the player's x and z while keeping its own height. With no
 * player assigned, it stays where it is.
 */
using UnityEngine;

public class SetMapPos : MonoBehaviour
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
        }
    }
}
