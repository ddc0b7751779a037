/*
 * When the play-for-Calypso dialog ends, every frog band instance has its scene and spawn point
 * cleared, is re-initialized, and has its state added to the dialog's save request. This actor is
 * then re-initialized.
 */
using System.Collections.Generic;
using Lornevel.Story;

public class SBA_FrogKendrick_CanGoInBackPack : DefaultStoryBehaviour
{
    protected override void AfterDialogActions(DialogMessageArgs args)
    {
        
            if (args.dialog == DialogNames.AA3_FrogKendrickPlayForCalypso)
            {
                foreach (KeyValuePair<string, string> frogFrom in ExecuteActionPlanCalypsoBarMonitor.frogBandInstances)
                {
                    Actor a = GameController.Story.ActorMan.GetActorByStateId(frogFrom.Key);
                    a.State.CurrentScene = string.Empty;
                    a.State.SpawnPoint = string.Empty;
                    a.ForceInitialize();
                    args.ssr.Add(a.State);
                }
                Actor.ForceInitialize();
            }
        
    }
}
