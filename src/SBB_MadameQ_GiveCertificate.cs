/*
 * Enables Madame Q's oneliners, and after act 5 gives the player the Boomenie certificate. The
 * certificate is added once her own scene's load screen is done, and only if it is not already in
 * the backpack.
 */
using Lornevel;
using Lornevel.Story;

public class SBB_MadameQ_GiveCertificate : StoryBehaviour
{
    protected override void DoInit()
    {
        actorOneliners.enabled = true;

        // Through act 5 she only speaks oneliners.
        if (GameController.Story.CurrentAct <= 5)
        {
            return;
        }

        if (!GameController.Story.BackPack.ContainsActorByObjectId(ActorId.CertificateBoomenie))
        {
            Messenger.AddListener<string>(Messages.LoadScreenDone, OnLoadScreenDone);
        }
    }

    private void OnLoadScreenDone(string scene)
    {
        // Load screens of other scenes are ignored.
        if (scene != Actor.State.CurrentScene) { return; }
        var certificateActor = GameController.Story.ActorMan.FindActorByObjectId(ActorId.CertificateBoomenie);
        var ssr = new StateSaveRequest();
        certificateActor.AddToBackPack(ssr, AddToBackpackAcquireOption.WhenNew);
        ssr.Execute();
    }
}
