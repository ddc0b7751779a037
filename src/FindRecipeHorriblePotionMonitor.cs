/*
 * Places the horrible potion recipe into the world when this quest is assigned, and completes its
 * condition when the recipe is picked up. StartMonitor subscribes both handlers, and OnDestroy
 * removes them. Each handler also unsubscribes itself after acting once.
 */
using Lornevel;
using Lornevel.Story;

public class FindRecipeHorriblePotionMonitor : QuestMonitor
{
    public FindRecipeHorriblePotionMonitor() { }

    public override void StartMonitor()
    {
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
        Messenger.AddListener<ActorMessageArgs>(Messages.ItemCollected, OnItemCollected);
    }

    public void OnDestroy()
    {
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
        Messenger.RemoveListener<ActorMessageArgs>(Messages.ItemCollected, OnItemCollected);
    }

    void OnQuestAssigned(QuestMessageArgs args)
    {
        if (args.quest == MonitoredQuest)
        {
            Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
            var stateManager = GameController.Story.ActorMan;
            Actor template = stateManager.FindActorByObjectId(ActorId.RecipeHorriblePotion);
            // A new actor is cloned from the recipe template under its own instance id and placed
            // at RecipeSpawn in Hydira's cave as a collectible. Its state is added to the
            // assignment's save request.
            Actor copy = stateManager.CreateNewActor(template, InstanceIds.RecipeHorriblePotion);
            copy.State.CurrentScene = GlobalNames.AquarieCaveOfHydira;
            copy.State.SpawnPoint = "RecipeSpawn";
            copy.State.CurrentBehaviour = "CollectibleItem";
            args.ssr.Add(copy.State, false);
        }
    }

    void OnItemCollected(ActorMessageArgs args)
    {
        if (args.actor.ActorId == ActorId.RecipeHorriblePotion)
        {
            // Collecting the recipe completes the GotRecipe condition through the message's save
            // request.
            Messenger.RemoveListener<ActorMessageArgs>(Messages.ItemCollected, OnItemCollected);
            QuestMan.CompleteCondition(QuestId.AA3_FindRecipeHorriblePotion, QuestConditions.AA3_FindRecipeHorriblePotion.GotRecipe, args.ssr);
        }
    }
}
