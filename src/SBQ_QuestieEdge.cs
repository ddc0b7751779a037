/*
 * After story state loads, shows the FogLocalAt object only when the QA3_MakeOlokIsPopper quest is
 * complete and the current act is 4 or lower. If the object is not found, nothing changes.
 */
using System.Collections;
using Lornevel.Story;
using UnityEngine;

public class SBQ_QuestieEdge : MonoBehaviour, ISceneLoadable {
	private static readonly string FogLocalAt = "FogLocalAt"; 

	public bool IsLoadableLoaded { get; private set;}

	public bool UnregisterWhenFinished { get; private set;}

	private IEnumerator Start() {
		while(!GameController.Story.IsStoryStateLoaded) 
			yield return null;

		GameObject fogLocalAt = GameObject.Find(FogLocalAt);
		
		if(fogLocalAt == null)
			yield break;

		bool madeolokispopper = GameController.Story.QuestMan.IsCompleted(QuestId.QA3_MakeOlokIsPopper);
		bool act4finished = GameController.Story.CurrentAct > 4;
		fogLocalAt.SetActive(madeolokispopper && !act4finished);
	}
}
