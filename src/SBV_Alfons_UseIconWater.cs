/*
 * Final leak step. On init it adds a BackpackItemTarget for the watering can at the actor's
 * use-icon anchor. Using the can spends one charge, removes the target, plays the feedback dialog
 * and ticks water on the checklist. When that dialog ends the dam-fixed cutscene starts. When the
 * cutscene ends the Water condition is completed, a new dam picture goes into the backpack and a
 * loader check is forced. Each listener is added in one handler and removed in the next, so the
 * steps run in that order.
 */
using Lornevel;
using Lornevel.Story;

public class SBV_Alfons_UseIconWater : StoryBehaviour
{
        ActorId UseIconItem = ActorId.WateringCan;
        BackpackItemTarget target;

        protected override void DoInit()
        {
            CreateTargetIfNeeded();
        }
        private void CreateTargetIfNeeded()
        {
            // The null check keeps repeated DoInit calls from adding a second target component.
            if (target != null) return;
            target = gameObject.AddComponent<BackpackItemTarget>();
            target.Init(Info.UseIconAnchor, UseIconItem);
        }

        
        void OnItemPicked(ItemPickedParams ipp)
        {
            Actor wateringCan = GameController.Story.ActorMan.FindActorByObjectId(ActorId.WateringCan);
            int charges = (int)wateringCan.State.GetNumber("charges");
            // With zero charges the player hears the empty-watering-can oneliner and the target
            // stays, so the can can be tried again.
            if (charges == 0)
            {
                PlayerOneliners.SpeakOneliner(OnelinerCatagory.EmptyWateringcan, 1);
                return;
            }
            
            // Pre-decrement stores one less charge, so 3 becomes 2. The can's state is added to
            // the picker's save request rather than saved here.
            wateringCan.State.SetNumber("charges", --charges);
            ipp.ssr.Add(wateringCan.State);

            Destroy(target);
            GameController.Story.DialogMan.StartDialog(DialogNames.VA5_AlfonsFeedbackLek);
            Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);

            Actor checkList = GameController.Story.ActorMan.FindActorByObjectId(ActorId.ListFixDamItems);
            ActorState.EnsureItemOnChecklist(checkList, "water", ipp.ssr);
        }

        void OnDialogFinished(DialogMessageArgs args)
        {
            // DialogEnded is sent for every dialog, so other dialogs are ignored and the listener
            // stays until this one ends.
            if (args.dialog != DialogNames.VA5_AlfonsFeedbackLek) return;
            Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
            UIController.StartCutscene(GlobalNames.VA5DamFixed);
            Messenger.AddListener<string>(Messages.CutsceneEnded, OnCutsceneEnded);
        }

        void OnCutsceneEnded(string cutscene)
        {
            if (cutscene != GlobalNames.VA5DamFixed) return;
            StateSaveRequest ssr = new StateSaveRequest();
            Messenger.RemoveListener<string>(Messages.CutsceneEnded, OnCutsceneEnded);
            GameController.Story.QuestMan.CompleteCondition(QuestId.VA5_FixLeak, QuestConditions.VA5_FixLeak.Water, ssr);

            Actor picture = GameController.Story.ActorMan.FindActorByObjectId(ActorId.DamPicture); 
            // The found picture actor is passed to CreateNewActor, and its result, not the found
            // actor, is added to the backpack.
            picture = GameController.Story.ActorMan.CreateNewActor(picture);
            picture.AddToBackPack(ssr, AddToBackpackAcquireOption.WhenNew);

            // The loader check runs in the save callback, so it happens after the Water condition
            // has been saved.
            ssr.Execute(result => Actor.ForceLoaderCheck());
        }
}
