/*
 * Places Speurneus in Port Aquas with the diving prefab. While the drink dialog is unfinished he
 * stands on the plaza with that dialog on click; after it is finished he idles at the bar with no
 * behaviour. He moves on to the recycle-plastic loader once the igloo quest is assigned, and a
 * QuestAssigned listener forces a loader check when that quest arrives.
 */
using Lornevel;
using Lornevel.Story;

public class SBA_Speurneus_NeedsADrink_Loader : StoryBehaviourLoader
{
    protected override string NextStoryStateLoader { get { return typeof(SBA_Speurneus_SaysToRecyclePlastic_Loader).Name; } }
    /// <summary>
    /// True only while the AA3_SpeurneusNeedsDrink dialog is unfinished.
    /// </summary>
    protected override bool ActiveInStory { get { return GameController.Story.DialogMan.IsDialogFinished(DialogNames.AA3_SpeurneusNeedsDrink).Equals(false); } }
    public override bool IsReadyForNextBehaviour { get { return QuestMan.IsAssigned(QuestId.AA3_BuildIglooForSnowMonkeys); } }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.AquariePortAquas;
        Actor.State.Prefab = "Sp0rn0sDiving";

        if (ActiveInStory) {
            Actor.State.SpawnPoint = "SpeurneusPlazaIdleSpawn";
            var behaviourParameters = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
            behaviourParameters.OnClickDialog = DialogNames.AA3_SpeurneusNeedsDrink;
            // This is the same test as ActiveInStory, so inside this branch the highlight starts
            // on.
            behaviourParameters.HighlightOnStart = GameController.Story.DialogMan.IsDialogFinished(DialogNames.AA3_SpeurneusNeedsDrink).Equals(false);
            Actor.State.CurrentBehaviour = typeof(SBA_Speurneus_NeedsADrink).Name;
        }
        else {
            Actor.State.SpawnPoint = "SpeurneusBarIdleSpawn";
            Actor.State.CurrentBehaviour = string.Empty;
        }
    }

    void Awake()
    {
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
    }

    void OnDestroy()
    {
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
    }

    void OnQuestAssigned(QuestMessageArgs args)
    {
        // Other assigned quests are ignored; only the igloo quest is tested by
        // IsReadyForNextBehaviour.
        if (args.quest.Id == (int)QuestId.AA3_BuildIglooForSnowMonkeys) {
            Actor.ForceLoaderCheck();
        }
    }
}
