/*
 * Fires the printer's "Activated" animation trigger and calls the given callback after a fixed 3.5
 * second wait. Showing or hiding the paper is a separate call.
 */
using UnityEngine;

using System.Collections;
using System.Collections.Generic;
using Lornevel;
using Lornevel.Story;

public class KuurKwekerBehaviour : MonoBehaviour {
    private const float printingTime = 3.5f;

    public GameObject paper;
    public Animator animator;

    public void PrintPaper(System.Action printDoneAction) {
        StartCoroutine(DoPrintPaper(printDoneAction));
    }

    IEnumerator DoPrintPaper(System.Action printDoneAction) {
        animator.SetTrigger("Activated");
        // The wait is fixed and is not read from the animation's length.
        yield return new WaitForSeconds(printingTime);
        printDoneAction();
    }

    public void ShowPaper(bool show) {
        paper.SetActive(show);
    }
}
