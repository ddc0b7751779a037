/*
 * Switches the material on bearBody's renderer between brown and white; Start sets white, and
 * either setter can be called afterwards.
 */
using UnityEngine;

public class ChangeBearSkin : MonoBehaviour {

    public Material brownMaterial;
    public Material whiteMaterial;

    public GameObject bearBody;

    public void Start() {
        bearBody.GetComponent<Renderer>().material = whiteMaterial;
    }

    public void SetBearBrown() {
        bearBody.GetComponent<Renderer>().material = brownMaterial;
    }

    public void SetBearWhite() {
        bearBody.GetComponent<Renderer>().material = whiteMaterial;
    }
}
