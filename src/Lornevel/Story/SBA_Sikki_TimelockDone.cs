/*
 * After Sikki's dialog, plays the act 4 cutscene. When that cutscene ends, it clears the harp
 * actor's scene and spawn point, marks act 4 finished and saves both through one save request. It
 * then forces the actor's loader to re-check.
 */
using Lornevel;
using Lornevel.Story;
using UnityEngine;

namespace Lornevel.Story
{
	public class SBA_Sikki_TimelockDone : DefaultStoryBehaviour
	{		
		protected override void AfterDialogActions(DialogMessageArgs args)
		{
            // The listener is added only once the dialog has ended and is removed in OnDestroy;
            // the handler compares the cutscene name because any cutscene raises the same message.
            Messenger.AddListener<string>(Messages.CutsceneEnded, OnCutSceneEnded);

            var cutscenePanelParams = new CutscenePanelParams { AssetBundleName = GlobalNames.AA4CutsceneAct4 };
            UIController.StartCutscene(cutscenePanelParams);
		}

        protected override void OnDestroy()
        {
            base.OnDestroy();

            Messenger.RemoveListener<string>(Messages.CutsceneEnded, OnCutSceneEnded);
        }

        private void OnCutSceneEnded(string cutscene)
	    {
	        if (cutscene == GlobalNames.AA4CutsceneAct4)
	        {
	            var harpData = GameController.Story.ActorMan.GetActorByStateId(InstanceIds.Harp);
	            harpData.State.CurrentScene = string.Empty;
	            harpData.State.SpawnPoint = string.Empty;

	            // One save request collects both the act-finished change and the harp's cleared
	            // state, and Execute runs once after both are added.
	            var ssr = new StateSaveRequest();
	            GameController.Story.SetActFinished(4,ssr);
                Actions.PressedButtonAction("aquarie4");

                ssr.Add(harpData.State);
	            ssr.Execute();

                Actor.ForceLoaderCheck();
            }
	    }
    }
}
