using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

namespace Lornevel.Tests
{
    public class PlayerTests
    {
        /// <summary>
        /// Prefix of every served asset path; file names are appended to it, as in Bundles +
        /// "educa.unity3d".
        /// </summary>
        const string Bundles = TestGame.Bundles;

        // lotte's avatar: its base model and the part catalogue.
        const string LotteAvatar = "{\"assets\":{\"girl-avatar_base\":{\"components\":[{\"type\":\"UnityEngine.SkinnedMeshRenderer\"}],"
            + "\"children\":[{\"name\":\"Model\",\"components\":[{\"type\":\"UnityEngine.Animator\"}]}]}}}";
        /// <summary>
        /// Holds a single part entry, so the catalogue the game loads is minimal.
        /// </summary>
        const string PartCatalogue = "<ArrayOfCharacterPartDesc><CharacterPartDesc id=\"cap\" displayslot=\"Hair\" gender=\"f\" /></ArrayOfCharacterPartDesc>";

        /// <summary>
        /// xUnit creates a new instance of the class for each test, so TestEnvironment.Prepare runs
        /// before every test.
        /// </summary>
        public PlayerTests()
        {
            TestEnvironment.Prepare();
        }

        /// <summary>
        /// A player in the scene as the tests of the state rules need it: a character with the controller, and
        /// the scene's camera.
        /// </summary>
        static PlayerController NewPlayer()
        {
            // The camera object is created first, so it is already in the scene when the player
            // objects are added.
            new GameObject("Main Camera").AddComponent<Camera>().gameObject.AddComponent<SPPlayerCamera>();
            var character = new GameObject("Player");
            character.AddComponent<CharacterController>();
            character.AddComponent<PlayerTurnHead>();
            // The Animator sits on a child named "Model", as in LotteAvatar's children. Passing
            // false to SetParent keeps the child's local transform instead of preserving its world
            // position.
            new GameObject("Model").AddComponent<Animator>().transform.SetParent(character.transform, false);
            PlayerController player = character.AddComponent<PlayerController>();
            // Two frames let the added components start before the test drives the controller.
            EngineStandIn.RunFrames(2);
            return player;
        }

        [Fact]
        public void ASuspendedPlayerRefusesAStateThatMayNotBeStackedOnIt()
        {
            // The server is disposed when the using block ends, even if an assertion fails.
            using (new StandInServer(StandInServer.DefaultSeed()))
            {
                TestGame.Boot();
                PlayerController player = NewPlayer();
                player.Suspend();
                PlayerControllerState suspend = player.CurrentState;

                // A null return means the request was refused.
                Assert.Null(player.SetState(PlayerController.PlayerState.Diving));

                // Assert.Same compares references, so the original suspend state object must still
                // be current, not a new one of the same type.
                Assert.Same(suspend, player.CurrentState);
                Assert.True(player.Suspended);
            }
        }

        [Fact]
        public void SuspendThenResumeReturnsToThePreviousState()
        {
            using (new StandInServer(StandInServer.DefaultSeed()))
            {
                TestGame.Boot();
                PlayerController player = NewPlayer();
                // SetState returns the state object it entered, which is kept so identity can be
                // checked after Resume.
                PlayerControllerState dancing = player.SetState(PlayerController.PlayerState.Dance);
                EngineStandIn.RunFrames(2);

                player.Suspend();
                EngineStandIn.RunFrames(2);
                // Resume must return to the very Dancing object entered earlier, not a fresh state
                // of that type.
                Assert.Equal(PlayerStateType.Suspended, player.CurrentStateId);
                player.Resume();
                EngineStandIn.RunFrames(2);

                Assert.Same(dancing, player.CurrentState);
                Assert.Equal(PlayerStateType.Dancing, player.CurrentStateId);
            }
        }

        [Fact]
        public void ATimedSuspendEndsByItself()
        {
            using (new StandInServer(StandInServer.DefaultSeed()))
            {
                TestGame.Boot();
                PlayerController player = NewPlayer();
                // After the first 20 frames the suspension still holds. After 20 more it has ended
                // without any Resume call.
                player.Suspend(1f);
                EngineStandIn.RunFrames(20);
                Assert.True(player.Suspended);

                EngineStandIn.RunFrames(20);

                Assert.Equal(PlayerStateType.Default, player.CurrentStateId);
            }
        }

        [Fact]
        public void TeleportRunsTheTeleportStateToTheLoadOfItsScene()
        {
            // The Educa callback places TeleportSpawn at (4, 0, 2), the position the player is
            // expected to reach. The tuple passed below adds the Educa bundle to the served files.
            EngineStandIn.RegisterScene("Educa", scene => SceneWithCamera("TeleportSpawn").transform.position = new Vector3(4f, 0f, 2f));
            using (ServeLotteAndInitia((Bundles + "educa.unity3d", "{\"scenes\":[\"Educa\"]}")))
            {
                GameController game = LotteAtInitiasStart();
                string loading = null;
                // Records the scene named on PreSceneLoad, which stays null until a load starts.
                Messenger.AddListener<string>(Messages.PreSceneLoad, scene => loading = scene);

                game.PlayerController.Teleport("Educa", "TeleportSpawn");

                // The state switches to Teleport on the call itself, before any frame runs.
                Assert.Equal(PlayerStateType.Teleport, game.PlayerController.CurrentStateId);
                Assert.True(TestGame.RunUntil(() => loading != null, 10));
                Assert.Equal("Educa", loading);
                // Once no scene is loading, the active scene, the player's position at the spawn
                // and the Default state are checked.
                Assert.True(TestGame.RunUntil(() => !game.IsLoadingAScene, 10));
                Assert.Equal("Educa", SceneManager.GetActiveScene().name);
                Assert.Equal(new Vector3(4f, 0f, 2f), game.Player.transform.position);
                Assert.Equal(PlayerStateType.Default, game.PlayerController.CurrentStateId);
            }
        }

        [Fact]
        public void ATeleportToAMissingSpawnInTheSameSceneLeavesThePlayerAsItWas()
        {
            using (ServeLotteAndInitia())
            {
                GameController game = LotteAtInitiasStart();

                // Initia has no spawn of this name. Afterwards the scale, the character controller
                // and every renderer must end as they were before the teleport.
                game.PlayerController.Teleport("Initia", "NoSuchSpawn");

                Assert.Equal(PlayerStateType.Teleport, game.PlayerController.CurrentStateId);
                Assert.True(TestGame.RunUntil(() => game.PlayerController.CurrentStateId == PlayerStateType.Default, 20));
                Assert.Equal(Vector3.one, game.Player.transform.localScale);
                Assert.True(game.PlayerController.CharacterController.enabled);
                Assert.True(game.Player.GetComponentsInChildren<Renderer>().All(r => r.enabled));
            }
        }

        [Fact]
        public void TheFreeDanceInTheDiscothecaPostsDanced()
        {
            // The Discotheca's dance floor, where the player comes in.
            EngineStandIn.RegisterScene(GlobalNames.DiscothecaSceneName, scene => SceneWithCamera("Start").AddComponent<EndPartyDanceBehaviour>());
            // GameSession is used here in place of StandInServer plus TestGame.Boot, and it takes
            // its login directly.
            using (var session = new GameSession(StandInServer.DefaultSeed()))
            {
                session.Login(1, "appel");
                GameController game = GameController.Instance;
                // Start is the spawn the Discotheca callback creates, on the object that carries
                // EndPartyDanceBehaviour.
                game.LoadScene(GlobalNames.DiscothecaSceneName, "Start");
                // On the floor the player dances, with the dance controller, after a second without input.
                Assert.True(TestGame.RunUntil(() => game.HasPlayer && game.PlayerController.Animator.runtimeAnimatorController?.name == "playerdanceac", 20));

                // A key press after the dance has begun must lead to a "danced" action reaching
                // the server.
                EngineStandIn.PressKey(KeyCode.Space);

                Assert.True(TestGame.RunUntil(() => PostedActions().Contains("danced"), 10));
            }
        }

        [Fact]
        public void ADoorToTheSpawnInTheSameSceneWhereThePlayerStandsWorksAgainOnceSheIsBack()
        {
            using (ServeLotteAndInitia())
            {
                GameController game = LotteAtInitiasStart();
                // A door of Initia to its Start spawn, where lotte stands.
                var door = new GameObject("Door");
                door.AddComponent<BoxCollider>();
                // The collider and DoorTrigger sit on the same object, and scene and
                // targetSpawnPoint point at the spawn where the player already stands.
                DoorTrigger trigger = door.AddComponent<DoorTrigger>();
                trigger.scene = "Initia";
                trigger.targetSpawnPoint = "Start";
                Collider lotte = game.Player.GetComponent<Collider>();

                // SendMessage calls OnTriggerEnter by name on the door's components with the
                // player's collider, without going through physics.
                door.SendMessage("OnTriggerEnter", lotte);
                Assert.Equal(PlayerStateType.Teleport, game.PlayerController.CurrentStateId);
                Assert.True(TestGame.RunUntil(() => game.PlayerController.CurrentStateId == PlayerStateType.Default, 20));

                // A second entry after returning to Default must start a teleport again, so the
                // first trip to the same spawn does not leave the door blocked.
                door.SendMessage("OnTriggerEnter", lotte);
                Assert.Equal(PlayerStateType.Teleport, game.PlayerController.CurrentStateId);
            }
        }

        [Fact]
        public void AnElevatorLeverClickedWhileItStillMovesIsIgnoredAndWorksOnceItStops()
        {
            using (ServeLotteAndInitia())
            {
                GameController game = LotteAtInitiasStart();
                // A lever that starts down, so it plays its activate clip as the scene starts.
                ElevatorLeverBehaviour lever = NewElevator(game, false, true);
                // The ElevatorBehaviour lives on the elevatorScale object that NewElevator
                // creates.
                ElevatorBehaviour elevator = lever.elevatorScale.GetComponent<ElevatorBehaviour>();
                EngineStandIn.RunFrames(2);
                // A lever that starts down is playing its activate clip once two frames have run.
                Assert.True(lever.GetComponent<Animation>().isPlaying);

                // The click registers while the clip still plays, yet it changes nothing: the
                // elevator stays inactive, and the other lever's collider and this lever's
                // highlight stay enabled.
                Assert.True(EngineStandIn.Click(lever.gameObject));
                Assert.False(elevator.isElevatorActive);
                Assert.True(lever.otherLever.GetComponent<BoxCollider>().enabled);
                Assert.True(lever.GetComponent<ActorHighlight>().enabled);

                // Once the clip has stopped, the same click starts the elevator and suspends the
                // player.
                Assert.True(TestGame.RunUntil(() => !lever.GetComponent<Animation>().isPlaying, 5));
                Assert.True(EngineStandIn.Click(lever.gameObject));
                Assert.True(elevator.isElevatorActive);
                Assert.True(game.PlayerController.Suspended);
            }
        }

        [Fact]
        public void AnElevatorLeverClickedAgainWhileThePlayerWalksOntoTheReturnedElevatorStartsNoSecondRide()
        {
            using (ServeLotteAndInitia())
            {
                GameController game = LotteAtInitiasStart();
                // The up lever, with the elevator up: it is brought down, then lotte walks onto it and rides up.
                ElevatorLeverBehaviour lever = NewElevator(game, true, false);
                ElevatorBehaviour elevator = lever.elevatorScale.GetComponent<ElevatorBehaviour>();
                // Moves the spot the player walks to 2 units along x, so it no longer coincides
                // with where she stands.
                lever.playerPosition.position += new Vector3(2f, 0f, 0f);
                EngineStandIn.RunFrames(2);

                // The first click brings the raised elevator down. The second click comes while
                // the player sets off toward it.
                Assert.True(EngineStandIn.Click(lever.gameObject));
                Assert.True(TestGame.RunUntil(() => elevator.isElevatorDown, 5));
                EngineStandIn.Click(lever.gameObject);

                // She sets off onto the elevator; the stand-in's animator moves no one, so she is put where the walk ends.
                Assert.True(TestGame.RunUntil(() => !game.PlayerController.IsIdle, 5));
                game.Player.transform.position = lever.playerPosition.position;

                // After the ride the elevator is inactive and up, and the lever's highlight and
                // the other lever's collider are enabled again.
                Assert.True(TestGame.RunUntil(() => !elevator.isElevatorActive, 20));
                Assert.False(elevator.isElevatorDown);
                Assert.True(lever.GetComponent<ActorHighlight>().enabled);
                Assert.True(lever.otherLever.GetComponent<BoxCollider>().enabled);
                // Sixty more frames show that the second click started no further ride and left
                // the player unsuspended.
                EngineStandIn.RunFrames(60);
                Assert.False(elevator.isElevatorActive);
                Assert.False(elevator.isElevatorDown);
                Assert.False(game.PlayerController.Suspended);
            }
        }

        [Fact]
        public void TheEngineRoomHatchOpensOnlyForAClickWithinItsReach()
        {
            using (ServeLotteAndInitia())
            {
                GameController game = LotteAtInitiasStart();
                string loading = null;
                Messenger.AddListener<string>(Messages.PreSceneLoad, scene => loading = scene);
                // The hatch, 30 units from lotte.
                var hatch = new GameObject("Hatch");
                hatch.transform.position = new Vector3(30f, 0f, 0f);
                hatch.AddComponent<BoxCollider>();
                // The hatch's only clip is an empty one named OpenHatch, so isPlaying shows
                // whether QHatch started it.
                hatch.AddComponent<Animation>().clip = new AnimationClip { name = "OpenHatch" };
                hatch.AddComponent<QHatch>();
                EngineStandIn.RunFrames(2);

                // The click is registered even out of reach, but over 60 frames no load starts,
                // the player is not suspended and the clip does not play.
                Assert.True(EngineStandIn.Click(hatch));
                EngineStandIn.RunFrames(60);
                Assert.Null(loading);
                Assert.False(game.PlayerController.Suspended);
                Assert.False(hatch.GetComponent<Animation>().isPlaying);

                // At 5 units the same click starts the clip at once, and a load of EngineRoom
                // follows.
                hatch.transform.position = new Vector3(5f, 0f, 0f);
                Assert.True(EngineStandIn.Click(hatch));
                Assert.True(hatch.GetComponent<Animation>().isPlaying);
                Assert.True(TestGame.RunUntil(() => loading != null, 5));
                Assert.Equal("EngineRoom", loading);
            }
        }

        /// <summary>
        /// An elevator by lotte: the lever (up or down, the elevator down or up), the other lever, the elevator
        /// with its walk area, the player's attach point and the spots she walks to, all where she stands.
        /// </summary>
        static ElevatorLeverBehaviour NewElevator(GameController game, bool leverUp, bool elevatorDown)
        {
            // Creates a pathfinding object before the rig. The walk area below carries a
            // GraphUpdateScene component.
            new GameObject("Pathfinding").AddComponent<AstarPath>();
            Vector3 lotte = game.Player.transform.position;
            // Every rig part is created at the same point, the player's current position.
            System.Func<string, GameObject> spot = name =>
            {
                var go = new GameObject(name);
                go.transform.position = lotte;
                return go;
            };
            // Clips are empty AnimationClips identified only by their names.
            System.Func<string, AnimationClip> clip = name => new AnimationClip { name = name };
            GameObject otherLever = spot("OtherLever");
            otherLever.AddComponent<BoxCollider>();
            otherLever.AddComponent<Animation>().clip = clip("OtherLeverIdle");
            GameObject scale = spot("ElevatorScale");
            scale.AddComponent<Animation>().clip = clip("ElevatorIdle");
            // isElevatorDown is set from the argument before the lever ever runs.
            scale.AddComponent<ElevatorBehaviour>().isElevatorDown = elevatorDown;
            GameObject attach = spot("PlayerAttachPoint");
            attach.AddComponent<Animation>();
            GameObject walkArea = spot("ElevatorWalkArea");
            walkArea.AddComponent<Pathfinding.GraphUpdateScene>();

            GameObject go = spot("Lever");
            go.AddComponent<BoxCollider>();
            go.AddComponent<ActorHighlight>();
            go.AddComponent<Animation>().clip = clip("LeverIdle");
            ElevatorLeverBehaviour lever = go.AddComponent<ElevatorLeverBehaviour>();
            lever.LeverUp = leverUp;
            lever.leverActivateAnim = clip("LeverActivate");
            lever.leverDeactivateAnim = clip("LeverDeactivate");
            lever.elevatorAnimWithPlayer = clip("ElevatorWithPlayer");
            lever.elevatorReturnAnim = clip("ElevatorReturn");
            lever.otherLever = otherLever;
            lever.elevatorScale = scale;
            lever.PlayerAttachPoint = attach;
            lever.elevatorWalkArea = walkArea;
            // The lever object itself serves as the point for interaction distance.
            lever.interactionDistanceObj = go;
            lever.playerPosition = spot("PlayerPosition").transform;
            lever.playerDestination = spot("PlayerDestination").transform;
            lever.positionAtLever = spot("PositionAtLever").transform;
            return lever;
        }

        /// <summary>
        /// The types of the actions the game posted to the server.
        /// </summary>
        internal static string[] PostedActions()
        {
            // Reads child/actions through SceneArcadeTests.Get and returns the "type" string of
            // each element of its "array", in order.
            return SceneArcadeTests.Get("child/actions").GetArray("array").Select(action => action.Obj.GetString("type")).ToArray();
        }

        /// <summary>
        /// The server, with lotte's avatar (LotteAvatar, PartCatalogue), Initia (its Start spawn registered here) and
        /// the other scene bundles given.
        /// </summary>
        static StandInServer ServeLotteAndInitia(params (string Path, string Text)[] scenes)
        {
            // Initia is registered again on each call. Its callback adds a camera and a Start
            // spawn.
            EngineStandIn.RegisterScene("Initia", scene => SceneWithCamera("Start"));
            // The four fixed files are followed by any extra scene bundles via Concat. With the
            // Educa tuple, for example, five files are served.
            return new StandInServer(StandInServer.DefaultSeed(), new[]
            {
                TestGame.StoryBundle,
                (Bundles + "girl-avatar_base.assetbundle", LotteAvatar),
                (Bundles + "CharacterCustomizer.xml", PartCatalogue),
                (Bundles + "initia.unity3d", "{\"scenes\":[\"Initia\"]}")
            }.Concat(scenes).ToArray());
        }

        /// <summary>
        /// Boots the game and logs lotte in; once her story is loaded, she stands at Initia's Start.
        /// </summary>
        static GameController LotteAtInitiasStart()
        {
            GameController game = TestGame.Boot();
            StandInServer.Login(1, "appel");
            // The story state must be loaded before LoadScene is called. Each RunUntil is
            // asserted, so a timeout fails the test here.
            Assert.True(TestGame.RunUntil(() => GameController.Story.IsStoryStateLoaded, 10));
            game.LoadScene("Initia", "Start");
            // The player must exist and no scene may still be loading before the game is returned.
            Assert.True(TestGame.RunUntil(() => game.HasPlayer && !game.IsLoadingAScene, 10));
            return game;
        }

        /// <summary>
        /// Called from scene callbacks. It adds the scene's camera and returns an empty object
        /// named after the spawn point, so callers can place it or add components to it.
        /// </summary>
        static GameObject SceneWithCamera(string spawnPoint)
        {
            new GameObject("Main Camera").AddComponent<Camera>().gameObject.AddComponent<SPPlayerCamera>();
            return new GameObject(spawnPoint);
        }
    }
}
