/*
 * Collects the four shoe objects into a front list and a back list in Start, then toggles their
 * active state per pair or all together. The lists exist only after Start, so the setters must not
 * run before it.
 */
using System.Collections.Generic;
using UnityEngine;

public class ChangeMemoMouseShoes : MonoBehaviour {

    public GameObject mouseShoeFrontLeft;
    public GameObject mouseShoeFrontRight;
    public GameObject mouseShoeBackLeft;
    public GameObject mouseShoeBackRight;

    //using a list since it's easier to apply a method to multiple objects
    List<GameObject> mouseShoesFront;
    /// <summary>
    /// Both lists stay null until Start runs; a foreach over a null list throws.
    /// </summary>
    List<GameObject> mouseShoesBack;

    public void Start() {
        mouseShoesFront = new List<GameObject>();
        mouseShoesFront.Add(mouseShoeFrontLeft);
        mouseShoesFront.Add(mouseShoeFrontRight);

        mouseShoesBack = new List<GameObject>();
        mouseShoesBack.Add(mouseShoeBackLeft);
        mouseShoesBack.Add(mouseShoeBackRight);
    }

    /// <summary>
    /// Applies the same visibility to the front pair and then the back pair.
    /// </summary>
    public void SetAllMouseShoesVisible(bool visible) {
        SetMouseShoesFrontVisible(visible);
        SetMouseShoesBackVisible(visible);
    }

    public void SetMouseShoesFrontVisible(bool visible) {
        // A shoe field left unassigned is added to the list as null, and SetActive on it throws
        // here.
        foreach (GameObject mouseShoe in mouseShoesFront)
            mouseShoe.SetActive(visible);
    }

    public void SetMouseShoesBackVisible(bool visible) {
        foreach (GameObject mouseShoe in mouseShoesBack)
            mouseShoe.SetActive(visible);
    }
}
