/*
 * Loops the dancing triggers in order forever, waiting after each for the length of the animator's
 * current layer-0 state, and shows a single oneliner at double size.
 */
using System.Collections;
using UnityEngine;

public class SBD_Sp0rn0s_Dancing : StoryBehaviour
{
    private string[] dancingAnimNames = new string[] { "DancingMacarena", "DoingChickenDance", "DoingTwistDance" };

    protected override bool PreLoadOneliners
    {
        get
        {
            return true;
        }
    }

    protected override void DoInit()
    {
        actorOneliners.enabled = true;
        // Replaces the oneliner list with one key.
        actorOneliners.oneliners = new string[] { "oneliner_Speurneus_A5_1" };
        actorOneliners.sizeMultiplier = 2f;

        StartCoroutine(StartDancing());
    }

    private IEnumerator StartDancing()
    {
        int i = 0;
        while (true)
        {
            GetComponent<Animator>().SetTrigger(dancingAnimNames.GetValue(i).ToString());
            yield return new WaitForSeconds(GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).length);
            i++;
            // The index wraps after the last name: 0, 1, 2, then back to 0.
            if (i >= dancingAnimNames.Length)
            {
                i = 0;
            }
        }
    }
}
