/*
 * Makes an enemy fire its projectile every 3 seconds, with the first shot 3 seconds after Start.
 */
using System;
using System.Collections;
using UnityEngine;

public class firing_Enemy : MonoBehaviour
{
    public Rigidbody projectile;
    public GameObject startposition;
    public float speed = 100f;

    private IEnumerator FireRepeatedly()
    {
        yield return new WaitForSeconds(3f);
        this.fire();
        // After each shot the coroutine restarts itself by name, which produces the repeating
        // 3-second cycle.
        base.StartCoroutine("FireRepeatedly");
    }

    public void fire()
    {
        UnityEngine.Object.Instantiate(this.projectile, this.startposition.transform.position, this.startposition.transform.rotation);
    }

    private void Start()
    {
        base.StartCoroutine("FireRepeatedly");
    }

    private void Update()
    {
    }
}
