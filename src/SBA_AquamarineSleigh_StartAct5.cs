/*
 * The sleigh is highlighted on init. Its first click creates a new Aquamarine actor and adds it to
 * the backpack, completes an AA2 condition and an AA1 condition in one save request, and plays the
 * AA5TimeRunnerDone cutscene. When the cutscene ends, it loads the Kosmon office scene at the
 * "gamestarter" spawn.
 */
using Lornevel;
using Lornevel.Story;

public class SBA_AquamarineSleigh_StartAct5 : StoryBehaviour
{
    /// <summary>
    /// Makes the click body run only once per instance. Later clicks skip even base.OnClick.
    /// </summary>
    bool _clicked;

    protected override void OnClick()
    {
        if (!_clicked)
        {
            base.OnClick();

            _clicked = true;
            
            Actor aquamarine = GameController.Story.ActorMan.FindActorByObjectId(ActorId.Aquamarine);
            // The actor found by object id is passed to CreateNewActor, and the returned actor
            // replaces it before being added with the WhenNew option.
            aquamarine = GameController.Story.ActorMan.CreateNewActor(aquamarine);
            StateSaveRequest request = new StateSaveRequest();
            aquamarine.AddToBackPack(request, AddToBackpackAcquireOption.WhenNew);
            GameController.Story.QuestMan.CompleteCondition(QuestId.AA2_FindAquamarines, QuestConditions.AA2_FindAquamarines.FoundAquamarines, request);
            GameController.Story.QuestMan.CompleteCondition(QuestId.AA1_ProtectCrew, QuestConditions.AA1_ProtectCrew.TimerunnerFinished, request);
            Actor.Highlighted = false;
            // Executed before the cutscene starts, carrying the backpack add and both quest
            // conditions.
            request.Execute();
            
            CutscenePanelParams pparams = new CutscenePanelParams { AssetBundleName = GlobalNames.AA5TimeRunnerDone };
            UIController.StartCutscene(pparams, OnCutSceneEndedActions);
        }
    }

    private void OnCutSceneEndedActions(IPanelController obj)
    {
        MonoSingleton<GameController>.Instance.LoadScene(GlobalNames.KosmonOfficeSceneName, "gamestarter");
    }

    protected override void DoInit()
    {
        Actor.Highlighted = true;
    }
}
