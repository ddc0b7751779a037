/*
 * Shows or hides both shoe objects together by setting their active state.
 */
using UnityEngine;

public class MouseShoesController : MonoBehaviour {

    public GameObject mouseShoeLeft;
    public GameObject mouseShoeRight;

    public void SetMouseShoesVisible(bool visible) {
        mouseShoeLeft.SetActive(visible);
        mouseShoeRight.SetActive(visible);
    }
}
