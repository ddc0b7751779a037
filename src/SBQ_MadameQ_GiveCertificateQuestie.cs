/*
 * Plays the dialog stored in Actor.State.CurrentDialog once loading is done, and when that dialog
 * ends, creates a copy of the certificate actor and adds it to the backpack. After args.ssr calls
 * back, it waits for the item and its instance, shows it in DisplayItemPanel, and fires the
 * DoingHipHop trigger when the panel closes.
 */
using System.Collections;
using Lornevel.Story;
using Lornevel;
using UnityEngine;

public class SBQ_MadameQ_GiveCertificateQuestie : StoryBehaviour
{
    protected override void DoInit()
    {
        StartCoroutine(StartDialog());
    }

    private IEnumerator StartDialog()
    {
        // Polls every frame until LoadingProgress reaches 1, then waits the fade-out time so the
        // dialog starts after the load screen.
        while (MonoSingleton<GameController>.Instance.LoadingProgress < 1f)
        {
            yield return null;
        }
        yield return new WaitForSeconds(GameController.loadScreenFadeOutTime);
        GameController.Story.DialogMan.StartDialog(Actor.State.CurrentDialog);
        Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
    }

    private void OnDialogFinished(DialogMessageArgs args)
    {
        // Every DialogEnded message arrives here; only the stored dialog is handled, and
        // unsubscribing first means the certificate is given once.
        if (args.dialog != Actor.State.CurrentDialog)
        {
            return;
        }

        Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
        var certificate = GameController.Story.ActorMan.FindActorByObjectId(ActorId.CertificateQuestie);
        var certificate_instance = GameController.Story.ActorMan.CreateDuplicate(certificate.Id, string.Empty, string.Empty, string.Empty);
        certificate_instance.Init(MonoSingleton<GameController>.Instance.CurrentScene);
        certificate_instance.AddToBackPack(args.ssr, AddToBackpackAcquireOption.WhenNew);
        
        // ShowCertificate starts only after this callback, and even then it polls until the
        // certificate is in the backpack.
        args.ssr.AddCallback(result =>
        {
            StartCoroutine(ShowCertificate());
        });
    }

    private IEnumerator ShowCertificate()
    {
        while(!GameController.Story.BackPack.ContainsActorByObjectId(ActorId.CertificateQuestie))
        {
            yield return null;
        }
        var certificate = GameController.Story.ActorMan.FindActorByObjectId(ActorId.CertificateQuestie);
        // The panel opens only once ActorInstance is set as well.
        while (certificate.ActorInstance == null)
        {
            yield return null;
        }

        var config = certificate.Info.backPack;
        MonoSingleton<UIController>.Instance.OpenPanel("DisplayItemPanel", config, OnCertificateClosed);
    }

    private void OnCertificateClosed(IPanelController obj)
    {
        if(GetComponent<Animator>() != null)
        {
            GetComponent<Animator>().SetTrigger("DoingHipHop");
        }   
    }
}
