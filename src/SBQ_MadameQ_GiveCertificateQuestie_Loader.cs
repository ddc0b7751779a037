/*
 * Puts the actor at MadameQSpawn in the dining room with QA5_MQDerdeRapport as its current dialog
 * and the certificate behaviour, which plays that dialog. The step becomes ready once the
 * certificate that behaviour hands out is in the backpack.
 */
using System;
using Lornevel;
using Lornevel.Story;
using UnityEngine;
using Object = UnityEngine.Object;


public class SBQ_MadameQ_GiveCertificateQuestie_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory => true;

    public override bool IsReadyForNextBehaviour => GameController.Story.BackPack.ContainsActorByObjectId(ActorId.CertificateQuestie);

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.QuestieDiningRoom;
        Actor.State.SpawnPoint = "MadameQSpawn";
        Actor.State.CurrentDialog = DialogNames.QA5_MQDerdeRapport;
        Actor.State.CurrentBehaviour = "SBQ_MadameQ_GiveCertificateQuestie";
    }

    public override void SetNextStoryState()
    {
        Actor.State.Loader = "SBQ_MadameQ_DancingInDiningRoom_Loader";
        StateSaveRequest.SaveState(Actor.State);
    }
}
