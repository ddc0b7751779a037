/*
 * Runs the unicorn's make-visible quest. A click starts the dialog only while the Unicorn
 * component reports it visible to the player. Finishing the dialog assigns the quest and adds a
 * spectrum perfume target. That target also appears when rainbow glasses are equipped during the
 * quest, and goes away when they come off. Using the perfume grants silver particles, removes the
 * perfume, completes two quest conditions and rechecks the loader.
 */
using Lornevel;
using Lornevel.Story;
 
public class SBB_Unicorn_Dream : StoryBehaviour
{
    /// <summary>
    /// This is the loop bound in OnItemPicked: with 20 the loop runs for i = 0 to 19, so twenty
    /// duplicates are made.
    /// </summary>
    static readonly float AmountOfSilverParticles = 20;
    BackpackItemTarget target;

    protected override void DoInit()
    {
        Actor.Highlighted = !GameController.Story.DialogMan.IsDialogFinished(DialogNames.BA2_EenhoornGeeftMissie);
    }
    private void OnEnable()
    {
        // The listeners follow the enabled state, so dialog ends and equipment changes are ignored
        // while the component is disabled.
        Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
        Messenger.AddListener<Actor>(Messages.ItemEquiped, ItemEquiped); 
        Messenger.AddListener<Actor>(Messages.ItemUnequiped, ItemUnequiped); 
    }
    private void OnDisable()
    {
        Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
        Messenger.RemoveListener<Actor>(Messages.ItemEquiped, ItemEquiped);
        Messenger.RemoveListener<Actor>(Messages.ItemUnequiped, ItemUnequiped); 
    }
    
    private void ItemEquiped(Actor actor)
    {
        if (actor.ActorId == ActorId.RainbowGlasses)
        {
            if (GameController.Story.QuestMan.IsActive(QuestId.BA2_MakeUnicornVisible))
            {
                CreateTarget();
            }
        }
    }

    private void ItemUnequiped(Actor actor)
    {
        // Only an existing target is destroyed; unequipping the glasses outside the quest leaves
        // nothing to remove.
        if (actor.ActorId == ActorId.RainbowGlasses && target != null)
        {
            Destroy(target);
        }
    }

    protected override void OnClickInRange()
    {
        if (GetComponent<Unicorn>().VisibleForPlayer )
        {            
            GameController.Story.DialogMan.StartDialog(Actor.CurrentDialog);
        }
    }
 
    private void OnDialogFinished(DialogMessageArgs args)
    {
        if (args.dialog != Actor.CurrentDialog)
        {
            return;
        }
        GameController.Story.QuestMan.AssignQuest(QuestId.BA2_MakeUnicornVisible, args.ssr);
        // CreateTarget returns early if the glasses already made a target, so only one component
        // is added.
        CreateTarget();
        Actor.Highlighted = false;
    }

    private void CreateTarget()
    {
        if (target != null)
        {
            return;
        }
        target = this.gameObject.AddComponent<BackpackItemTarget>();
        target.Init(Info.UseIconAnchor, ActorId.SpectrumParfume);
    }

    private void OnItemPicked(ItemPickedParams ipp)
    {
        Destroy(target);
        Actor particle = GameController.Story.ActorMan.FindActorByObjectId(ActorId.SilverParticles);
        for (int i = 0; i < AmountOfSilverParticles; i++)
        {
            // Each duplicate is made from the SilverParticles actor for the Curon scene,
            // initialised in the current scene, and added to the backpack with the WhenNew acquire
            // option.
            Actor duplicate = GameController.Story.ActorMan.CreateDuplicate(particle.Id, typeof(CollectibleItem).ToString(), particle.ToString(), GlobalNames.BoomenieCuronSceneName);
            duplicate.Init(GameController.Instance.CurrentScene);
            duplicate.AddToBackPack(ipp.ssr, AddToBackpackAcquireOption.WhenNew);
        }
        
        GameController.Story.BackPack.Remove(ipp.pickedItem.Id, ipp.ssr);
        GameController.Story.DialogMan.StartDialog(DialogNames.BA2_EenhoornUseIconSpectrumparfum);
        if (!GameController.Story.QuestMan.IsCompleted(QuestId.BA2_MakeUnicornVisible))
        {
            GameController.Story.QuestMan.CompleteCondition(QuestId.BA2_MakeUnicornVisible, QuestConditions.BA2_MakeUnicornVisible.MadeUnicornVisible, ipp.ssr);
        }
        if (!GameController.Story.QuestMan.IsCompleted(QuestId.BA2_FindSilverParticles))
        {
            GameController.Story.QuestMan.CompleteCondition(QuestId.BA2_FindSilverParticles, QuestConditions.BA2_FindSilverParticles.FoundSilverParticles, ipp.ssr);
        }

        // The loader check runs in the save request's callback, after the backpack and quest
        // changes were queued on the same request.
        ipp.ssr.AddCallback((result) =>
        {
            Actor.ForceLoaderCheck();
        });
    }
}
