/*
 * Lets the player use the bugging device on this spot to play a recorded conversation. DoInit adds
 * a BackpackItemTarget for that item. When an item is picked, the device is remembered and a
 * display panel with an audio playlist widget opens. When the playlist whose name matches the
 * device state finishes, the player speaks a oneliner. One save request then completes the
 * eavesdrop condition and assigns AA2_StopHydiraPortAquas, and a loader check follows.
 */
using Lornevel;
using Lornevel.Story;

public class SBA_BuggingDeviceSpot_ListenToConversation : StoryBehaviour
{
    private BackpackItemTarget _target;
    private Actor _buggingDevice;

    protected override void DoInit()
    {
        _target = gameObject.AddComponent<BackpackItemTarget>();
        _target.showIconDistance = Info.interactionDistance;
        _target.Init(Info.UseIconAnchor, ActorId.BuggingDevice);
    }

    private void OnDestroy()
    {
        // The target was added at runtime in DoInit, so it is destroyed with this behaviour.
        if (_target != null)
            Destroy(_target);
    }

    private void OnItemPicked(ItemPickedParams pickedParams)
    {
        _buggingDevice = pickedParams.pickedItem;

        // Removing before adding keeps the listener registered at most once if an item is picked
        // more than once.
        Messenger.RemoveListener<string>(Messages.AudioPlaylistPlayed, OnAudioFinished);
        Messenger.AddListener<string>(Messages.AudioPlaylistPlayed, OnAudioFinished);

        DisplayConfig config = new DisplayConfig
        {
            prefab = _buggingDevice.Info.backPack.prefab,
            widgets = new string[] { "AudioPlaylistWidget" }
        };
        MonoSingleton<UIController>.Instance.OpenPanel("DisplayItemPanel", config);
    }

    private void OnDisable()
    {
        Messenger.RemoveListener<string>(Messages.AudioPlaylistPlayed, OnAudioFinished);
    }

    private void OnAudioFinished(string audioPlayList)
    {
        // Other playlists ending are ignored; only the device's own playlist advances the quest.
        if (audioPlayList == _buggingDevice.State.Name)
        {
            PlayerOneliners.SpeakOneliner("GoToPortAquas", 1f);
            StateSaveRequest ssr = new StateSaveRequest();
            QuestManager qm = GameController.Story.QuestMan;
            qm.CompleteCondition(QuestId.AA2_EavesdropOnNajade, QuestConditions.AA2_EavesdropOnNajade.Listended, ssr);
            qm.AssignQuest(QuestId.AA2_StopHydiraPortAquas, ssr);

            // The condition and the quest assignment are saved together before the loader check,
            // so the check sees both.
            ssr.Execute();
            Actor.ForceLoaderCheck();
        }
    }
}
