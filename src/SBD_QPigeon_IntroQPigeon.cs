/*
 * Runs the pigeon's singing intro: it sings and plays audio until clicked, then plays its current
 * dialog. When DA5_OntmoetingSnorduif ends it shows the CertificateMadameQ item in a panel.
 * Closing that panel starts DA5_NoodzaakVerrekijker, and the end of that dialog turns the singing
 * audio back on.
 */
using System.Collections;
using Lornevel;
using Lornevel.Story;
using UnityEngine;

public class SBD_QPigeon_IntroQPigeon : StoryBehaviour
{
    private static readonly string SingingTriggerName = "Singing";

    private Animator anim;
    private AudioSource audioSource;

    #region Unity methods

    /// <summary>
    /// Subscribed here and removed in OnDestroy, so the messenger holds no handler for a destroyed
    /// behaviour.
    /// </summary>
    private void Awake()
    {
        Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
    }

    private void OnDestroy()
    {
        Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
    }

    protected override void DoInit()
    {
        anim = GetComponent<Animator>();
        audioSource = GetComponent<AudioSource>();

        // Highlights only while the current dialog is unfinished, so a reload after the talk
        // leaves the pigeon plain.
        if (!GameController.Story.DialogMan.IsDialogFinished(Actor.State.CurrentDialog))
        {
            Actor.Highlighted = true;
        }

        actorOneliners.enabled = false;

        anim.speed = 1f;
        anim.SetTrigger(SingingTriggerName);

        audioSource.enabled = true;
    }

    protected override void OnClickInRange()
    {
        // Audio stays off for the whole dialog chain and is only re-enabled when
        // DA5_NoodzaakVerrekijker ends.
        audioSource.enabled = false;

        GameController.Story.DialogMan.StartDialog(Actor.State.CurrentDialog);
    }

    #endregion Unity methods

    private void OnDialogFinished(DialogMessageArgs args)
    {
        if (args.dialog == DialogNames.DA5_OntmoetingSnorduif)
        {
            Actor.Highlighted = false;
            StartCoroutine(OpenCertificate());
        }

        if(args.dialog == DialogNames.DA5_NoodzaakVerrekijker)
        {
            audioSource.enabled = true;
        }
    }

    private IEnumerator OpenCertificate()
    {
        var certificate = GameController.Story.ActorMan.FindActorByObjectId(ActorId.CertificateMadameQ);
        certificate.CreateBackstageInstance();

        // Polls once per frame until CreateBackstageInstance has produced an instance, and only
        // then opens the panel with the actor's backpack info.
        while (certificate.HasActorInstance == false)
        {
            yield return null;
        }

        UIController.Instance.OpenPanel("DisplayItemPanel", certificate.Info.backPack, OnCertificateClosed);
    }

    private void OnCertificateClosed(IPanelController panelcontroller)
    {
        StopCoroutine(OpenCertificate());
        UIController.Instance.DestroyPanel("DisplayItemPanel");

        GameController.Story.DialogMan.StartDialog(DialogNames.DA5_NoodzaakVerrekijker);
    }
}
