/*
 * Lets the player use the audio tape on the tape deck. DoInit adds a backpack item target for the
 * tape. Picking an item stores its key and opens the display panel with the walkman widget. When
 * the crash tape's playlist is played, the listen quest condition completes and the loader is
 * checked.
 */
using Lornevel;
using Lornevel.Story;
using UnityEngine;

public class SBA_TapeDeck_AudioTapeSaraTimeThermos : StoryBehaviour
{
	BackpackItemTarget _target;

	protected override void DoInit()
	{
		// Kept in a field so it can be destroyed once the right tape has played.
		_target = gameObject.AddComponent<BackpackItemTarget>();
		_target.showIconDistance = Info.interactionDistance;
		_target.Init(Info.UseIconAnchor, ActorId.AudioTape);
	}

	void OnItemPicked(ItemPickedParams pickedParams)
	{
		// Removed before adding so a second pick does not register the handler twice; removed
		// again when the behaviour is destroyed.
		Messenger.RemoveListener<string>(Messages.AudioPlaylistPlayed, OnTapePlayed);
		Messenger.AddListener<string>(Messages.AudioPlaylistPlayed, OnTapePlayed);
		// Saved in the actor's state under the key tapetoplay.
		Actor.State.SetString("tapetoplay", pickedParams.pickedItem.State.AltLocaKey);
		DisplayConfig displayConfig = new DisplayConfig
		{
			prefab = Info.backPack.prefab,
			widgets = new string[]
			{
				"WalkmanWidget"
			}
		};
		MonoSingleton<UIController>.Instance.OpenPanel("DisplayItemPanel", displayConfig);
	}

	void OnDestroy()
	{
		Messenger.RemoveListener<string>(Messages.AudioPlaylistPlayed, OnTapePlayed);
	}

	void OnTapePlayed(string tape)
	{
		if (tape == SBA_Polpo_Intro.AudioTapeSaraCrash)
		{
			// Removing the target stops further tape use; the condition is recorded in a save
			// request, which is executed before the loader check runs.
			Destroy(_target);
			StateSaveRequest ssr = new StateSaveRequest();
			GameController.Story.QuestMan.CompleteCondition(QuestId.AA1_ListenAudioTapeKosmonMQ, QuestConditions.AA1_ListenAudioTapeKosmonMQ.HeardTape, ssr);
			ssr.Execute();
			Actor.ForceLoaderCheck();
		}
	}
}
