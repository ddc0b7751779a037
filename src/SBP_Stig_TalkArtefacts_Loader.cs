/*
 * Places Stig at StigSpawn in PlanetapieMetsa with PA3_StigTalksArtefacts on click, highlighted
 * only until that dialog is finished. It readies the SeenMysteriousObject loader once
 * PA3_StigGivesQuestMysteriousObject is finished, and a DialogEnded listener forces a loader
 * evaluation when that dialog ends.
 */
using UnityEngine;
using Lornevel;
using Lornevel.Story;

public class SBP_Stig_TalkArtefacts_Loader : StoryBehaviourLoader {
    public override bool IsReadyForNextBehaviour {
        get { return GameController.Story.DialogMan.IsDialogFinished(DialogNames.PA3_StigGivesQuestMysteriousObject); }
    }

    protected override string NextStoryStateLoader {
        get { return "SBP_Stig_SeenMysteriousObject_Loader"; }
    }

    protected override bool ActiveInStory {
        get { return !GameController.Story.DialogMan.IsDialogFinished(DialogNames.PA3_StigTalksArtefacts); }
    }

    public override void SetActiveStoryState() {
        Actor.State.CurrentScene = GlobalNames.PlanetapieMetsa;
        Actor.State.SpawnPoint = "StigSpawn";
        // The click dialog and evaluation method are set even after the artefacts dialog is
        // finished; only the highlight depends on ActiveInStory.
        DefaultStoryBehaviourParameters sbParams = this.ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
        sbParams.OnClickDialog = DialogNames.PA3_StigTalksArtefacts;
        sbParams.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
        if (ActiveInStory) {
            sbParams.HighlightOnStart = true;
            sbParams.DisableHighlightOnDialog = true;
        }
    }

    //DYNAMIC LOADING

    void Awake()
    {
        Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
    }

    void OnDestroy()
    {
        Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
    }

    private void OnDialogFinished(DialogMessageArgs args)
    {
        if (args.dialog == DialogNames.PA3_StigGivesQuestMysteriousObject)
            Actor.ForceEvaluate(ActorEvaluationMethod.ForceLoader);
    }
}
