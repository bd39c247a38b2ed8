/*
 * Holds a list of view transforms set in the Inspector and has no behaviour of its own.
 */
using UnityEngine;

public class CameraViews : MonoBehaviour
{
    public Transform[] views;
}
