/*
 * Gives a bullet its hit test. Each frame it casts a 1-unit ray forward from its own position.
 * When the ray strikes a collider whose tag is listed in bulletHitTags, the bullet notifies that
 * object and destroys itself.
 */
using System;
using UnityEngine;

public class BulletHitDetection : MonoBehaviour
{
    public string[] bulletHitTags;
    private Ray ray;

    private void Start()
    {
        this.ray = new Ray();
    }

    private void Update()
    {
        this.ray.origin = base.transform.position;
        this.ray.direction = base.transform.forward;
        RaycastHit hit;
        // Hits farther than 1 unit are ignored, and a frame with no hit does nothing.
        if (Physics.Raycast(this.ray, out hit, 1f))
        {
            bool validTag = false;
            for (int i = 0; i < this.bulletHitTags.Length; i++)
            {
                if (this.bulletHitTags[i] == hit.collider.tag)
                {
                    validTag = true;
                }
            }
            if (validTag)
            {
                Debug.Log("Valid Hit");
                // BulletHit is sent by name, and DontRequireReceiver means a target without such a
                // method raises no error.
                hit.collider.gameObject.SendMessage("BulletHit", SendMessageOptions.DontRequireReceiver);
                UnityEngine.Object.Destroy(base.gameObject);
            }
        }
    }
}
