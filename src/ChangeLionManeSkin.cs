/*
 * Switches the material on lionManeBody's renderer between grey and coloured; Start sets grey, and
 * either setter can be called afterwards.
 */
using UnityEngine;

public class ChangeLionManeSkin : MonoBehaviour {

    public Material greyMaterial;
    public Material coloredMaterial;

    public GameObject lionManeBody;

    public void Start() {
        lionManeBody.GetComponent<Renderer>().material = greyMaterial;
    }

    public void SetGrey() {
        lionManeBody.GetComponent<Renderer>().material = greyMaterial;
    }

    public void SetColored() {
        lionManeBody.GetComponent<Renderer>().material = coloredMaterial;
    }
}
