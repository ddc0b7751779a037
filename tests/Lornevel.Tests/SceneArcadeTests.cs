using System.Linq;
using System.Text.Json.Nodes;
using Lornevel.Networking;
using Lornevel.Start;
using Lornevel.Story;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Lornevel.Tests
{
    /// <summary>
    /// Scenes that load empty from their bundles on the shipped data/, the arcade starter, the throw zone and
    /// the panda gamble panels, the meercats of act 2, Calypso Jack's bar door, a Secretia maze, and the music of a world scene, with
    /// lotte (grade 1, Dierie) logged in on the stand-in server.
    /// </summary>
    public class SceneArcadeTests : System.IDisposable
    {
        public SceneArcadeTests()
        {
            TestEnvironment.Prepare();
        }

        /// <summary>
        /// Unloads the story: its listeners of permanent messages would outlive the test.
        /// </summary>
        public void Dispose()
        {
            if (GameController.Story != null && GameController.Story.IsStoryStateLoaded)
            {
                GameController.Story.Unload();
            }
        }

        [Fact]
        public void AMiniGameLoadsItsEmptySceneAndItsEndBringsThePlayerBackWithTheScoreOnTheServer()
        {
            using (new StandInServer(StandInServer.DefaultSeed()))
            {
                GameController game = LogIn("Corridor");
                var parameters = ScriptableObject.CreateInstance<GameParams>();
                parameters.ReportToAPI = true;

                game.StartGame(GlobalNames.GameCatchDreams, "CorridorSpawn", game.CurrentScene, true, parameters);
                Assert.True(TestGame.RunUntil(() => Loaded(game, GlobalNames.GameCatchDreams), 20));
                Assert.True(game.IsCurrentSceneAMiniGame);
                Assert.False(game.HasPlayer);

                // The game's scene ends it as its controllers do, with its parameters.
                parameters.Score = 42;
                Messenger.Broadcast(Messages.GameEnded, parameters);
                Assert.True(TestGame.RunUntil(() => Loaded(game, "Corridor") && game.HasPlayer, 20));
                Assert.Equal(GlobalNames.GameCatchDreams, game.LastPlayedMiniGame);

                JSONObject scores = Get("child/highscores/" + GlobalNames.GameCatchDreams);
                Assert.Equal(42, (int)scores.GetArray("myscores")[0].Obj.GetNumber("score"));
            }
        }

        [Fact]
        public void ASceneWhoseBundleIsNotOnTheDataHostLeavesThePlayerFreeInTheSceneHeIsIn()
        {
            using (new StandInServer(StandInServer.DefaultSeed()))
            {
                GameController game = LogIn("Corridor");
                Assert.True(TestGame.RunUntil(() => game.HasPlayer && !game.PlayerController.Suspended, 10));

                game.LoadScene("Nowhere", "Spawn");
                Assert.True(TestGame.RunUntil(() => !game.IsLoadingAScene, 20));
                Assert.True(TestGame.RunUntil(() => !UIController.Instance.IsLoadscreenActive, 10));
                Assert.Equal("Corridor", game.CurrentScene);
                Assert.False(game.PlayerController.Suspended);
            }
        }

        [Fact]
        public void TheCorridorHangsTheChildsStoryDrawingOnACanvas()
        {
            StartScenes.RegisterWorldScenes();
            using (new StandInServer(StandInServer.DefaultSeed()))
            {
                // lotte's drawing of the story drawing "dragon", saved (with its miniature) as the drawing game saves it.
                GameController game = LogIn("Corridor", () => ProfileMan.Instance.PutData("child/files/drawing",
                    "{\"filename\":\"dragon_miniature.png\",\"data\":\"iVBORw0KGgoAAAANSUhEUgAAAAQAAAADCAIAAAA7ljmRAAAAEElEQVR4nGP4z8AARww4OQD1MQv1NXv7ggAAAABJRU5ErkJggg==\"}", null));

                GameObject canvas = null;
                Assert.True(TestGame.RunUntil(() => (canvas = GameObject.Find("CorridorDrawings/Tekening0")) != null, 10));
                Assert.Equal(4, canvas.GetComponent<Renderer>().material.mainTexture.width);
                Assert.Null(GameObject.Find("CorridorDrawings/Tekening1"));
                Assert.True(game.HasPlayer);
            }
        }

        [Fact]
        public void ASceneWhoseActorSpawnerNamesAnActorOutsideTheStoryStillFinishesLoading()
        {
            // Hap the hamster is no actor of lotte's story: the spawner has nothing to spawn.
            EngineStandIn.RegisterScene("Corridor", scene => new GameObject("HapSpawner").AddComponent<ActorSpawner>().actorName = "HapHamster");
            using (new StandInServer(StandInServer.DefaultSeed()))
            {
                GameController game = LogIn("Corridor");
                Assert.True(game.HasPlayer);
            }
        }

        [Fact]
        public void ASecretiaMazeStartsTheMazeModeAndItsMap()
        {
            using (new StandInServer(StandInServer.DefaultSeed()))
            {
                LogIn("Secretia_1_1");
                var hud = UIController.Instance.GetPanel("HUDPanel").GetComponent<UGUIHUDController>();
                Assert.True(TestGame.RunUntil(() => hud.secretiaCoins.gameObject.activeSelf, 10));
                Assert.False(hud.questlogButton.gameObject.activeSelf);

                Assert.True(UIController.Instance.OpenPanel("TelepolserPanel"));
                Assert.True(TestGame.RunUntil(() => GameObject.Find("Secretia_1_1") != null, 10));
            }
        }

        [Fact]
        public void ASecretiaMazeSolvedAtItsExitSavesTheKwetonsPickedUpAndPaysThem()
        {
            EngineStandIn.RegisterScene("Secretia_1_1", scene => BuildMaze());
            using (new StandInServer(StandInServer.DefaultSeed()))
            {
                GameController game = LogIn("Corridor");
                // lotte (grade 1) walks into Secretia's entrance.
                SecretiaEnterTrigger.LoadAppropriateMaze(GlobalNames.SecretiaOutSpawnName);
                Assert.True(TestGame.RunUntil(() => Loaded(game, "Secretia_1_1"), 20));
                // At the start, with the default animator controller, the held up arrow sets her walking.
                Assert.True(TestGame.RunUntil(() => game.PlayerController.Animator.runtimeAnimatorController != null, 5));
                EngineStandIn.HoldKey(KeyCode.UpArrow);
                Assert.True(TestGame.RunUntil(() => !game.PlayerController.IsIdle, 5));
                EngineStandIn.ReleaseKey(KeyCode.UpArrow);
                // Four kwetons lie at the five spawn points, and the maze monocle waits at the start.
                SecretiaKweton[] kwetons = Object.FindObjectsOfType<SecretiaKweton>();
                Assert.Equal(4, kwetons.Length);
                Actor monocle = GameController.Story.ActorMan.FindActorByObjectId(ActorId.MazeMonocle);
                Assert.True(TestGame.RunUntil(() => monocle.HasActorInstance && monocle.ActorInstance.GetComponent<MonocleSecretiaBehaviour>() != null, 10));

                // She picks up three, takes the key, opens the door with it and reaches the exit.
                Collider player = game.Player.GetComponent<Collider>();
                foreach (GameObject reached in kwetons.Take(3).Select(k => k.gameObject).Concat(new[] { "Maze/Key", "Maze/Door", "Maze/Stop" }.Select(GameObject.Find)))
                {
                    reached.SendMessage("OnTriggerEnter", player);
                }
                Assert.True(TestGame.RunUntil(() => Loaded(game, "Corridor"), 20));

                SceneState maze = GameController.Story.SceneStateMan.GetSceneState("Secretia_1_1");
                Assert.True(TestGame.RunUntil(() => !maze.IsDirty && ProfileMan.Instance.Profile.NbCoins == 253, 10));
                JSONObject saved = SavedData(maze.StateId);
                Assert.True(saved.GetBoolean("mazesolved"));
                Assert.Equal(3, (int)saved.GetNumber("mazekwetonscollected"));
            }
        }

        [Fact]
        public void TheArcadeStarterShowsTheGamesOfTheGradeBuysThePlayedOneAndShowsItsScoreAfterwards()
        {
            using (new StandInServer(StandInServer.DefaultSeed()))
            {
                GameController game = LogIn("Arcadia");
                UGUIGameStartController starter = OpenStarter(null);

                // VliegendeVogelArcadia asks grade 3: lotte's list has only the dream catcher.
                Assert.Single(starter.games);
                Assert.Equal("Dromen vangen", starter.title.text);
                Assert.Equal("Dit spel kost 10 munten.", starter.cost.text);
                Assert.Equal("Je hebt 250 munten.", starter.myCash.text);
                // A scorable game shows its (still empty) high score tables.
                Assert.True(TestGame.RunUntil(() => starter.highscoreAssets.activeSelf, 10));
                Assert.False(starter.myScoreLine.activeSelf);

                EngineStandIn.Click(GameObject.Find("GameStarterPanel/PlayButton"));
                Assert.True(TestGame.RunUntil(() => Loaded(game, GlobalNames.GameCatchDreamsArcadia), 20));
                Assert.Null(UIController.Instance.GetPanel("GameStarterPanel"));
                Assert.True(TestGame.RunUntil(() => ProfileMan.Instance.Profile.NbCoins == 240, 10));

                var played = (GameParams)game.GetSceneParam();
                Assert.True(played.ReportToAPI);
                played.Score = 17;
                Messenger.Broadcast(Messages.GameEnded, played);
                Assert.True(TestGame.RunUntil(() => Loaded(game, "Arcadia"), 20));
                // The game posts the score while it loads Arcadia and does not wait for the reply.
                Assert.True(TestGame.RunUntil(() => PlayerTests.PostedActions().Contains("played_game"), 10));

                // Back in Arcadia the starter opens on the game just played, with its score.
                starter = OpenStarter(game.LastPlayedMiniGame);
                Assert.True(TestGame.RunUntil(() => starter.myScoreLine.activeSelf, 10));
                Assert.True(starter.highscoreAssets.activeSelf);
                Assert.Equal("17", starter.myScoreLine.GetComponent<UGUIGameStarterScoreLine>().score.text);

                // Played again, the game gets the score as its previous high score; the panel's shared params keep none.
                GameParams shared = starter.defaultParams;
                EngineStandIn.Click(GameObject.Find("GameStarterPanel/PlayButton"));
                Assert.True(TestGame.RunUntil(() => Loaded(game, GlobalNames.GameCatchDreamsArcadia), 20));
                Assert.Equal(17, ((GameParams)game.GetSceneParam()).PreviousHighscore);
                Assert.Equal(0, shared.PreviousHighscore);
            }
        }

        [Fact]
        public void TheArcadeStarterStartsNoGameWhenTheCoinsAreShort()
        {
            JsonObject seed = StandInServer.DefaultSeed();
            seed["children"][0]["coins"] = 5;
            using (new StandInServer(seed))
            {
                GameController game = LogIn("Arcadia");
                UGUIGameStartController starter = OpenStarter(null);

                starter.OnPlayClicked();
                EngineStandIn.RunFrames(60);
                Assert.Equal("Arcadia", game.CurrentScene);
                Assert.False(game.IsLoadingAScene);
                Assert.NotNull(UIController.Instance.GetPanel("GameStarterPanel"));
                Assert.Equal(5, ProfileMan.Instance.Profile.NbCoins);
            }
        }

        [Fact]
        public void TheBathHouseThrowZoneIsPlayedFromItsConfirmButtonToItsEndAndSavedAsStartedAndWon()
        {
            ThrowZoneController zone = null;
            EngineStandIn.RegisterScene(GlobalNames.DierieAct5BathHouseSceneName, scene => zone = BuildThrowZone());
            using (new StandInServer(StandInServer.DefaultSeed()))
            {
                GameController game = LogIn(GlobalNames.DierieAct5BathHouseSceneName);
                // Not played yet, the game starts as the player walks into the zone's inner area.
                zone.OnInnerTriggerEnter(new PhysicsTriggerEventData(zone.innerTriggerArea) { Other = game.Player.GetComponent<Collider>() });
                Assert.True(TestGame.RunUntil(() => UIController.Instance.IsPanelActive("ThrowZonePanel"), 10));
                var view = UIController.Instance.GetPanel("ThrowZonePanel").GetComponent<UGUIThrowZonePanelController>();
                Assert.Equal("0/5", view.scoreValueLabel.text);

                EngineStandIn.Click(GameObject.Find("ThrowZonePanel/ConfirmationMessage/ConfirmButton"));
                Assert.False(view.confirmationMessage.activeSelf);
                // Each target that comes up is clicked (its trigger is off once it is hit), until five are hit.
                Assert.True(TestGame.RunUntil(() =>
                {
                    GameObject target = GameObject.FindGameObjectsWithTag("throwTarget").FirstOrDefault(t => t.GetComponent<UnityEngine.EventSystems.EventTrigger>().enabled);
                    if (target != null) zone.OnClickPrefab(target);
                    return view.proficiat.activeSelf;
                }, 40));
                Assert.Equal("5/5", view.scoreValueLabel.text);

                EngineStandIn.Click(GameObject.Find("ThrowZonePanel/ExitButton"));
                SceneState bathHouse = GameController.Story.SceneStateMan.GetSceneState(GlobalNames.DierieAct5BathHouseSceneName);
                Assert.True(TestGame.RunUntil(() => bathHouse.GetBool("wonminigame") && !bathHouse.IsDirty, 10));
                JSONObject saved = SavedData(bathHouse.StateId);
                Assert.True(saved.GetBoolean("startedminigame"));
                Assert.True(saved.GetBoolean("wonminigame"));
            }
        }

        [Fact]
        public void ThePandaGambleVoteIsSavedOnceAColourAndAGenderAreChosen()
        {
            EngineStandIn.RegisterScene(GlobalNames.DierieAct3SceneName, scene => new GameObject("PandaCage"));
            using (new StandInServer(StandInServer.DefaultSeed()))
            {
                LogIn(GlobalNames.DierieAct3SceneName);
                Assert.True(UIController.Instance.OpenPanel("PandaGamblePanel"));
                Assert.True(TestGame.RunUntil(() => UIController.Instance.IsPanelActive("PandaGamblePanel"), 10));

                EngineStandIn.Click(GameObject.Find("PandaGamblePanel/BlueButton"));
                Assert.False(GameController.Story.PlayerState.HasValue("babyvote"));
                EngineStandIn.Click(GameObject.Find("PandaGamblePanel/GirlButton"));

                Assert.True(GameController.Story.QuestMan.IsCompleted(QuestId.DA3_PandaGamble));
                Assert.True(TestGame.RunUntil(() => !GameController.Story.PlayerState.IsDirty, 10));
                JSONObject vote = SavedData(GameController.Story.PlayerState.StateId).GetObject("babyvote");
                Assert.Equal("blue", vote.GetString("color"));
                Assert.False(vote.GetBoolean("ismale"));
            }
        }

        [Fact]
        public void AMeercatThatDoesNotJokeStillTalksAfterEighteenJokesOfAnother()
        {
            // Act 2's meercats: one tells jokes, its neighbour makes remarks; they share one parent.
            EngineStandIn.RegisterScene("DierieACT2", scene =>
            {
                new GameObject("Main Camera", typeof(Camera), typeof(SPPlayerCamera)).tag = "MainCamera";
                var meercats = new GameObject("Meercats");
                foreach (bool jokes in new[] { true, false })
                {
                    var meercat = new GameObject(jokes ? "JokingMeercat" : "TalkingMeercat", typeof(Animator));
                    meercat.transform.SetParent(meercats.transform, false);
                    new GameObject("OnelinerAnchor").transform.SetParent(meercat.transform, false);
                    meercat.AddComponent<SBD_Meercat_Act2>().jokeMode = jokes;
                }
            });
            using (new StandInServer(StandInServer.DefaultSeed()))
            {
                LogIn("DierieACT2");
                GameObject joker = GameObject.Find("JokingMeercat"), talker = GameObject.Find("TalkingMeercat");
                var talking = typeof(SBD_Meercat_Act2).GetField("meercatTalking", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static);
                System.Func<bool> isTalking = () => (bool)talking.GetValue(null);
                // The jokes ask nothing of the server: their balloons' game time runs unpaced.
                EngineStandIn.PaceToRealTime = false;

                for (int joke = 0; joke < 18; joke++)
                {
                    Assert.True(TestGame.RunUntil(() => !isTalking() && !UIController.HasBalloon(joker), 20));
                    Assert.True(EngineStandIn.Click(joker));
                    Assert.True(TestGame.RunUntil(isTalking, 5));
                }
                Assert.True(TestGame.RunUntil(() => !isTalking() && !UIController.HasBalloon(joker), 20));

                // The other meercat makes its remark, and after it the meercats can be clicked again.
                Assert.True(EngineStandIn.Click(talker));
                Assert.True(TestGame.RunUntil(() => UIController.HasBalloon(talker), 10));
                Assert.True(TestGame.RunUntil(() => !isTalking(), 30));
            }
        }

        [Fact]
        public void AWorldSceneThatIsEnteredPlaysItsSongAtTheMusicVolume()
        {
            using (new StandInServer(StandInServer.DefaultSeed()))
            {
                GameController game = LogIn("Repetitia");
                AudioSource music = game.MusicMan.GetComponent<AudioSource>();
                Assert.True(TestGame.RunUntil(() => music.isPlaying && music.clip.name == "RepetitiaTheme", 10));

                game.LoadScene("Initia", "InitiaCenterSpawn");
                Assert.True(TestGame.RunUntil(() => Loaded(game, "Initia") && music.isPlaying && music.clip.name == "MainThemeShort", 20));
                // Faded in, it plays at the player's music volume (MusicManager's maximum is 0.22).
                Assert.True(TestGame.RunUntil(() => System.Math.Abs(music.volume - game.MusicVolume * 0.22f) < 1e-4, 10));
                Assert.True(music.volume > 0);
            }
        }

        [Fact]
        public void CalypsoJackOpensTheBarDoorForTheBarTriggerAloneAndNotForAnotherTriggerOfPortAquas()
        {
            GameObject barTrigger = null, otherTrigger = null;
            Animator barDoor = null;
            EngineStandIn.RegisterScene(GlobalNames.AquariePortAquas, scene =>
            {
                new GameObject("Main Camera", typeof(Camera), typeof(SPPlayerCamera)).tag = "MainCamera";
                var door = new GameObject("BarDoor").AddComponent<CalypsoBarDoorTrigger>();
                barDoor = door.anim = door.gameObject.AddComponent<Animator>();
                door.blockingCollider = door.gameObject.AddComponent<BoxCollider>();
                barTrigger = new GameObject("BarTrigger", typeof(BoxCollider));
                var bar = barTrigger.AddComponent<CalypsosBarTrigger>();
                bar.path = barTrigger.AddComponent<iTweenPathX>();
                bar.path.nodes.AddRange(new[] { new Vector3(0f, 0f, 10f), new Vector3(0f, 0f, 12f), new Vector3(0f, 0f, 14f) });
                otherTrigger = new GameObject("FountainTrigger", typeof(BoxCollider), typeof(BroadcastingTrigger));
                var jack = new GameObject("CalypsoJack", typeof(Animator), typeof(CapsuleCollider));
                jack.transform.position = new Vector3(0f, 0f, 10f);
                jack.AddComponent<SBA_CalypsoJack_PortAquasBartender>();
            });
            using (new StandInServer(StandInServer.DefaultSeed()))
            {
                GameController game = LogIn(GlobalNames.AquariePortAquas);
                Collider lotte = game.Player.GetComponent<Collider>();

                otherTrigger.SendMessage("OnTriggerEnter", lotte);
                otherTrigger.SendMessage("OnTriggerExit", lotte);
                Assert.False(barDoor.GetBool("Open"));

                barTrigger.SendMessage("OnTriggerEnter", lotte);
                Assert.True(barDoor.GetBool("Open"));
            }
        }

        /// <summary>
        /// Boots, logs lotte in (then runs loggedIn, if given), and once her story is loaded goes to the scene
        /// (its bundle and its level info are the shipped ones), as the intro goes to Initia.
        /// </summary>
        static GameController LogIn(string scene, System.Action loggedIn = null)
        {
            GameController game = TestGame.Boot();
            StandInServer.Login(1, "appel");
            loggedIn?.Invoke();
            Assert.True(TestGame.RunUntil(() => GameController.Story != null && GameController.Story.IsStoryStateLoaded, 20));
            game.LoadScene(scene, "Spawn");
            Assert.True(TestGame.RunUntil(() => Loaded(game, scene), 20));
            return game;
        }

        static bool Loaded(GameController game, string scene)
        {
            return game.CurrentScene == scene && !game.IsLoadingAScene && !UIController.Instance.IsLoadscreenActive;
        }

        internal static UGUIGameStartController OpenStarter(string playedGame)
        {
            Assert.True(UIController.Instance.OpenPanel("GameStarterPanel", playedGame));
            UGUIGameStartController starter = null;
            Assert.True(TestGame.RunUntil(() => UIController.Instance.IsPanelActive("GameStarterPanel")
                && (starter = UIController.Instance.GetPanel("GameStarterPanel").GetComponent<UGUIGameStartController>()).cost.text.Length > 0, 10));
            return starter;
        }

        /// <summary>
        /// A reply of the server to the logged-in child, as the game asks for it.
        /// </summary>
        internal static JSONObject Get(string path)
        {
            ProfileRequestData reply = null;
            ProfileMan.Instance.GetData(path, data => reply = data);
            Assert.True(TestGame.RunUntil(() => reply != null, 10));
            Assert.Equal(ProfileErrors.None, reply.Error);
            return reply.JSON;
        }

        /// <summary>
        /// The data of a story state of the logged-in child as the server keeps it.
        /// </summary>
        static JSONObject SavedData(string stateId)
        {
            return Get("child/states").GetArray("states").Select(s => s.Obj).First(s => s.GetString("id") == stateId).GetObject("data");
        }

        static GameObject Part(GameObject root, string name)
        {
            var child = new GameObject(name);
            child.transform.SetParent(root.transform, false);
            return child;
        }

        /// <summary>
        /// The world scene's camera that follows the player.
        /// </summary>
        static void AddPlayerCamera(GameObject root)
        {
            GameObject camera = Part(root, "PlayerCamera");
            camera.AddComponent<Camera>();
            camera.AddComponent<SPPlayerCamera>();
        }

        /// <summary>
        /// The scene content of the bath house's throw zone: its trigger areas, the start trigger by the player,
        /// five spawn points for a target with a click trigger, the player's and the camera's places, the
        /// balloon and its splash, the scene's player camera, and the water-balloon game's controller with the
        /// penguins and the message board.
        /// </summary>
        static ThrowZoneController BuildThrowZone()
        {
            var root = new GameObject("ThrowZone");
            root.SetActive(false);
            System.Func<string, GameObject> part = name => Part(root, name);
            ThrowZoneController zone = root.AddComponent<ThrowZoneController>();
            zone.innerTriggerArea = part("InnerTrigger");
            zone.outerTriggerArea = part("OuterTrigger");
            zone.startTrigger = part("StartTrigger");
            zone.startTrigger.AddComponent<UnityEngine.EventSystems.EventTrigger>();
            zone.startTrigger.SetActive(false);
            zone.spawnPoints = Enumerable.Range(0, 5).Select(i => part("Spawn" + i).transform).ToArray();
            foreach (Transform spawn in zone.spawnPoints)
            {
                spawn.position = new Vector3(spawn.GetSiblingIndex(), 0, 10);
            }
            GameObject target = part("Target");
            target.AddComponent<UnityEngine.EventSystems.EventTrigger>();
            zone.hitParticleEffect = part("Splash");
            var targetBehaviour = target.AddComponent<ThrowTargetBehaviour>();
            targetBehaviour.destroyParticleEffect = zone.hitParticleEffect;
            targetBehaviour.particleEffectPosition = target.transform;
            zone.prefabs = new[] { target };
            zone.playerPosition = part("PlayerPosition").transform;
            zone.throwObjectPosition = zone.playerPosition;
            zone.cameraPosition = part("CameraPosition").transform;
            zone.cameraStartPosition = part("CameraStart").transform;
            zone.throwObject = part("Balloon");
            zone.pointsToScore = 5;
            zone.amountOfLives = 3;
            zone.maxAmountOfTargets = 2;
            AddPlayerCamera(root);
            zone.controller = part("BalloonBags");
            zone.controller.AddComponent<BoxCollider>();
            zone.controller.AddComponent<WaterballoonMinigameController>();
            part("bordje").AddComponent<BoxCollider>();
            part("Pinguins");
            root.SetActive(true);
            return zone;
        }

        /// <summary>
        /// The scene content of a maze: its controller with one setup (the start, the stop with the exit, a
        /// door and its key), five kweton spawn points, the kweton prefab and the player camera.
        /// </summary>
        static MazeController BuildMaze()
        {
            var root = new GameObject("Maze");
            root.SetActive(false);
            MazeController maze = root.AddComponent<MazeController>();
            MazeSetup setup = Part(root, "Setup").AddComponent<MazeSetup>();
            maze.setups = new[] { setup };
            setup.start = Part(root, "Start");
            setup.stop = Part(root, "Stop");
            setup.stop.AddComponent<SecretiaExit>();
            var door = Part(root, "Door").AddComponent<SecretiaDoorController>();
            door.doorAnimation = door.gameObject.AddComponent<Animation>();
            door.idleAnimation = door.openAnimation = door.closedAnimation = new AnimationClip();
            door.key = Part(root, "Key");
            door.key.AddComponent<SecretiaKey>().doorController = door;
            setup.doors = new[] { door.gameObject };
            setup.keys = new[] { door.key };
            maze.kwetonSpawns = Enumerable.Range(0, 5).Select(i => Part(root, "KwetonSpawn" + i).transform).ToArray();
            using (EngineStandIn.BeginAssetCreation())
            {
                maze.kweton = new GameObject("Kweton");
                maze.kweton.AddComponent<SecretiaKweton>();
            }
            AddPlayerCamera(root);
            root.SetActive(true);
            return maze;
        }
    }
}
