using System.Text.Json.Nodes;
using Lornevel.Story;
using UnityEngine;
using Xunit;

namespace Lornevel.Tests
{
    /// <summary>
    /// The story's states as the game keeps them: loaded from the server with the story, changed by
    /// the story's own calls, saved back through StateSaveRequest (PUT child/states via ProfileMan).
    /// </summary>
    public class StoryStateTests
    {
        public StoryStateTests()
        {
            TestEnvironment.Prepare();
        }

        // Child 101 (class number 1, "appel") of the server's seed plays Dierie (grade 1).
        static GameSession Dierie()
        {
            JsonObject seed = StandInServer.DefaultSeed();
            seed["children"][0]["grade"] = 1;
            seed["quests"] = new JsonArray(GameSession.QuestRecord(QuestId.DA1_ExploreLornevel, "ExploreLornevel", 1, "introkosmon"));
            return new GameSession(seed, "Dierie");
        }

        [Fact]
        public void AStateChangeIsSavedAndComesBackWhenTheStoryIsLoadedAgain()
        {
            using (GameSession game = Dierie())
            {
                Lornevel.Story.Story story = game.Login(1, "appel");
                Assert.Equal(1, story.CurrentAct);
                bool actChanged = false;
                Messenger.AddListener(Messages.ActChanged, () => actChanged = true);

                var request = new StateSaveRequest();
                story.SetActFinished(1, request);
                Actor copy = story.ActorMan.CreateDuplicate("pincodetablet", "", "tabletspawn", "Initia");
                request.Add(copy.State);
                StateSaveRequest done = null;
                request.Execute(r => done = r);
                // Changed while the save is under way: that change is not in it.
                copy.State.SetString("altlocakey", "later");
                Assert.True(GameSession.RunUntil(() => done != null));

                Assert.True(done.SavedSuccesfull);
                Assert.True(actChanged);
                Assert.False(story.GetLevelState().IsDirty);
                Assert.True(copy.State.IsDirty);

                // The game starts over and the same child logs in again.
                GameController.Instance.ResetStory();
                story = game.Login(1, "appel");
                Assert.Equal(2, story.CurrentAct);
                Actor loaded = story.ActorMan.GetActorByStateId(copy.Id);
                Assert.NotNull(loaded);
                Assert.Equal("Initia", loaded.State.CurrentScene);
                Assert.Equal("tabletspawn", loaded.State.SpawnPoint);
                Assert.False(loaded.State.HasValue("altlocakey"));
            }
        }

        [Fact]
        public void ADeletedActorIsGoneWhenTheStoryIsLoadedAgain()
        {
            using (GameSession game = Dierie())
            {
                Lornevel.Story.Story story = game.Login(1, "appel");
                story.ActorMan.DeleteActor("pincodetablet");
                Assert.True(GameSession.RunUntil(() => story.ActorMan.GetActorByStateId("pincodetablet") == null));

                GameController.Instance.ResetStory();
                story = game.Login(1, "appel");
                Assert.Null(story.ActorMan.GetActorByStateId("pincodetablet"));
            }
        }

        [Fact]
        public void ARequestWithNothingToSaveSendsNothingAndSucceeds()
        {
            using (GameSession game = Dierie())
            {
                Lornevel.Story.Story story = game.Login(1, "appel");
                // Nothing answers any more: whatever would be sent fails.
                game.Server.Stop();

                var request = new StateSaveRequest();
                request.Add(story.GetLevelState(), false);
                request.Add(story.ActorMan.GetActorByStateId("pincodetablet").State, false);
                // A temporary duplicate is never saved, changed or not.
                request.Add(story.ActorMan.CreateTemporaryDuplicate("pincodetablet", "", "", "Initia").State);
                StateSaveRequest done = null;
                request.Execute(r => done = r);

                Assert.NotNull(done);
                Assert.True(done.SavedSuccesfull);
            }
        }

        [Fact]
        public void AFailedSaveLeavesTheStateDirtySoTheNextRequestSendsItAgain()
        {
            using (GameSession game = Dierie())
            {
                Lornevel.Story.Story story = game.Login(1, "appel");
                LevelState level = story.GetLevelState();
                game.Server.Stop();

                var request = new StateSaveRequest();
                story.SetActFinished(1, request);
                StateSaveRequest done = null;
                request.Execute(r => done = r);
                Assert.True(GameSession.RunUntil(() => done != null));

                Assert.False(done.SavedSuccesfull);
                Assert.True(level.IsDirty);
                Assert.Equal(2, story.CurrentAct);

                // Added without flagging it, the state is still sent: the request does not succeed at once.
                var retry = new StateSaveRequest();
                retry.Add(level, false);
                StateSaveRequest retried = null;
                retry.Execute(r => retried = r);
                Assert.Null(retried);
                Assert.True(GameSession.RunUntil(() => retried != null));
                Assert.False(retried.SavedSuccesfull);
                Assert.True(level.IsDirty);
            }
        }
    }
}
