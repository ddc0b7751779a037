/*
 * Switches the material on lionBody's renderer between grey and coloured; Start sets grey, and
 * either setter can be called afterwards.
 */
using UnityEngine;

public class ChangeLionSkin : MonoBehaviour {

    public Material greyMaterial;
    public Material coloredMaterial;

    public GameObject lionBody;

    public void Start() {
        lionBody.GetComponent<Renderer>().material = greyMaterial;
    }

    public void SetGrey() {
        lionBody.GetComponent<Renderer>().material = greyMaterial;
    }

    public void SetColored() {
        lionBody.GetComponent<Renderer>().material = coloredMaterial;
    }
}
