/*
 * Tests that drive the game's UI panels through simulated clicks and engine frames, each against a
 * StandInServer seeded for one child. The helpers Seed and LoggedInAt build that seed, boot the
 * game, log in and wait for a scene with the HUD showing. Click, Panel, TextOf, Active and FloatOf
 * then find, press and read the UI. Every test waits with TestGame.RunUntil before it asserts on
 * anything that loads asynchronously, and it ends inside the server's using block so the server is
 * disposed afterwards.
 */
using System.Linq;
using System.Text.Json.Nodes;
using Lornevel.Networking;
using Lornevel.Start;
using Lornevel.Story;
using Lornevel.UI;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Lornevel.Tests
{
    /// <summary>
    /// The views of data/ that the HUD, the settings and the scene's objects open, on the stand-in
    /// server and the shipped data/: the map and its teleports, the taxi, the questlog, the time-lock
    /// dialog, the achievements, the tutorial, a cutscene, a oneliner balloon and the arcade starter.
    /// </summary>
    public class PanelViewTests
    {
        public PanelViewTests()
        {
            // xUnit builds a new instance for each Fact, so this preparation runs again before
            // every test.
            TestEnvironment.Prepare();
        }

        /// <summary>
        /// The seed with lotte (class number 1) in this grade and with these coins.
        /// </summary>
        static JsonObject Seed(int grade = 1, int coins = 250)
        {
            // The first child in the seed's children array is the one logged in with class number
            // 1; only its grade and coins are overwritten here.
            JsonObject seed = StandInServer.DefaultSeed();
            seed["children"][0]["grade"] = grade;
            seed["children"][0]["coins"] = coins;
            return seed;
        }

        /// <summary>
        /// Boots, logs lotte in and lets her stand in the scene with the HUD showing.
        /// </summary>
        static GameController LoggedInAt(string scene, string spawn)
        {
            // The order matters: the game boots first, then logs in, and the scene is loaded only
            // once the story state and the quests are loaded. The tests later read QuestMan and
            // PlayerState, which need both.
            GameController game = TestGame.Boot();
            StandInServer.Login(1, "appel");
            Assert.True(TestGame.RunUntil(() => GameController.Story.IsStoryStateLoaded && GameController.Story.QuestMan.IsLoaded, 20));
            game.LoadScene(scene, spawn);
            // The scene counts as ready only when the name matches, no load is still running, a
            // player exists and the HUD is up. Any single condition alone could be true while a
            // load is still going on.
            Assert.True(TestGame.RunUntil(() => game.CurrentScene == scene && !game.IsLoadingAScene && game.HasPlayer && UIController.Instance.IsHUDShowing, 20));
            return game;
        }

        /// <summary>
        /// Waits for the named panel to be active and then returns its object, so callers can read
        /// children of a panel that opens a few frames after the click.
        /// </summary>
        static GameObject Panel(string name)
        {
            Assert.True(TestGame.RunUntil(() => UIController.Instance.IsPanelActive(name), 10), name + " did not open");
            return UIController.Instance.GetPanel(name);
        }

        static void Click(string path)
        {
            // The lookup only considers active objects, so a hidden button fails here with its
            // path in the message rather than being clicked silently.
            GameObject target = Commands.FindActive(path);
            Assert.True(target != null, "no active " + path);
            // EngineStandIn.Click returns false when no handler took the click, so a button that
            // is shown but not wired also fails the test.
            Assert.True(EngineStandIn.Click(target), "nothing took the click on " + path);
            // One frame is run after the click so the handler's effects are visible to the next
            // assertion.
            EngineStandIn.RunFrame();
        }

        static string TextOf(GameObject panel, string path)
        {
            // The path is relative to the panel's transform and must lead to a UI Text component.
            return panel.transform.Find(path).GetComponent<Text>().text;
        }

        static bool Active(GameObject panel, string path)
        {
            // This reads activeSelf, the object's own flag, not whether its parents are active
            // too.
            return panel.transform.Find(path).gameObject.activeSelf;
        }

        /// <summary>
        /// The float the material holds under this name, or null if none was set (the stand-in keeps no getter).
        /// </summary>
        static object FloatOf(Material material, string name)
        {
            // Material offers no float getter here, so the private m_Values dictionary is read
            // through reflection. It is keyed by the shader property id that Shader.PropertyToID
            // gives for the name.
            var values = (System.Collections.Generic.IDictionary<int, object>)typeof(Material)
                .GetField("m_Values", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(material);
            object value;
            // A missing key yields null, which lets a test show that a material never had the
            // property set at all.
            return values.TryGetValue(Shader.PropertyToID(name), out value) ? value : null;
        }

        [Fact]
        public void TheMapButtonShowsTheStorysLornevelMapAndATeleportButtonLoadsItsScene()
        {
            // The default seed puts the child in grade 1 with 250 coins.
            using (new StandInServer(Seed()))
            {
                GameController game = LoggedInAt("Initia", "InitiaCenterSpawn");

                Click("HUDPanel/MapButton");
                GameObject panel = Panel("TelepolserPanel");
                // The map object loads after the panel opens, so the test waits for it before it
                // reads the map points.
                Assert.True(TestGame.RunUntil(() => panel.transform.Find("Map/LornevelMap_Dierie") != null, 10));
                Transform map = panel.transform.Find("Map/LornevelMap_Dierie");
                // The map points must list exactly these four scenes in this order.
                Assert.Equal(new[] { "Initia", "Corridor", "Repetitia", "Educa" }, map.GetComponent<UGUITelepolserMap>().MapPoints.Select(p => p.scene));
                // The button of the place the player is at is dimmed.
                Assert.False(map.Find("TeleportInitia").GetComponent<UGUIButtonScale>().enabled);
                // The button for the scene the player is in has its UGUIButtonScale disabled,
                // while other teleports keep it enabled.
                Assert.True(map.Find("TeleportRepetitia").GetComponent<UGUIButtonScale>().enabled);

                // A teleport to where the player is does nothing.
                Click("TeleportInitia");
                // The panel stays open after clicking the teleport to the current scene, which
                // shows that no scene load started.
                Assert.True(UIController.Instance.IsPanelActive("TelepolserPanel"));

                Click("TeleportRepetitia");
                Assert.True(TestGame.RunUntil(() => game.CurrentScene == "Repetitia" && !game.IsLoadingAScene && game.HasPlayer, 20));
                // GetPanel returning null means the panel object was removed, not just hidden,
                // once the teleport happened.
                Assert.Null(UIController.Instance.GetPanel("TelepolserPanel"));
                // The HUD comes back only after the load ends, so the test waits for it
                // separately.
                Assert.True(TestGame.RunUntil(() => UIController.Instance.IsHUDShowing, 10));
            }
        }

        [Fact]
        public void TheOstrichTaxiOffersTheDiscoveredCheckpointsAndRidesToOne()
        {
            // Grade 6 is used for this story. The data of the state with id "%STORY%" then lists
            // one discovered checkpoint, in Metsa, under taxipoints.
            JsonObject seed = Seed(grade: 6);
            JsonArray states = seed["storytemplate"]["states"].AsArray();
            states.First(state => (string)state["id"] == "%STORY%")["data"] = JsonNode.Parse("{\"taxipoints\":[\"PlanetapieMetsa_MetsaNavpoint1\"]}");
            // Each extra pair gives the server a bundle path and the JSON naming the scenes that
            // bundle holds, so both Planetapie scenes can be loaded.
            using (new StandInServer(seed,
                (TestGame.Bundles + "PlanetapieJangwa.unity3d", "{\"scenes\":[\"PlanetapieJangwa\"]}"),
                (TestGame.Bundles + "PlanetapieMetsa.unity3d", "{\"scenes\":[\"PlanetapieMetsa\"]}")))
            {
                // Planetapie's places where the ostriches stand, as the game data names its world scenes.
                TestGame.Boot();
                // GlobalGameData is changed after Boot but before login, so the scene load that
                // follows can find the new levels.
                GlobalGameData data = Object.FindObjectOfType<GlobalGameData>();
                LevelInfo world = data.levelData.First(level => level.Name == "Planetapie");
                // Each missing scene gets a LevelInfo copied from the Planetapie world and
                // renamed. The Where clause skips names already present, so no level is listed
                // twice.
                data.levelData = data.levelData.Concat(new[] { "PlanetapieJangwa", "PlanetapieMetsa" }
                    .Where(name => data.levelData.All(level => level.Name != name))
                    .Select(name => new LevelInfo(world) { Name = name })).ToArray();
                // The player spawns at the navpoint that the taxi's spawnName names, which makes
                // this checkpoint the current one.
                GameController game = LoggedInAt("PlanetapieJangwa", "JangwaNavpoint3");
                // The ostrich of the scene, with the player in reach.
                var ostrich = new GameObject("Ostrich");
                ostrich.AddComponent<BoxCollider>();
                // The taxi is added to a new object with a collider and an Animator; its fields
                // are set by hand before the frames run.
                OstrichTaxi taxi = ostrich.AddComponent<OstrichTaxi>();
                taxi.ostrichAnim = ostrich.AddComponent<Animator>();
                taxi.spawnName = "JangwaNavpoint3";
                taxi.interactionDistance = 0;
                // Two frames let the new components run their startup before the activator is
                // clicked.
                EngineStandIn.RunFrames(2);

                taxi.OnActivatorClicked();
                GameObject panel = Panel("TaxiPanel");
                // Checkpoint entries are named as scene_spawn. The current one shows its Player
                // marker instead of Default, and the discovered Metsa entry is shown without the
                // marker.
                Assert.True(Active(panel, "PlanetapieJangwa_JangwaNavpoint3/Button/Player"));
                Assert.False(Active(panel, "PlanetapieJangwa_JangwaNavpoint3/Button/Default"));
                Assert.True(Active(panel, "PlanetapieMetsa_MetsaNavpoint1"));
                Assert.False(Active(panel, "PlanetapieMetsa_MetsaNavpoint1/Button/Player"));

                // The checkpoint the player is at only closes the panel.
                Click("PlanetapieJangwa_JangwaNavpoint3/Button");
                // Picking the current checkpoint closes the panel and keeps the scene the same.
                Assert.False(UIController.Instance.IsPanelActive("TaxiPanel"));
                Assert.Equal("PlanetapieJangwa", game.CurrentScene);

                // The panel is opened again because the click above closed it.
                taxi.OnActivatorClicked();
                Panel("TaxiPanel");
                Click("PlanetapieMetsa_MetsaNavpoint1/Button");
                Assert.True(TestGame.RunUntil(() => game.CurrentScene == "PlanetapieMetsa" && !game.IsLoadingAScene && game.HasPlayer, 20));
                // After the ride the taxi panel is closed, not left open in the new scene.
                Assert.False(UIController.Instance.IsPanelActive("TaxiPanel"));
            }
        }

        [Fact]
        public void TheQuestlogButtonListsTheAssignedQuestAndItsDetail()
        {
            using (new StandInServer(Seed()))
            {
                LoggedInAt("Initia", "InitiaCenterSpawn");
                // AssignQuest collects its changes in the StateSaveRequest, and Execute applies
                // them. The quest is in the log only after that call.
                var ssr = new StateSaveRequest();
                GameController.Story.QuestMan.AssignQuest(QuestId.DA1_ExploreLornevel, ssr);
                ssr.Execute();

                Click("HUDPanel/QuestlogButton");
                GameObject panel = Panel("QuestlogPanel");
                Assert.Equal("1. Het begin", TextOf(panel, "ActTitleSmall"));
                // The panel has five flags, one per act, whether or not the story fills them all.
                Assert.Equal(5, panel.transform.Find("Flags").childCount);
                UGUIQuestlogItem[] items = panel.GetComponentsInChildren<UGUIQuestlogItem>();
                // Assert.Single checks there is exactly one entry, the quest just assigned, and
                // returns it.
                UGUIQuestlogItem item = Assert.Single(items);
                Assert.Equal("Ontdek Lornevel", item.title.text);
                // The progress reads 0/7, meaning no steps done yet.
                Assert.Equal("0/7", item.progress.text);
                // The assigned quest's picture is half grey in a material of its own; the images that share the
                // default UI material keep it unchanged.
                Assert.Equal(0.5f, FloatOf(item.questImage.material, "_greyscale"));
                // Checking the default material proves that the 0.5 greyscale set on the item's
                // own material did not reach the shared material.
                Assert.Null(FloatOf(Graphic.defaultGraphicMaterial, "_greyscale"));
                Assert.Null(FloatOf(Graphic.defaultGraphicMaterial, "_blurSizeXY"));

                // Clicking the item opens the quest detail, and the panel's ExitButton is hidden
                // while the detail shows.
                Assert.True(EngineStandIn.Click(item.gameObject));
                Assert.True(Active(panel, "QuestDetail"));
                Assert.Equal("Maak kennis met de bewoners van Lornevel.", TextOf(panel, "QuestDetail/Description"));
                Assert.False(Active(panel, "ExitButton"));
                Click("QuestDetail/BackButton");

                // The story's quests fill fewer than five acts: the flag after the last of them is disabled and
                // next stops on that act's last page.
                int acts = GameController.Story.QuestMan.Quests.Select(q => q.Act).Distinct().Count();
                Assert.True(panel.transform.Find("Flags").GetChild(acts).Find("Disabled").gameObject.activeSelf);
                // The loop stops when NextButton hides, or after 20 clicks, so a button that never
                // hides ends the loop and the assertion below fails.
                for (int clicks = 0; Active(panel, "NextButton") && clicks < 20; clicks++)
                {
                    Click("QuestlogPanel/NextButton");
                }
                Assert.False(Active(panel, "NextButton"));
                // The last page reached belongs to the last act with quests: with three acts the
                // title starts with "3. ".
                Assert.StartsWith(acts + ". ", TextOf(panel, "ActTitleSmall"));
                Click("QuestlogPanel/ExitButton");
                Assert.Null(UIController.Instance.GetPanel("QuestlogPanel"));
                Assert.True(UIController.Instance.IsHUDShowing);
            }
        }

        /// <summary>
        /// lotte (school week 5) has met the oven mitts' lock (week 12); the HUD counts its days down.
        /// </summary>
        static GameObject OpenTimelockDialog()
        {
            LoggedInAt("Initia", "InitiaCenterSpawn");
            // Activating the lock makes the HUD notifier show the lock's remaining days and its
            // reminder text.
            TimelockManager locks = TimelockManager.Instance;
            locks.ActivateTimelock(TimeLockId.DA2_Ovenmitts);
            // The test waits until the HUD's DaysLeft text equals TimelockManager.DaysLeft as a
            // string, because the notifier updates a few frames later.
            Assert.True(TestGame.RunUntil(() => Commands.FindActive("HUDPanel/TimelockNotifyer/DaysLeft").GetComponent<Text>().text == locks.DaysLeft.ToString(), 10));
            Assert.Equal("De ovenwanten zijn nog niet klaar.", Commands.FindActive("HUDPanel/TimelockNotifyer/Reminder").GetComponent<Text>().text);

            Click("HUDPanel/TimelockButton");
            GameObject panel = Panel("TimelockDialogPanel");
            Assert.Equal("De ovenwanten zijn nog niet klaar.", TextOf(panel, "Title"));
            return panel;
        }

        [Fact]
        public void TheTimelockDialogBuysTheLockOnTheServer()
        {
            // 1000 coins are enough for the 700-coin price, so buying is offered.
            using (new StandInServer(Seed(coins: 1000)))
            {
                // Seven weeks to the lock: a week's days at 100 coins a day.
                GameObject panel = OpenTimelockDialog();
                // With enough coins the buy button shows and the trainer button does not.
                Assert.True(Active(panel, "BuyButton"));
                Assert.False(Active(panel, "TrainerButton"));
                // The label shows the price: 7 days at 100 coins a day gives 700.
                Assert.Equal("700", TextOf(panel, "BuyButton/Label"));

                Click("TimelockDialogPanel/BuyButton");
                GameObject message = Panel("OneAnswerQuestionPanel");
                Assert.Equal("De ovenwanten zijn klaar!", TextOf(message, "Text"));
                // The purchase takes effect through the server, so the test waits until the lock
                // counts as passed.
                Assert.True(TestGame.RunUntil(() => TimelockManager.Instance.IsTimelockPassed(TimeLockId.DA2_Ovenmitts), 10));

                Click("OneAnswerQuestionPanel/OKButton");
                // The coins drop from 1000 by 700 to 300 once the server reply is applied, so the
                // test waits for that value too.
                Assert.True(TestGame.RunUntil(() => UIController.Instance.IsHUDShowing && ProfileMan.Instance.Profile.NbCoins == 300, 10));
            }
        }

        [Fact]
        public void TheTimelockDialogOffersTheTrainerInsteadWhenCoinsAreShort()
        {
            using (new StandInServer(Seed(coins: 250)))
            {
                GameObject panel = OpenTimelockDialog();
                // The test checks its own premise: the price at 100 coins a day is more than the
                // 250 coins the child has.
                Assert.True(TimelockManager.Instance.DaysLeft * 100 > 250);
                // When coins are short, the trainer button and the not-possible text replace the
                // buy button.
                Assert.False(Active(panel, "BuyButton"));
                Assert.True(Active(panel, "TrainerButton"));
                Assert.True(Active(panel, "BuyNotPossibleText"));

                // Waiting closes the dialog without buying: the lock stays active and the coin
                // count stays at 250.
                Click("TimelockDialogPanel/WaitButton");
                Assert.True(TestGame.RunUntil(() => UIController.Instance.IsHUDShowing, 10));
                Assert.False(TimelockManager.Instance.IsTimelockPassed(TimeLockId.DA2_Ovenmitts));
                Assert.Equal(250, ProfileMan.Instance.Profile.NbCoins);
            }
        }

        [Fact]
        public void TheAchievementPanelShowsAnEarnedAchievementUnlocked()
        {
            using (new StandInServer(Seed()))
            {
                GameController game = LoggedInAt("Initia", "InitiaCenterSpawn");
                Profile profile = ProfileMan.Instance.Profile;
                // Playing a game earns "gamer" on the server.
                Actions.PlayedGameAction("Snake", 10);
                Assert.True(TestGame.RunUntil(() => profile.HasAchievementInfo && profile.GetAchievement("gamer").Completed, 10));

                // The trophy of the scene; the player walks into it.
                var trophy = new GameObject("Trophy");
                trophy.AddComponent<BoxCollider>();
                // Two frames let AchievementActivator start before the player's collider is sent
                // into it.
                trophy.AddComponent<AchievementActivator>();
                EngineStandIn.RunFrames(2);
                // OnTriggerEnter is sent by hand with the player's collider, as a walk into the
                // trophy would send it.
                trophy.SendMessage("OnTriggerEnter", game.Player.GetComponent<Collider>());

                GameObject panel = Panel("AchievementPanel");
                UGUIAchievementButton[] buttons = panel.GetComponentsInChildren<UGUIAchievementButton>();
                // There is one button per achievement in the profile. Only "gamer" is unlocked,
                // and every other button is locked.
                Assert.Equal(profile.NbAchievements, buttons.Length);
                Assert.False(buttons.Single(b => b.Data.Name == "gamer").Locked);
                Assert.All(buttons.Where(b => b.Data.Name != "gamer"), b => Assert.True(b.Locked));
                Assert.Equal("Speler", buttons.Single(b => b.Data.Name == "gamer").AchievementShortText);
            }
        }

        [Fact]
        public void TheSettingsTutorialButtonPagesTheTutorialToItsEnd()
        {
            using (new StandInServer(Seed()))
            {
                LoggedInAt("Initia", "InitiaCenterSpawn");
                Click("HUDPanel/SettingsButton");
                Panel("SettingsPanel");
                Click("SettingsPanel/TutorialButton");

                GameObject panel = Panel("Tutorial");
                // The first page's text loads after the panel opens, so the test waits for it.
                Assert.True(TestGame.RunUntil(() => TextOf(panel, "Text") == "Klik op de grond om te wandelen.", 10));
                // The first time it can't be left before its end.
                Assert.False(Active(panel, "ExitButton"));
                // Three Next clicks lead from the first page to the last, where Next hides.
                Click("Tutorial/NextButton");
                Click("Tutorial/NextButton");
                Click("Tutorial/NextButton");
                Assert.Equal("Je verhaal begint. Veel plezier!", TextOf(panel, "Text"));
                Assert.False(Active(panel, "NextButton"));

                Click("Tutorial/OkButton");
                Assert.Null(UIController.Instance.GetPanel("Tutorial"));
                // Finishing with OK removes the panel and sets tutorialDone in the player state.
                Assert.True(GameController.Story.PlayerState.GetBool("tutorialDone"));
                Assert.True(UIController.Instance.IsHUDShowing);

                // Once done, it can be left on any page.
                Click("HUDPanel/SettingsButton");
                Panel("SettingsPanel");
                Click("SettingsPanel/TutorialButton");
                panel = Panel("Tutorial");
                // On the second opening the exit button shows, so the tutorial can be left without
                // paging through it.
                Assert.True(TestGame.RunUntil(() => Active(panel, "ExitButton"), 10));
                Click("Tutorial/ExitButton");
                Assert.Null(UIController.Instance.GetPanel("Tutorial"));
            }
        }

        [Fact]
        public void ThePreviouslyOnLornevelCutscenePlaysToItsEnd()
        {
            // Grade 3 is the setting under which this cutscene plays and sends the name asserted
            // below.
            using (new StandInServer(Seed(grade: 3)))
            {
                LoggedInAt("Initia", "InitiaCenterSpawn");
                string ended = null;
                // The listener stores the name of the cutscene that ended, so the test can wait
                // for a non-null value.
                Messenger.AddListener<string>(Messages.CutsceneEnded, name => ended = name);
                // The starter of the scene; the intro ends.
                new GameObject("PreviouslyOnLornevel").AddComponent<PreviouslyOnLornevelStarter>();
                // Broadcasting IntroFinished is what triggers the starter after it is added to the
                // scene.
                Messenger.Broadcast(Messages.IntroFinished);

                Panel("CutscenePanel");
                Assert.True(TestGame.RunUntil(() => ended != null, 20));
                Assert.Equal("cutscene_questie_act0", ended);
                Assert.Null(UIController.Instance.GetPanel("CutscenePanel"));
                // Once the cutscene ends, its panel is gone and previouslyOnLornevelDone is set in
                // the player state.
                Assert.True(GameController.Story.PlayerState.GetBool("previouslyOnLornevelDone"));
                Assert.True(TestGame.RunUntil(() => UIController.Instance.IsHUDShowing, 10));
            }
        }

        [Fact]
        public void TheConsolesTestCutsceneClosesAMissingOneAndSkipCutsceneEndsAPlayingOne()
        {
            using (new StandInServer(Seed()))
            {
                LoggedInAt("Initia", "InitiaCenterSpawn");
                string ended = null;
                Messenger.AddListener<string>(Messages.CutsceneEnded, name => ended = name);
                try
                {
                    // Commands.Run returns a frame count, and that many frames are run so the
                    // console command takes effect.
                    EngineStandIn.RunFrames(Commands.Run("TestCutscene cutscene_nosuchthing"));
                    Assert.True(TestGame.RunUntil(() => ended != null, 10));
                    // A cutscene name with no cutscene behind it still sends CutsceneEnded with
                    // that name and brings the HUD back.
                    Assert.Equal("cutscene_nosuchthing", ended);
                    Assert.True(TestGame.RunUntil(() => UIController.Instance.IsHUDShowing, 10));

                    // ended is cleared so the next assertion only sees the second cutscene.
                    ended = null;
                    EngineStandIn.RunFrames(Commands.Run("TestCutscene cutscene_dierie_act0"));
                    Panel("CutscenePanel");
                    // SkipCutscene ends the playing cutscene within the frames it returns, so the
                    // assertions follow without a wait.
                    EngineStandIn.RunFrames(Commands.Run("SkipCutscene"));
                    Assert.Equal("cutscene_dierie_act0", ended);
                    Assert.Null(UIController.Instance.GetPanel("CutscenePanel"));
                    Assert.True(TestGame.RunUntil(() => UIController.Instance.IsHUDShowing, 10));
                }
                finally
                {
                    // The console stays open across tests otherwise: closed with its key.
                    EngineStandIn.PressKey(KeyCode.Y);
                    // Two frames let the key press close the console before the check below.
                    EngineStandIn.RunFrames(2);
                }
                // This check sits after the finally block, so it also runs when the cutscene
                // checks pass.
                Assert.False(DebugConsole.IsOpen);
            }
        }

        [Fact]
        public void TheArcadeStarterShowsEachGamesOwnScoresWhenNextIsClickedBeforeTheyArrive()
        {
            // In grade 3 lotte's starter lists the dream catcher and the flying bird; she has played the first.
            using (new StandInServer(Seed(grade: 3)))
            {
                LoggedInAt("Arcadia", "Spawn");
                // The played game is saved with the score 42.
                Actions.PlayedGameAction(GlobalNames.GameCatchDreamsArcadia, 42);
                // The calls go one at a time: this reply comes after the score's.
                ProfileRequestData scores = null;
                // Requesting the child's high scores for this game waits behind the save. Once the
                // reply is in, the score is known to be stored, and exactly one score of its own
                // is listed.
                ProfileMan.Instance.GetData("child/highscores/" + GlobalNames.GameCatchDreamsArcadia, data => scores = data);
                Assert.True(TestGame.RunUntil(() => scores != null, 10));
                Assert.Equal(1, scores.JSON.GetArray("myscores").Length);

                // The dream catcher is at index 0, so it is the first game the starter shows.
                UGUIGameStartController starter = SceneArcadeTests.OpenStarter(null);
                GameInfo dreams = starter.games.Single(g => g.id == GlobalNames.GameCatchDreamsArcadia);
                GameInfo bird = starter.games.Single(g => g.id == "VliegendeVogelArcadia");
                Assert.Equal(0, starter.games.IndexOf(dreams));

                // Next before the dream catcher's scores are in: the bird's tables get no score of another game.
                Click("GameStarterPanel/NextButton");
                Assert.True(TestGame.RunUntil(() => bird.HighscoresChecked, 10));
                Assert.Equal(0, bird.myhighscores.Length);
                Assert.False(starter.myScoreLine.activeSelf);

                Click("GameStarterPanel/PrevButton");
                // Going back shows the dream catcher's own score line once its scores arrive, with
                // the value 42.
                Assert.True(TestGame.RunUntil(() => starter.myScoreLine.activeSelf, 10));
                Assert.Equal("42", starter.myScoreLine.GetComponent<UGUIGameStarterScoreLine>().score.text);
                // The games' list is kept for the starters opened later, by the next tests too: they fetch their own.
                UGUIGameStartController.jsonGameInfo = null;
            }
        }

        [Fact]
        public void AOnelinerOnClickShowsItsBalloonForItsTime()
        {
            using (new StandInServer(Seed()))
            {
                LoggedInAt("Initia", "InitiaCenterSpawn");
                // A camera tagged MainCamera is made only when the scene has none, so Camera.main
                // is set before the balloon appears.
                if (Camera.main == null)
                {
                    new GameObject("Main Camera") { tag = "MainCamera" }.AddComponent<Camera>();
                }
                // A talking object of the scene, next to the player.
                var parrot = new GameObject("Parrot");
                OnelinerOnClick oneliners = parrot.AddComponent<OnelinerOnClick>();
                // With the prefix, a count of 1 and start index 0, the only id is
                // "oneliner_parrot_0".
                oneliners.onelinerPrefix = "oneliner_parrot_";
                oneliners.onelinerCount = 1;
                oneliners.startIndex = 0;
                oneliners.anchorName = string.Empty;
                // Two frames let OnelinerOnClick start before the click.
                EngineStandIn.RunFrames(2);

                Assert.True(EngineStandIn.Click(parrot));
                Assert.True(TestGame.RunUntil(() => UGUIBalloonController.HasBalloon(parrot), 10));
                UGUIBalloonContent shown = null;
                // The content shown is the first active UGUIBalloonContent, which the test waits
                // for after the balloon is registered for the parrot.
                Assert.True(TestGame.RunUntil(() => (shown = Object.FindObjectsOfType<UGUIBalloonContent>().FirstOrDefault(c => c.gameObject.activeSelf)) != null, 10));
                // No text for it in the table: the balloon shows its id.
                Assert.Equal("oneliner_parrot_0", shown.GetComponentInChildren<Text>().text);
                // The balloon goes away by itself after its time, so the test waits for HasBalloon
                // to turn false.
                Assert.True(TestGame.RunUntil(() => !UGUIBalloonController.HasBalloon(parrot), 20));
            }
        }
    }
}
