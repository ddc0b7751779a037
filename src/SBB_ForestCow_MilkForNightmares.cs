/*
 * Runs the forest cow scene that completes the nightmare horses quest. DoInit highlights the cow
 * until its dialog is finished, enables oneliners after that, and attaches a backpack target for
 * the Tin item. Offering the item before the timelocks pass only replays the dialog. After they
 * pass, the item is removed and the quest condition is completed; in act 3 or earlier, act 3 is
 * also finished and the cutscene starts. When that cutscene ends, the target is destroyed and the
 * loader is rechecked.
 */
using Lornevel;
using Lornevel.Story;
 
public class SBB_ForestCow_MilkForNightmares : StoryBehaviour
{
    /// <summary>
    /// Both starting the cutscene and recognising its end use this name, so the two must match.
    /// </summary>
    static readonly string CutsceneName = "cutscene_boomenie_act3";
    BackpackItemTarget target;

    protected override void DoInit()
    {
        if (GameController.Story.DialogMan.IsDialogFinished(Actor.CurrentDialog))
        {
            actorOneliners.enabled = true;
        }
        else
        {
            Actor.Highlighted = true;
        }
        target = this.gameObject.AddComponent<BackpackItemTarget>();
        target.Init(Info.UseIconAnchor, ActorId.Tin);
    }
    
    protected override void OnClickInRange()
    {
        if (!GameController.Story.DialogMan.IsDialogFinished(Actor.CurrentDialog))
        {            
            Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
        }
        GameController.Story.DialogMan.StartDialog(Actor.CurrentDialog);
    }
 
    private void OnDialogFinished(DialogMessageArgs args)
    {
        if (args.dialog == Actor.State.CurrentDialog)
        {
            Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
            Actor.Highlighted = false;
        }
    }

    private void OnItemPicked(ItemPickedParams ipp)
    {
        bool timelocksPassed = TimelockManager.Instance.IsTimelockPassed(TimeLockId.BA3_ForestCows) && HelpNightmareHorsesMonitor.TimelockConditions;
        if (!timelocksPassed)
        {
            GameController.Story.DialogMan.StartDialog(Actor.CurrentDialog);
            return;
        }
        GameController.Story.BackPack.Remove(ipp.pickedItem.Id, ipp.ssr);
        GameController.Story.QuestMan.CompleteCondition(QuestId.BA3_HelpNightmareHorses, QuestConditions.BA3_HelpNightmareHorses.HelpedHorses, ipp.ssr);
        // The guard keeps act 3 from being finished and the cutscene replayed once the story is
        // already past act 3.
        if (GameController.Story.CurrentAct <= 3)
        {
            GameController.Story.SetActFinished(3, ipp.ssr);
            UIController.StartCutscene(CutsceneName, GlobalNames.BoomenieBeautyRoadSceneName, "BoomenieBeautyRoad_navpoint11", false);
        }
    }

    private void Awake()
    {
        // It is subscribed in Awake and removed in OnDestroy, so the cutscene end is heard for the
        // component's whole lifetime, whether it is enabled or not.
        Messenger.AddListener<string>(Messages.CutsceneEnded, OnCutsceneFinished);
    }

    private void OnDestroy()
    {
        Messenger.RemoveListener<string>(Messages.CutsceneEnded, OnCutsceneFinished);
    }

    private void OnCutsceneFinished(string name)
    {
        if (name == CutsceneName)
        {
            Destroy(target);
            Actor.ForceLoaderCheck();
        }        
    }
}
