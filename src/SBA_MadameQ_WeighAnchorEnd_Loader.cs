/*
 * Moves Madame Q to the pilot spawn in the director's office, with a highlighted click dialog that
 * completes the weigh-anchor condition and gives the Aquarie certificate. Her behaviour becomes
 * SBA_MadameQ_WeighAnchorEnd, which drives the act-ending cutscene. The beach-party loader follows
 * once weigh anchor is completed.
 */
using UnityEngine;
using Lornevel.Story;

public class SBA_MadameQ_WeighAnchorEnd_Loader : StoryBehaviourLoader
{
    protected override string NextStoryStateLoader
    {
        get { return "SBA_MadameQ_BeachParty_Loader"; }
    }

    public override bool IsReadyForNextBehaviour
    {
        get { return QuestMan.IsCompleted(QuestId.AA1_WeighAnchor); }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.KosmonOfficeSceneName;
        Actor.State.SpawnPoint = "MadameQNavigatiaPilotSpawn";
        var behaviourParams = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
        behaviourParams.OnClickDialog = DialogNames.AA5_MQThrowsParty;
        behaviourParams.ActionsOnDialog.SetConditionToComplete(QuestId.AA1_WeighAnchor, QuestConditions.AA1_WeighAnchor.WeighedAnchor);        
        behaviourParams.ActionsOnDialog.AddItemToGive(ActorId.CertificateAquarie);
        behaviourParams.HighlightOnStart = true;
        Actor.State.CurrentBehaviour = "SBA_MadameQ_WeighAnchorEnd";
    }
}
