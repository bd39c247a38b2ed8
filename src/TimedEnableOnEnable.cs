/*
 * Each time this component is enabled, starts a coroutine that waits time seconds and then
 * activates every object in objects.
 */
using System.Collections;
using UnityEngine;

public class TimedEnableOnEnable : MonoBehaviour
{
    public GameObject[] objects;
    public float time = 1f;

    private void OnEnable()
    {
        Debug.Log("awake");
        base.StartCoroutine(this.timedEnale(this.time));
    }

    private IEnumerator timedEnale(float time)
    {
        // Deactivating the GameObject before the delay ends stops the coroutine, so that round
        // activates nothing.
        yield return new WaitForSeconds(time);
        for (int index = 0; index < this.objects.Length; index++)
        {
            this.objects[index].SetActive(true);
        }
    }
}
