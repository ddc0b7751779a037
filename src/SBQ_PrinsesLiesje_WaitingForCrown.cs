/*
 * Behaviour for the princess waiting for her broken crown. Init seats her, hides the crown and
 * sets the NoCrown portrait. Picking an item on her starts QA3_LiesjeGeeftMissieKroon. When that
 * dialog ends, QA3_FixCrown is assigned through the dialog's save request. A callback on the same
 * request then rechecks the actor's loader, so the fix-crown loaders that test that quest are
 * evaluated again.
 */
using Lornevel;
using Lornevel.Story;
using UnityEngine;

public class SBQ_PrinsesLiesje_WaitingForCrown
    : DefaultStoryBehaviour
{
    protected override void DoInit()
    {
        GetComponent<Animator>().SetTrigger("SitWaterwell");
        GetComponent<PrinsesLiesje>().SetCrownEnabled(false);
        Actor.State.SetString(AdditionalActorPortraits.PortraitProperty, SBQ_PrinsesLiesje_NoCrown.NoCrownPortrait);
        base.DoInit();
    }

    private void Awake()
    {
        Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnCrownMissionDiagFinished);
    }
    /// <summary>
    /// The base cleanup runs first, then the dialog listener added in Awake is removed.
    /// </summary>
    protected override void OnDestroy()
    {
        base.OnDestroy();
        Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnCrownMissionDiagFinished);
    }


    protected override void AfterItemPickedActions(StateSaveRequest ssr, ItemPickedParams ipp)
    {
        GameController.Story.DialogMan.StartDialog(DialogNames.QA3_LiesjeGeeftMissieKroon);
    }

    /// <summary>
    /// Only the mission dialog matters here; other dialogs ending leave the quest untouched.
    /// </summary>
    private void OnCrownMissionDiagFinished(DialogMessageArgs args)
    {
        if (args.dialog != DialogNames.QA3_LiesjeGeeftMissieKroon)
            return;
        GameController.Story.QuestMan.AssignQuest(QuestId.QA3_FixCrown, args.ssr, null);
        args.ssr.AddCallback(_ =>
        {
            Actor.ForceLoaderCheck();
        });

    }
}
