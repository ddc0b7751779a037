/*
 * Monocle gives the letter quest after the aquarium dragon quest is completed. The target is the
 * audio letter until it is in the backpack, and after that there is none.
 */
using Lornevel.Story;

public class ReadLetterMomMonitor : QuestMonitor
{

    public ReadLetterMomMonitor()
    {
    }

    public override bool IsAssignable
    {
        get
        {
            return QuestMan.IsCompleted(QuestId.AA1_FeedDragonAquarie);
        }
    }

    public override ActorId[] Givers
    {
        get
        {
            return new ActorId[]
            {
                ActorId.Monocle
            };
        }
    }

    public override ActorId[] Targets
    {
        get
        {
            if (!(GameController.Story.BackPack.ContainsActorByObjectId(ActorId.AudioLetterMom)))
            {
                return new ActorId[]
                {
                    ActorId.AudioLetterMom
                };
            }
            return EmptyActorIdList;
        }
    }

    private void OnEnable()
    {
        // Subscribed in OnEnable and dropped in OnDisable, so a disabled monitor ignores audio
        // playback.
        Lornevel.Messenger.AddListener<string>(Messages.AudioPlaylistPlayed, OnLetterRead);
    }

    private void OnDisable()
    {
        Lornevel.Messenger.RemoveListener<string>(Messages.AudioPlaylistPlayed, OnLetterRead);
    }

    private void OnLetterRead(string audioTape)
    {
        // Playlists are matched by the letter's ActorId name. Playing the letter assigns the music
        // box quest and completes the read-letter condition, both through one save request that is
        // executed once afterwards.
        if (audioTape == ActorId.AudioLetterMom.ToString())
        {
            StateSaveRequest ssr = new StateSaveRequest();
            QuestMan.AssignQuest(QuestId.AA1_FindMusicBox, ssr, null);
            QuestMan.CompleteCondition(QuestId.AA1_ReadLetterMom, QuestConditions.AA1_ReadLetterMom.ReadLetter, ssr);
            ssr.Execute();
        }
    }
}
