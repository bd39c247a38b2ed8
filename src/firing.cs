/*
 * Spawns the projectile rigidbody at startposition's position and rotation, either when fire is
 * called or when the A key is pressed.
 */
using System;
using UnityEngine;

public class firing : MonoBehaviour
{
    public Rigidbody projectile;
    public GameObject startposition;
    public float speed = 100f;

    public void fire()
    {
        UnityEngine.Object.Instantiate(this.projectile, this.startposition.transform.position, this.startposition.transform.rotation);
    }

    private void Start()
    {
    }

    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.A))
        {
            this.fire();
        }
    }
}
