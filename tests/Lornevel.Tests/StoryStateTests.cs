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

        // Child 101 in grade 5 (Aquarie) in this school week, with the actor placed nowhere yet and handed to
        // its loader (and this prefab, if given).
        static JsonObject AquarieSeed(int schoolWeek, ActorId actor, string loader, string prefab = null)
        {
            JsonObject seed = StandInServer.DefaultSeed();
            seed["children"][0]["grade"] = 5;
            seed["children"][0]["schoolweek"] = schoolWeek;
            seed["quests"] = new JsonArray(GameSession.QuestRecord(QuestId.AA3_GetArcticSuit, "GetArcticSuit", 5, "gotsuit"));
            JsonObject story = seed["storytemplate"].AsObject();
            story["gameObjects"].AsArray().Add(new JsonObject { ["id"] = (int)actor, ["type"] = "actor", ["name"] = actor.ToString() });
            var data = new JsonObject { ["scene"] = "", ["spawn"] = "", ["behaviour"] = "", ["loader"] = loader };
            if (prefab != null)
            {
                data["prefab"] = prefab;
            }
            story["states"].AsArray().Add(new JsonObject { ["object"] = (int)actor, ["id"] = actor.ToString().ToLowerInvariant(), ["data"] = data });
            return seed;
        }

        // Child 101 in grade 5 (Aquarie) in this school week, with Antwan at the Port Aquas gate of act 3.
        static GameSession AquarieWithAntwanAtTheAct3Gate(int schoolWeek)
        {
            return new GameSession(AquarieSeed(schoolWeek, ActorId.Antwan, nameof(SBA_Antwan_GatekeeperAct3_Loader)), "Aquarie");
        }

        // The behaviour Antwan's loader gives him when it is checked again (a frame after it is asked for).
        static string AntwanBehaviourAfterALoaderCheck(Lornevel.Story.Story story)
        {
            Actor antwan = story.ActorMan.FindActorByObjectId(ActorId.Antwan);
            antwan.ForceLoaderCheck();
            EngineStandIn.RunFrames(3);
            return antwan.State.CurrentBehaviour;
        }

        [Fact]
        public void AntwansGateDialogWaitsOutTheRiverTimeLockAndComesBackOnceItHasPassed()
        {
            TimelockManager locks = TimelockManager.Instance;
            using (GameSession game = AquarieWithAntwanAtTheAct3Gate(18))
            {
                Lornevel.Story.Story story = game.Login(1, "appel");
                Assert.True(GameSession.RunUntil(() => locks.GetWeeksLeft(TimeLockId.AA3_WaitForRiverFlow, out int weeksLeft) && weeksLeft == 1));
                Assert.Equal(nameof(SBA_Antwan_GatekeeperAct3), AntwanBehaviourAfterALoaderCheck(story));

                // His dialog's node 9 starts the lock: while it holds he has nothing to say.
                locks.ActivateTimelock(TimeLockId.AA3_WaitForRiverFlow);
                Assert.Equal(string.Empty, AntwanBehaviourAfterALoaderCheck(story));
            }

            // A week later the lock has passed: his dialog is back, to lead on to the end of act 3.
            GameController.Instance.ResetStory();
            using (GameSession game = AquarieWithAntwanAtTheAct3Gate(19))
            {
                Lornevel.Story.Story story = game.Login(1, "appel");
                Assert.True(GameSession.RunUntil(() => locks.IsTimelockPassed(TimeLockId.AA3_WaitForRiverFlow)));
                Assert.True(locks.HasTimelockBeenActivated(TimeLockId.AA3_WaitForRiverFlow));
                Assert.Equal(nameof(SBA_Antwan_GatekeeperAct3), AntwanBehaviourAfterALoaderCheck(story));
            }
        }

        [Fact]
        public void SikkiInTheIceWorldGetsHisTimeLockDialogsBehaviourBeforeAndAfterTheShippingLock()
        {
            // Sikki's spawn point in the ice world's sculpture cave.
            EngineStandIn.RegisterScene(GlobalNames.AquarieIceWorld, scene =>
            {
                new GameObject("Main Camera", typeof(Camera), typeof(SPPlayerCamera)).tag = "MainCamera";
                new GameObject("SikkiIceSculptureCaveSingingSpawn", typeof(ActorSpawnPoint));
            });
            // The shipping lock opens in week 27: before it he waits out the lock, from it he has his closing dialog.
            foreach (var (week, behaviour) in new[] { (26, typeof(SBA_Sikki_Timelock)), (27, typeof(SBA_Sikki_TimelockDone)) })
            {
                // Any prefab of the shipped ones stands in for his.
                using (var game = new GameSession(AquarieSeed(week, ActorId.Sikki, nameof(SBA_Sikki_Timelock_Loader), "kosmon")))
                {
                    Actor sikki = game.Login(1, "appel").ActorMan.FindActorByObjectId(ActorId.Sikki);
                    Assert.True(GameSession.RunUntil(() => TimelockManager.Instance.GetWeeksLeft(TimeLockId.AA4_ShippingAquamarines, out int weeksLeft) && weeksLeft == 27 - week));
                    GameController.Instance.LoadScene(GlobalNames.AquarieIceWorld, "Spawn", true, null, true);
                    Assert.True(GameSession.RunUntil(() => !GameController.Instance.IsLoadingAScene && sikki.HasActorInstance));
                    EngineStandIn.RunFrames(3);
                    Assert.NotNull(sikki.ActorInstance.GetComponent(behaviour));
                    Assert.IsAssignableFrom(behaviour, sikki.CurrentBehaviour);
                }
                GameController.Instance.ResetStory();
            }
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
