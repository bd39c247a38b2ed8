/*
 * Activates every object in objects once, time seconds after the component starts, using a
 * coroutine. It runs only from Start, not on later enables.
 */
using System.Collections;
using UnityEngine;

public class TImedEnable : MonoBehaviour
{
    public GameObject[] objects;
    public float time = 1f;

    private void Start()
    {
        Debug.Log("awake");
        base.StartCoroutine(this.timedEnale(this.time));
    }

    private IEnumerator timedEnale(float time)
    {
        // WaitForSeconds counts scaled time, so a lowered Time.timeScale lengthens the delay.
        yield return new WaitForSeconds(time);
        for (int index = 0; index < this.objects.Length; index++)
        {
            this.objects[index].SetActive(true);
        }
    }
}
