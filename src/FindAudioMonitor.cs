/*
 * Completes the audio-finding condition when the backpack holds exactly three audio tapes, checked
 * each time a tape is collected. The quest becomes assignable after act 2. Its only target is the
 * volcano cocktail actor, and only between turning on the volcano and finishing the lava-streams
 * dialog.
 */
using System.Linq;
using Lornevel;
using Lornevel.Story;
 
using static QuestConditions.VA3_FindAudio;
 
 
public class FindAudioMonitor : QuestMonitor
{
    public override bool IsAssignable
    {
        get
        {
            return GameController.Story.CurrentAct > 2;
        }
    }
 
    public override ActorId[] Targets
    {
        get
        {
            if (QuestMan.IsCompleted(QuestId.VA5_TurnOnVulcano) && !GameController.Story.DialogMan.IsDialogFinished(DialogNames.VA5_VulkamaCocktailLavaStromen))
                return new[] { ActorId.VulkamaCocktail };
            // Outside that window, no actor is a target.
            return EmptyActorIdList;
        }
    }
 
    static readonly int audioTapesToCollect = 3;
 
    public override void StartMonitor()
    {
        Messenger.AddListener<ActorMessageArgs>(Messages.ItemCollected, OnItemCollected);
    }
 
    private void OnDestroy()
    {
        Messenger.RemoveListener<ActorMessageArgs>(Messages.ItemCollected, OnItemCollected);
    }
 
    private void OnItemCollected(ActorMessageArgs args)
    {
        if (args.actor.ActorId == ActorId.AudioTape)
        {
            BackPack backpack = GameController.Story.BackPack;
            int count = backpack.GetActorsWithObjectId(ActorId.AudioTape).Count();
            // Uses ==, so the condition completes only on a tape pickup after which the backpack
            // count is exactly 3.
            if (count == audioTapesToCollect)
                MonitoredQuest.CompleteCondition(FoundAudio, args.ssr);
        }
    }
}
