/*
 * Extends the item receiver so that completing the pin delivery also gives the valve, when it is
 * still needed, on the same save request.
 */
using UnityEngine;
using Lornevel.Story;

public class SBQ_Kwoet_WaitingForPinnenpin : QuestItemsReceiver
{
    protected override void AfterQuestCompletedActions(StateSaveRequest ssr)
    {
        base.AfterQuestCompletedActions(ssr);

        // The valve is added only while the engine part check says it still has to be given.
        if(SBQ_EnignePartVerifier.StillNeedToGivePart(ActorId.Valve))
        {
            Actor valve = GameController.Story.ActorMan.FindActorByObjectId(ActorId.Valve);
            valve.AddToBackPack(ssr, AddToBackpackAcquireOption.WhenNew);
        }
    }
}
