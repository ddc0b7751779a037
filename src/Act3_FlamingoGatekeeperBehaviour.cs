/*
 * Controls flamingo gatekeepers. Minions only react to trigger volumes with alert and calm
 * animations. The main gatekeeper is highlighted, turns around once on its first trigger entry,
 * and opens a dialog when clicked from close by. The dialog-end listener is added on each click
 * and removed when that dialog ends. The ending node decides the result: one node finishes the act
 * and starts the cutscene toward the act four scene, another activates a timelock.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using Lornevel;
using Lornevel.Story;

[RequireComponent(typeof(Animator))]
public class Act3_FlamingoGatekeeperBehaviour : MonoBehaviour, IPointerClickHandler
{
    private Animator anim;
    /// <summary>
    /// Set per instance; chooses between minion and main-gatekeeper behaviour in every method
    /// below.
    /// </summary>
    public bool isMinion;
    /// <summary>
    /// Held only in memory, so the turn-around plays at most once per component lifetime.
    /// </summary>
    bool uberGuardianAlerted = false;

    private static readonly float InteractionDistance = 3f;

    private static readonly string CalmDownTriggerName = "Idle3";
    private static readonly string AlertTriggerName = "JumpUpFromSitting";
    private static readonly string UberAlertName = "TurnAround";


    // Use this for initialization
    void Start()
    {
        anim = gameObject.GetComponent<Animator>();
        if (isMinion)
        {
            anim.SetTrigger(CalmDownTriggerName);
        }
        else
        {
            gameObject.AddComponent<ActorHighlight>();
        }
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        OnClick();
        eventData.Use();
    }

    void OnTriggerEnter(Collider c)
    {
        if (isMinion)
        {
            anim.SetTrigger(AlertTriggerName);
        }
        else
        {
            if (!uberGuardianAlerted)
            {
                anim.SetTrigger(UberAlertName);
                uberGuardianAlerted = true;
            }
        }
    }

    void OnTriggerExit(Collider c)
    {
        if (isMinion)
        {
            anim.SetTrigger(CalmDownTriggerName);
        }
    }

    private void OnClick()
    {
        // Minions never open the dialog, and the main gatekeeper needs the player within 3 units.
        if (isMinion || Vector3.Distance(transform.position, GameController.Instance.Player.transform.position) > InteractionDistance)
            return;
        Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
        Dictionary<string, Texture2D> portraitContainer = GetComponent<DialogPortraitContainer>().AsDictionary;
        GameController.Story.DialogMan.StartDialog(DialogNames.DA3_GatekeepingFlamingo, portraitContainer);
    }

    private void OnDialogFinished(DialogMessageArgs args)
    {
        if (args.dialog == DialogNames.DA3_GatekeepingFlamingo)
        {
            Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
            // Before leaving the act, two actors' loaders are set and act 3 is marked finished,
            // all on the save request supplied with the dialog ending.
            if (args.node == 28)
            {
                ForciblySetLoaders(args.ssr);
                GameController.Story.SetActFinished(3, args.ssr);
                GameController.Instance.StartGame(GlobalNames.DierieAct3CutsceneName, "navpoint3", GlobalNames.DierieAct4SceneName, true);
            }
            else if (args.node == 27)
            {
                Lornevel.Story.TimelockManager.Instance.ActivateTimelock(TimeLockId.DA3_DragonBaby);
            }
        }
    }

    private void ForciblySetLoaders(StateSaveRequest ssr)
    {
        // Each actor's loader is overwritten only while its act four step is unfinished and the
        // current loader differs; only then is its state added to the request.
        var madam = ActorManager.Instance.FindActorByObjectId(ActorId.MadameQ);
        if (!GameController.Story.QuestMan.IsCompleted(QuestId.DA4_FetchMiniscope) &&
            madam.State.Loader != "SBD_MadameQ_FetchMiniscope_Loader")
        {
            madam.State.Loader = "SBD_MadameQ_FetchMiniscope_Loader";
            ssr.Add(madam.State, false);
        }

        var speurneus = ActorManager.Instance.FindActorByObjectId(ActorId.Speurneus);
        if (!GameController.Story.DialogMan.IsDialogFinished(DialogNames.DA4_Sneeuwballen_opgeleverd) &&
            speurneus.State.Loader != "SBD_Sp0rn0s_AboutMiniscope_Loader")
        {
            speurneus.State.Loader = "SBD_Sp0rn0s_AboutMiniscope_Loader";
            ssr.Add(speurneus.State, false);
        }
    }
}
