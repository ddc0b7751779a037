/*
 * Dragon behaviour that chains the firefree-bandage dialog to a cutscene and then to quest
 * progress. It listens for QA5_DraakBrandvrij to end and plays its cutscene. When that cutscene
 * ends, it completes the pink-fog and cure-dragon conditions in a single save request.
 */
using Lornevel;
using Lornevel.Story;

public class SBQ_Dragon_UseIconFirefreebandage : DefaultStoryBehaviour 
{
    private static readonly string cutsceneName = "cutscene_questie_firefreebandage";
  
    public SBQ_Dragon_UseIconFirefreebandage() 
    {

    }

    protected override void DoInit() 
    {
        base.DoInit();
        
        Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, DialogFinished);
    }

    private void DialogFinished(DialogMessageArgs args) 
    {
        if(args.dialog != DialogNames.QA5_DraakBrandvrij)
        {
            return;
        }
        // Each listener removes itself only when its own event arrives, so the cutscene starts
        // once; unrelated dialogs or cutscenes return early and leave the listener in place.
        Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, DialogFinished);

        StartCutscene();
    }

    private void StartCutscene() {

        UIController.StartCutscene( cutsceneName );        
        Messenger.AddListener<string>(Messages.CutsceneEnded, OnCutsceneEnded );
    }
  
    private void OnCutsceneEnded(string cutscene) {
        if(cutscene != cutsceneName){
            return;
        }
        Messenger.RemoveListener<string>(Messages.CutsceneEnded, OnCutsceneEnded );

        // Both conditions share one request and are applied together by the single Execute call.
        StateSaveRequest req = new StateSaveRequest();

        GameController.Story.QuestMan.CompleteCondition(QuestId.QA1_ResolvePinkFog, QuestConditions.QA1_ResolvePinkFog.ClearedFog, req);
        GameController.Story.QuestMan.CompleteCondition(QuestId.QA4_CureDragon, QuestConditions.QA4_CureDragon.Helpeddragon, req);

        req.Execute();
    }

}
