/*
 * Tests quests, time locks and purchases through GameSession, which runs a StandInServer from a
 * seed, logs a child in and returns the loaded Story. Frames are pumped by GameSession.RunUntil
 * and EngineStandIn.RunFrames until server replies have been handled. Each seed starts from
 * StandInServer.DefaultSeed and is edited in place. Seed sets child 101's grade and replaces the
 * quest list. ShopSeed adds a shop and its item to the story template. Quest changes go into a
 * StateSaveRequest and reach the server only on Execute; QuestOnServer then reads them back with
 * GET child/quests.
 */
using System.Collections.Generic;
using System.Reflection;
using System.Text.Json.Nodes;
using Lornevel.Networking;
using Lornevel.Story;
using UnityEngine;
using Xunit;

namespace Lornevel.Tests
{
    /// <summary>
    /// Quests, time locks and purchases as the game joins them: the story loads the quests of the
    /// child's grade from the server, the monitors named after them watch them, saves go back to the
    /// server; time locks open by the school week of the profile reply; purchases are charged by the
    /// server.
    /// </summary>
    public class QuestTests
    {
        /// <summary>
        /// Seed gives child 101 this grade and the quest records use it; StoryName is the story
        /// GameSession loads for it.
        /// </summary>
        const int Grade = 6;
        const string StoryName = "Planetapie";

        public QuestTests()
        {
            TestEnvironment.Prepare();
        }

        // Child 101 (class number 1, "appel") of the server's seed, in grade 6 (Planetapie), with these quests.
        static JsonObject Seed(params JsonObject[] quests)
        {
            JsonObject seed = StandInServer.DefaultSeed();
            // Index 0 is child 101, the child logged in with class number 1 and "appel".
            JsonObject child = seed["children"][0].AsObject();
            child["grade"] = Grade;
            // Replaces the seed's quests, so the server knows only those passed in.
            seed["quests"] = new JsonArray(quests);
            return seed;
        }

        [Fact]
        public void AQuestIsAssignedAndCompletedByItsConditionsAndTheServerKeepsIt()
        {
            // Three grade 6 quests plus CleanRoom at grade 3, which must not be loaded.
            // ConvinceKosmon has two conditions, so completing one only updates it.
            JsonObject seed = Seed(
                GameSession.QuestRecord(QuestId.PA3_ConvinceKosmon, "ConvinceKosmon", Grade, "talkedtokosmon, gotfirestarter"),
                GameSession.QuestRecord(QuestId.PA3_SearchKronmanHouse, "SearchKronmanHouse", Grade, "searchedhouse"),
                GameSession.QuestRecord(QuestId.PA5_ConstructFireStarter, "ConstructFireStarter", Grade, "builtfirestarter"),
                GameSession.QuestRecord(QuestId.QA1_CleanRoom, "CleanRoom", 3, "cleanedroom"));
            using (var game = new GameSession(seed, StoryName))
            {
                QuestManager quests = game.Login(1, "appel").QuestMan;
                var heard = new List<string>();
                // The listeners are added after login, so only the changes the test makes are
                // recorded.
                Messenger.AddListener<QuestMessageArgs>(Messages.QuestAssigned, a => heard.Add("assigned " + a.quest.Name));
                Messenger.AddListener<QuestMessageArgs>(Messages.QuestUpdated, a => heard.Add("updated " + a.quest.Name));
                Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, a => heard.Add("completed " + a.quest.Name));
                EngineStandIn.RunFrames(2);

                // Only the quests of the child's grade are loaded; the monitor makes Speurneus give the
                // quest only once the house search is assigned.
                Assert.Null(quests.GetQuest(QuestId.QA1_CleanRoom));
                Assert.False(quests.GetMarkers().ContainsKey(ActorId.Speurneus));
                var ssr = new StateSaveRequest();
                // One request collects every change in this test, so the single Execute below
                // saves them all together.
                quests.AssignQuest(QuestId.PA3_SearchKronmanHouse, ssr);
                Assert.Equal(QuestNavInfo.QuestIconType.QuestGiver, quests.GetMarkers()[ActorId.Speurneus]);

                quests.AssignQuest(QuestId.PA3_ConvinceKosmon, ssr);
                quests.CompleteCondition(QuestId.PA3_ConvinceKosmon, "talkedtokosmon", ssr);
                Assert.False(quests.IsCompleted(QuestId.PA3_ConvinceKosmon));
                quests.CompleteCondition(QuestId.PA3_ConvinceKosmon, "gotfirestarter", ssr);

                Assert.True(quests.IsCompleted(QuestId.PA3_ConvinceKosmon));
                // Completing the first condition gives "updated"; completing the last gives
                // "completed" and no further "updated".
                Assert.Equal(new[] { "assigned SearchKronmanHouse", "assigned ConvinceKosmon", "updated ConvinceKosmon", "completed ConvinceKosmon" }, heard);
                Assert.Same(quests.GetQuest(QuestId.PA3_ConvinceKosmon), quests.LastActiveQuest);

                ssr.Execute();
                // Waits until the save has gone through before the server is read back.
                Assert.True(GameSession.RunUntil(() => ssr.SavedSuccesfull));
                Quest saved = QuestOnServer(QuestId.PA3_ConvinceKosmon);
                Assert.True(saved.Assigned);
                Assert.True(saved.Completed);
                // Both conditions of the quest were completed, and the server keeps the count.
                Assert.Equal(2, saved.NbCompletedConditions);
            }
        }

        [Fact]
        public void NoahGetsItemsWithHisRoomCleaningOpenAndTheDialogEndsAndTheMapOpens()
        {
            // noah (grade 3, Questie) on the shipped story data: its monitor watches the rubble pile.
            using (var game = new GameSession(StandInServer.DefaultSeed()))
            {
                var story = game.Login(2, "peer");
                // Waits until the scene has loaded, the player exists and the HUD shows, before
                // any dialog is started.
                GameController.Instance.LoadScene("Initia", "InitiaCenterSpawn");
                Assert.True(GameSession.RunUntil(() => !GameController.Instance.IsLoadingAScene && GameController.Instance.HasPlayer && UIController.Instance.IsHUDShowing));
                new GameObject("Main Camera", typeof(Camera), typeof(SPPlayerCamera));

                foreach (string line in new[] { "TestDialog Questie_Opdracht", "TestDialog Questie_Cadeau" })
                {
                    // The value Commands.Run returns is used as the number of frames to run. The
                    // first dialog gives the room cleaning quest, the second gives the bananas, as
                    // checked after the loop.
                    EngineStandIn.RunFrames(Lornevel.Start.Commands.Run(line));
                    Assert.True(GameSession.RunUntil(() => !UIController.Instance.IsPanelActive("DialogPanel") && UIController.Instance.IsHUDShowing));
                }
                Assert.True(story.QuestMan.IsAssigned(QuestId.QA1_CleanRoom));
                Assert.True(story.BackPack.ContainsActorByObjectId(ActorId.Bananas));

                // Clicks the map button found by its path under the HUD panel.
                EngineStandIn.Click(Lornevel.Start.Commands.FindActive("HUDPanel/MapButton"));
                Assert.True(GameSession.RunUntil(() => UIController.Instance.IsPanelActive("TelepolserPanel")));
                // The map marks the pile as the quest's target.
                Assert.Equal(QuestNavInfo.QuestIconType.QuestTarget, story.QuestMan.GetMarkers()[ActorId.QRubblePile]);
            }
        }

        [Fact]
        public void CompletingTheLastConditionOfAnUnassignedQuestAssignsItAndAnnouncesOnlyTheCompletion()
        {
            // The quest has a single condition, so completing it ends the quest.
            JsonObject seed = Seed(GameSession.QuestRecord(QuestId.PA3_ConvinceKosmon, "ConvinceKosmon", Grade, "talkedtokosmon"));
            using (var game = new GameSession(seed, StoryName))
            {
                QuestManager quests = game.Login(1, "appel").QuestMan;
                var heard = new List<string>();
                Messenger.AddListener<QuestMessageArgs>(Messages.QuestAssigned, a => heard.Add("assigned"));
                Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, a => heard.Add("completed"));

                var ssr = new StateSaveRequest();
                // Conditions are stored in lower case.
                quests.CompleteConditions(QuestId.PA3_ConvinceKosmon, new[] { "TalkedToKosmon" }, ssr);

                // Completing the only condition both assigns and completes the quest. Only
                // "completed" is announced, and a completed quest is not counted as active.
                Assert.True(quests.IsAssigned(QuestId.PA3_ConvinceKosmon));
                Assert.True(quests.IsCompleted(QuestId.PA3_ConvinceKosmon));
                Assert.Equal(new[] { "completed" }, heard);
                Assert.Equal(0, quests.ActiveQuestCount);
            }
        }

        [Fact]
        public void AdjustedConditionsReplaceTheQuestsOwnAndAreSavedWithIt()
        {
            JsonObject seed = Seed(GameSession.QuestRecord(QuestId.PA3_ConvinceKosmon, "ConvinceKosmon", Grade, "talkedtokosmon,gotfirestarter"));
            using (var game = new GameSession(seed, StoryName))
            {
                QuestManager quests = game.Login(1, "appel").QuestMan;
                var ssr = new StateSaveRequest();
                // The conditions passed here replace the quest's own two, leaving one unfinished.
                quests.AssignQuest(QuestId.PA3_ConvinceKosmon, ssr, new[] { "GotFireStarter" });
                Assert.Equal(1, quests.NrUnfinishedConditions(QuestId.PA3_ConvinceKosmon));

                // Written in lower case, it still matches "GotFireStarter" given at assignment.
                quests.CompleteCondition(QuestId.PA3_ConvinceKosmon, "gotfirestarter", ssr);
                Assert.True(quests.IsCompleted(QuestId.PA3_ConvinceKosmon));

                ssr.Execute();
                Assert.True(GameSession.RunUntil(() => ssr.SavedSuccesfull));
                Quest saved = QuestOnServer(QuestId.PA3_ConvinceKosmon);
                // The server stores the replaced conditions, so it counts one, not two.
                Assert.Equal(1, saved.NbConditions);
                Assert.True(saved.Completed);
            }
        }

        [Fact]
        public void TheCrashSiteEntranceIsDugOutWhenItsBuryQuestCompletesAndStaysSoWhenTheSceneLoadsAgain()
        {
            // Child 101 in grade 4 (Vernie), in act 2, with the bury quest open.
            JsonObject seed = StandInServer.DefaultSeed();
            // Grade 4 is the grade that goes with the Vernie story.
            seed["children"][0]["grade"] = 4;
            seed["quests"] = new JsonArray(GameSession.QuestRecord(QuestId.MD_BuryHap, "BuryHap", 4, "buried"));
            using (var game = new GameSession(seed, "Vernie"))
            {
                Lornevel.Story.Story story = game.Login(1, "appel");
                // Finishing act 1 moves the story to act 2.
                story.SetActFinished(1, new StateSaveRequest());
                Assert.Equal(2, story.CurrentAct);
                // Adds the crash site actor with state id "entrancecrashsite" and its object id,
                // so it can be looked up below.
                story.ActorMan.AddActor(JSONObject.Parse("{\"id\":\"entrancecrashsite\",\"data\":{}}"), JSONObject.Parse("{\"id\":" + (int)ActorId.EntranceCrashSite + ",\"name\":\"EntranceCrashSite\"}"));
                Actor site = story.ActorMan.GetActorByStateId("entrancecrashsite");

                GameObject tunnel = PlaceCrashSite(site);
                Assert.True(tunnel.activeSelf);
                // Completing the bury quest's condition hides the tunnel on an instance that is
                // already placed.
                story.QuestMan.CompleteCondition(QuestId.MD_BuryHap, "buried", new StateSaveRequest());
                Assert.False(tunnel.activeSelf);

                // The scene is left and loaded again, still in act 2: the site is placed anew.
                Object.Destroy(site.ActorInstance);
                EngineStandIn.RunFrames(1);
                tunnel = PlaceCrashSite(site);
                // The new instance's behaviour reads the completed quest when placed, so the
                // tunnel starts hidden.
                Assert.False(tunnel.activeSelf);
            }
        }

        // The crash site entrance with its digging tunnel and its behaviour, as Actor.CreateActorInstance places it (the
        // test has no actor prefabs); its tunnel.
        static GameObject PlaceCrashSite(Actor site)
        {
            // ItemTests.SceneActor gives the scene object for the actor's id; the tunnel becomes
            // its child.
            GameObject instance = ItemTests.SceneActor(site.Id);
            var tunnel = new GameObject("TunnelWhileDigging");
            tunnel.transform.SetParent(instance.transform, false);
            var entrance = instance.AddComponent<EntranceCrashSite>();
            // Sets private fields by reflection. If a field is renamed, GetField returns null and
            // SetValue throws.
            typeof(EntranceCrashSite).GetField("tunnelWhileDigging", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(entrance, tunnel);
            // The Actor's private _actorInstance is set so that site.ActorInstance refers to this
            // object, as destroyed in the test.
            typeof(Actor).GetField("_actorInstance", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(site, instance);
            instance.SetActive(true);
            // Init runs last, once the instance is active, held by the actor and given its tunnel.
            instance.AddComponent<SBV_EntranceCrashSite_GettingDiggedOut>().Init(site);
            return tunnel;
        }

        [Fact]
        public void ATimeLockHoldsBeforeItsSchoolWeekAndPassesFromIt()
        {
            // Two children of grade 1 (Dierie): 101 in school week 11, 3 days before week 12, with 250 coins; 102 in week 12.
            JsonObject seed = StandInServer.DefaultSeed();
            // Both children get grade 1 and 250 coins, so only their school weeks differ.
            foreach (JsonNode child in seed["children"].AsArray())
            {
                child["grade"] = 1;
                child["coins"] = 250;
            }
            seed["children"][0]["schoolweek"] = 11;
            seed["children"][0]["schoolweekdaysleft"] = 3;
            seed["children"][1]["schoolweek"] = 12;
            // A grade 1 quest for the Dierie story.
            seed["quests"] = new JsonArray(GameSession.QuestRecord(QuestId.DA1_ExploreLornevel, "ExploreLornevel", 1, "introkosmon"));
            using (var game = new GameSession(seed, "Dierie"))
            {
                game.Login(1, "appel");
                TimelockManager locks = TimelockManager.Instance;
                string ovenmitts = TimeLockId.DA2_Ovenmitts;
                int weeksLeft = 0;
                // Waits until the lock data has loaded: ovenmitts opens in week 12 and child 101
                // is in week 11, so one week is left.
                Assert.True(GameSession.RunUntil(() => locks.GetWeeksLeft(ovenmitts, out weeksLeft) && weeksLeft == 1));
                Assert.False(locks.IsTimelockPassed(ovenmitts));
                // Almonds is already passed in week 11.
                Assert.True(locks.IsTimelockPassed(TimeLockId.DA1_Almonds));

                locks.ActivateTimelock(ovenmitts);
                Assert.Equal(ovenmitts, locks.ActiveTimelockId);
                // DaysLeft comes from the seed's schoolweekdaysleft of 3.
                Assert.Equal(3, locks.DaysLeft);
                // The debug console's override does not open it.
                locks.OverrideTimelocks = true;
                Assert.False(locks.IsTimelockPassed(ovenmitts));

                // Buying it costs 300 coins: refused, and it still holds after the profile is read again.
                Purchase purchase = Purchase.PurchaseTimelock(ovenmitts);
                Assert.True(GameSession.RunUntil(() => purchase.IsCompleted));
                Assert.Equal(PurchaseResult.OutOfMoney, purchase.Result);
                // Lock data and coins are read again, and 20 frames allowed for the replies, to
                // show the refusal changed nothing on the server.
                locks.UpdateTimelockData();
                ProfileMan.Instance.Profile.UpdateCoins();
                EngineStandIn.RunFrames(20);
                Assert.False(locks.IsTimelockPassed(ovenmitts));
                Assert.Equal(250, ProfileMan.Instance.Profile.NbCoins);

                // The game restarts and child 102, in week 12, logs in: the lock has passed.
                GameController.Instance.ResetStory();
                Assert.False(locks.IsTimelockPassed(TimeLockId.DA1_Almonds));
                game.Login(2, "peer");
                Assert.True(GameSession.RunUntil(() => locks.IsTimelockPassed(ovenmitts)));
                // In week 12 no weeks are left, no lock is active and DaysLeft is 0.
                Assert.True(locks.GetWeeksLeft(ovenmitts, out weeksLeft));
                Assert.Equal(0, weeksLeft);
                Assert.Null(locks.ActiveTimelockId);
                Assert.Equal(0, locks.DaysLeft);
            }
        }

        [Fact]
        public void ATimeLockBoughtOnTheServerPassesBeforeItsWeek()
        {
            JsonObject seed = StandInServer.DefaultSeed();
            seed["children"][0]["grade"] = 1;
            // 1000 coins is enough for the 300 the lock costs.
            seed["children"][0]["coins"] = 1000;
            seed["children"][0]["schoolweek"] = 11;
            seed["children"][0]["schoolweekdaysleft"] = 3;
            seed["quests"] = new JsonArray(GameSession.QuestRecord(QuestId.DA1_ExploreLornevel, "ExploreLornevel", 1, "introkosmon"));
            using (var game = new GameSession(seed, "Dierie"))
            {
                game.Login(1, "appel");
                TimelockManager locks = TimelockManager.Instance;
                string ovenmitts = TimeLockId.DA2_Ovenmitts;
                int weeksLeft = 0;
                Assert.True(GameSession.RunUntil(() => locks.GetWeeksLeft(ovenmitts, out weeksLeft) && weeksLeft == 1));

                Purchase purchase = Purchase.PurchaseTimelock(ovenmitts);
                Assert.True(GameSession.RunUntil(() => purchase.IsCompleted));
                Assert.Equal(PurchaseResult.Success, purchase.Result);
                // A successful purchase does not open the lock locally; it opens once
                // UpdateTimelockData reads the server again.
                Assert.False(locks.IsTimelockPassed(ovenmitts));
                locks.UpdateTimelockData();
                Assert.True(GameSession.RunUntil(() => locks.IsTimelockPassed(ovenmitts)));
                ProfileMan.Instance.Profile.UpdateCoins();
                // 1000 - 300 = 700 once the coins are read again.
                Assert.True(GameSession.RunUntil(() => ProfileMan.Instance.Profile.NbCoins == 700));

                // Bought once, it is not sold again.
                Purchase again = Purchase.PurchaseTimelock(ovenmitts);
                Assert.True(GameSession.RunUntil(() => again.IsCompleted));
                Assert.Equal(PurchaseResult.AlreadyPurchased, again.Result);
            }
        }

        [Fact]
        public void BuyingAShopItemWithTooFewCoinsIsRefusedAsOutOfMoneyAndLeavesTheBackpackAsItWas()
        {
            // Cost 300 against 250 coins.
            using (var game = new GameSession(ShopSeed(coins: 250, cost: 300), StoryName))
            {
                Lornevel.Story.Story story = game.Login(1, "appel");
                Shop shop = story.ShopMan.GetShop(ShopId);
                Actor pills = story.ActorMan.GetActorByStateId(PillsStateId);
                Assert.Equal(300, pills.State.ShopCost);
                // Kept to show the backpack got no new slot from the refused purchase.
                int highestIndex = story.BackPack.HighestIndex;
                bool purchased = false;
                // Must stay false: the refused purchase announces no item.
                Messenger.AddListener<Actor>(Messages.ItemPurchased, a => purchased = true);

                bool? result = null;
                shop.BuyItem(pills, ok => result = ok);
                Assert.True(GameSession.RunUntil(() => result != null));

                Assert.False(result.Value);
                Assert.False(purchased);
                Assert.False(story.BackPack.ContainsActor(PillsStateId));
                Assert.Equal(highestIndex, story.BackPack.HighestIndex);
                Assert.True(shop.ContainsActor(PillsStateId));
                // The refusal leaves the UI free again.
                Assert.False(UIController.Instance.IsBusy);

                // What the shop was told by the server: too few coins, and none were taken.
                Purchase purchase = Purchase.PurchaseGameObject(pills.State.ObjectId);
                Assert.True(GameSession.RunUntil(() => purchase.IsCompleted));
                Assert.Equal(PurchaseResult.OutOfMoney, purchase.Result);
                ProfileMan.Instance.Profile.UpdateCoins();
                EngineStandIn.RunFrames(10);
                Assert.Equal(250, ProfileMan.Instance.Profile.NbCoins);
            }
        }

        [Fact]
        public void BuyingAShopItemWithEnoughCoinsMovesItFromTheShopIntoTheBackpack()
        {
            // Cost 200 against 250 coins leaves 50.
            using (var game = new GameSession(ShopSeed(coins: 250, cost: 200), StoryName))
            {
                Lornevel.Story.Story story = game.Login(1, "appel");
                Shop shop = story.ShopMan.GetShop(ShopId);
                Actor pills = story.ActorMan.GetActorByStateId(PillsStateId);

                bool? result = null;
                shop.BuyItem(pills, ok => result = ok);
                Assert.True(GameSession.RunUntil(() => result != null));
                Assert.True(result.Value);
                Assert.True(story.BackPack.ContainsActor(PillsStateId));
                // An item sold only once leaves the shop when bought.
                Assert.False(shop.ContainsActor(PillsStateId));
                Assert.True(GameSession.RunUntil(() => ProfileMan.Instance.Profile.NbCoins == 50));

                // Bought once: the server refuses a second purchase of the object.
                Purchase again = Purchase.PurchaseGameObject(pills.State.ObjectId);
                Assert.True(GameSession.RunUntil(() => again.IsCompleted));
                Assert.Equal(PurchaseResult.AlreadyPurchased, again.Result);
            }
        }

        [Fact]
        public void AShopItemSoldMoreThanOnceIsBoughtAgainAndStaysInTheShop()
        {
            // Two purchases at 100 each: 250 - 2 × 100 = 50.
            using (var game = new GameSession(ShopSeed(coins: 250, cost: 100, canBuyMultiple: true), StoryName))
            {
                Lornevel.Story.Story story = game.Login(1, "appel");
                Assert.True(BuyPills(story));
                Assert.True(BuyPills(story));
                Assert.True(story.ShopMan.GetShop(ShopId).ContainsActor(PillsStateId));
                Assert.True(GameSession.RunUntil(() => ProfileMan.Instance.Profile.NbCoins == 50));
            }
        }

        // The throat pills bought in shop 118 as its purchase widget does: the shop's answer.
        static bool BuyPills(Lornevel.Story.Story story)
        {
            bool? result = null;
            story.ShopMan.GetShop(ShopId).BuyItem(story.ActorMan.GetActorByStateId(PillsStateId), ok => result = ok);
            Assert.True(GameSession.RunUntil(() => result != null));
            return result.Value;
        }

        /// <summary>
        /// The shop's state is created under this object id in ShopSeed.
        /// </summary>
        const int ShopId = 118;
        /// <summary>
        /// The pills' game object id, which carries the cost.
        /// </summary>
        const int PillsObjectId = 4100;
        /// <summary>
        /// The pills' state id, used for both the shop's list and the backpack.
        /// </summary>
        const string PillsStateId = "throatpills";

        // Child 101 in grade 6 with these coins, and shop 118 selling the throat pills (game object
        // 4100) at this cost, once or more than once.
        static JsonObject ShopSeed(int coins, int cost, bool canBuyMultiple = false)
        {
            // A grade 6 quest is included so that the story has quests to load.
            JsonObject seed = Seed(GameSession.QuestRecord(QuestId.PA3_ConvinceKosmon, "ConvinceKosmon", Grade, "talkedtokosmon"));
            seed["children"][0]["coins"] = coins;
            JsonObject story = seed["storytemplate"].AsObject();
            // The cost sits on the game object; the shop's state only lists the pills.
            story["gameObjects"].AsArray().Add(new JsonObject { ["id"] = PillsObjectId, ["type"] = "actor", ["name"] = "ThroatPills", ["cost"] = cost });
            // The shop's state lists the pills by state id, with canbuymultiple deciding whether
            // it stays in the shop after a purchase.
            story["states"].AsArray().Add(new JsonObject
            {
                ["object"] = ShopId, ["id"] = "shop118",
                ["data"] = new JsonObject { ["actors"] = new JsonArray(new JsonObject { ["id"] = PillsStateId, ["canbuymultiple"] = canBuyMultiple }) }
            });
            // The pills' own state, with empty scene, spawn and behaviour strings and
            // caninbackpack set to true.
            story["states"].AsArray().Add(new JsonObject
            {
                ["object"] = PillsObjectId, ["id"] = PillsStateId,
                ["data"] = new JsonObject { ["scene"] = "", ["spawn"] = "", ["behaviour"] = "", ["caninbackpack"] = true }
            });
            return seed;
        }

        // The quest as GET child/quests now gives it.
        static Quest QuestOnServer(QuestId id)
        {
            ProfileRequestData reply = null;
            // The records are under the reply's "array" key and matched by id.
            ProfileMan.Instance.GetData("child/quests", data => reply = data);
            Assert.True(GameSession.RunUntil(() => reply != null));
            Assert.Equal(ProfileErrors.None, reply.Error);
            foreach (JSONValue record in reply.JSON.GetArray("array"))
            {
                if ((int)record.Obj.GetNumber("id") == (int)id)
                {
                    return new Quest(record.Obj);
                }
            }
            // Returns null when the server has no record with that id; the callers then fail on
            // their first property access.
            return null;
        }
    }
}
