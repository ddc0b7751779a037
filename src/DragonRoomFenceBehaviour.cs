/*
 * After actors start, opens the fence for profile grades above 2, or for grade 2 while the act is
 * 2 or lower; grade 2 in act 3 gets the closed state.
 */
using System.Collections;
using UnityEngine;
using Lornevel.Networking;

public class DragonRoomFenceBehaviour : MonoBehaviour
{
    public GameObject openState;
    public GameObject closedState;
    
    private int grade;

    public IEnumerator Start()
    {
        while (!GameController.Story.ActorMan.AreActorsStarted) { yield return null; }

        grade = ProfileMan.Instance.Profile.Grade;

        SetFenceOpen(grade > 2 || (grade == 2 && GameController.Story.CurrentAct <= 2));
    }

    public void SetFenceOpen(bool e)
    {
        openState.SetActive(e);
        closedState.SetActive(!e);
    }
}
