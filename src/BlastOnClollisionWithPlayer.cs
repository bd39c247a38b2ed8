/*
 * Sets off an explosion when a collider tagged "Player" hits this object. It activates a preplaced
 * explosion object and, if one is assigned, a separate explosion camera.
 */
using UnityEngine;

public class BlastOnClollisionWithPlayer : MonoBehaviour
{
    public GameObject explosionCam;
    public GameObject explosion;

    private void Explode()
    {
        this.explosion.SetActive(true);
        if (this.explosionCam != null)
        {
            this.explosionCam.SetActive(true);
        }
    }

    private void OnCollisionEnter(Collision coll)
    {
        Debug.Log("Collided with object(tag): " + coll.collider.tag + " and name: " + coll.collider.name);
        // Every collision is logged, but only the Player tag triggers the blast, and other hits
        // are ignored.
        if (coll.collider.tag == "Player")
        {
            this.Explode();
        }
    }

    private void Start()
    {
    }

    private void Update()
    {
    }
}
