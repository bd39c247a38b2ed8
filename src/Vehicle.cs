/*
 * Pairs a vehicle's object with its controls object so VehicalManager can toggle them.
 */
using UnityEngine;

public class Vehicle : MonoBehaviour
{
    public GameObject VehicleObject;
    public GameObject VehicleControls;
}
