/*
 * On enable, gives the vehicle mesh the material whose array index equals
 * GameConstants.SelectedVehicle.
 */
using UnityEngine;

public class SetBus : MonoBehaviour
{
    public MeshRenderer mat1;
    public Material[] setmat;

    private void OnEnable()
    {
        Debug.Log("Setting Bus Mat: " + GameConstants.SelectedVehicle);
        mat1.material = this.setmat[GameConstants.SelectedVehicle];
    }

    private void Update()
    {
    }
}
