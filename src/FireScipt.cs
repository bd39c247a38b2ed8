/*
 * Spawns the bullet prefab at this object's position and rotation when Fire is called. If no
 * prefab is assigned, the call does nothing.
 */
using System;
using UnityEngine;

public class FireScipt : MonoBehaviour
{
    public GameObject bulletPrefab;

    public void Fire()
    {
        if (this.bulletPrefab)
        {
            UnityEngine.Object.Instantiate(this.bulletPrefab, base.transform.position, base.transform.rotation);
        }
    }

    private void Start()
    {
    }

    private void Update()
    {
    }
}
