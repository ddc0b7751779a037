/*
 * Settled monkey state: oneliners are refreshed and on, the "Binocular" object is hidden if
 * present, and the monkey is set happy.
 */
using UnityEngine;

public class SBD_SadMonkey_Idle : StoryBehaviour
{
    protected override bool PreLoadOneliners { get { return true; } }

    protected override void DoInit()
    {
        actorOneliners.Refresh();
        actorOneliners.enabled = true;

        var pipe = GameObject.Find("Binocular");
        if (pipe != null)
        {
            pipe.SetActive(false);
        }

        GetComponent<Monkey>().SetHappy();
    }
}
