/*
 * Places the stonefish in the Cave of Hydira with a click dialog giving the horrible potion recipe
 * location. The dialog is highlighted until it is finished. It hands off to the curses-himself
 * loader once AA3_FindRecipeHorriblePotion is completed, and completion of
 * AA3_GetRainbowColorAgent forces a loader check.
 */
using Lornevel;
using Lornevel.Story;

public class SBA_Stonefish_GiveLocationRecipeHorriblePotion_Loader : StoryBehaviourLoader
{
    public override bool IsReadyForNextBehaviour { get { return QuestMan.IsCompleted(QuestId.AA3_FindRecipeHorriblePotion); } }
    protected override string NextStoryStateLoader { get { return typeof(SBA_Stonefish_CursesHimself_Loader).Name; } }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.AquarieCaveOfHydira;
        Actor.State.SpawnPoint = "StoneFishOutofthewayIdleSpawn";
        var behaviourParameters = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
        // Highlight only while the recipe-location dialog is unfinished; the click dialog below
        // stays set after that.
        behaviourParameters.HighlightOnStart = GameController.Story.DialogMan.IsDialogFinished(DialogNames.AA3_StonefishGivesLocationRecipeHorriblePotion).Equals(false);
        behaviourParameters.OnClickDialog = DialogNames.AA3_StonefishGivesLocationRecipeHorriblePotion;
    }

    void Awake()
    {
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
    }

    void OnDestroy()
    {
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
    }

    void OnQuestCompleted(QuestMessageArgs args)
    {
        // Only this quest id triggers the check; other quest completions are ignored.
        if (args.quest.Id == (int)QuestId.AA3_GetRainbowColorAgent) {
            Actor.ForceLoaderCheck();
        }
    }
}
