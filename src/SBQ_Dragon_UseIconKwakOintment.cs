/*
 * Same dialog-then-cutscene chain as the bandage behaviour, keyed to QA5_DraakUseIconKwakzalf and
 * the ointment cutscene. When the cutscene ends, it forces the actor's loader check instead of
 * completing conditions.
 */
using Lornevel;
using Lornevel.Story;

public class SBQ_Dragon_UseIconKwakOintment : DefaultStoryBehaviour 
{
    private static readonly string cutsceneName = "cutscene_questie_kwakointment";
  
    public SBQ_Dragon_UseIconKwakOintment() 
    {

    }

    protected override void DoInit() 
    {
        base.DoInit();
        
        Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, DialogFinished);
    }

    private void DialogFinished(DialogMessageArgs args) 
    {
		if(args.dialog != DialogNames.QA5_DraakUseIconKwakzalf)
        {
            return;
        }

        // Unsubscribing before the cutscene starts keeps a later end of the same dialog from
        // starting it again.
        Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, DialogFinished);

        StartCutscene();
    }

    private void StartCutscene() {

        UIController.StartCutscene(cutsceneName);        
        Messenger.AddListener<string>(Messages.CutsceneEnded, OnCutsceneEnded );
    }
  
    private void OnCutsceneEnded(string cutscene) {
        if(cutscene != cutsceneName){
            return;
        }
        Messenger.RemoveListener<string>(Messages.CutsceneEnded, OnCutsceneEnded );
		// The loader's readiness depends on step 1, which its item actions complete; this asks for
		// that check again once the cutscene is over.
		Actor.ForceLoaderCheck();
    }

}
