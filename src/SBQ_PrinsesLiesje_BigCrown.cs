/*
 * Switches the actor to the big crown, and once quest QA1_FixRacket is completed, also enables its
 * one-liners with group 1 and refreshes them.
 */
using UnityEngine;

public class SBQ_PrinsesLiesje_BigCrown : StoryBehaviour
{
    protected override void DoInit()
    {
        if(GameController.Story.QuestMan.IsCompleted(QuestId.QA1_FixRacket))
        {
            GetComponent<ActorOneliners>().enabled = true;
            Actor.State.OnelinerGroup = 1;
            GetComponent<ActorOneliners>().Refresh();
        }

        var liesje = GetComponent<PrinsesLiesje>();
        if (liesje != null)
        {
            liesje.SetBigCrownEnabled(true);
            liesje.SetCrownEnabled(false);
        }
    } 
}
