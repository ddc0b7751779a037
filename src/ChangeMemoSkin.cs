/*
 * Switches the material on memoBody's renderer between default and camouflage; Start sets default,
 * and either setter can be called afterwards.
 */
using UnityEngine;

public class ChangeMemoSkin : MonoBehaviour {

    public Material defaultMaterial;
    public Material camouMaterial;

    public GameObject memoBody;

    public void Start() {
        memoBody.GetComponent<Renderer>().material = defaultMaterial;
    }

    public void SetDefault() {
        memoBody.GetComponent<Renderer>().material = defaultMaterial;
    }

    public void SetCamouflage() {
        memoBody.GetComponent<Renderer>().material = camouMaterial;
    }
}
