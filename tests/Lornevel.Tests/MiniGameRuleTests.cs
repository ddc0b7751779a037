/*
 * Each test builds a mini-game's scene objects by hand, fills the references its scene asset would
 * hold while the root is inactive, and then activates it. EngineStandIn then runs frames, Play is
 * pressed on the shared common panel, and the test feeds in clicks, held keys or trigger messages.
 * Outcomes are read from a GameParams caught on Messages.GameEnded, from PlayerPrefs progress and
 * scores, or from labels and screen objects. Scenes that a level button loads are built by
 * EngineStandIn.RegisterScene callbacks, so their objects exist only once the load has run.
 * NewCommonPanel, NewChild and SetField are shared by every game.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Lornevel;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Lornevel.Tests
{
    /// <summary>
    /// The win and score rules of mini-games, each played on the objects its scene holds
    /// (built here) and ending in the game's own result: Messages.GameEnded with its GameParams, or
    /// what it saves in PlayerPrefs.
    /// </summary>
    public class MiniGameRuleTests
    {
        /// <summary>
        /// xUnit makes a new instance for each test method, so this runs before every test and each
        /// one starts from a prepared environment.
        /// </summary>
        public MiniGameRuleTests()
        {
            TestEnvironment.Prepare();
        }

        [Fact]
        public void RiskyRescueIsWonInStoryModeByReachingTheCheckpointsAtBothEnds()
        {
            TestGame.Boot();
            // These are the level parameters the scene asset would hold. There are three lanes,
            // and the ones at both ends are checkpoints. SetField writes them because they are
            // non-public fields.
            var parameters = ScriptableObject.CreateInstance<RiskyRescueParams>();
            SetField(parameters, "_laneData", new List<RRLaneModel>
            {
                new RRLaneModel { IsGood = true, IsCheckPoint = true },
                new RRLaneModel { IsGood = true },
                new RRLaneModel { IsGood = true, IsCheckPoint = true }
            });
            // With two points needed, the game ends on the second checkpoint reached. The left end
            // gives 1 and the return to the right end gives 2.
            SetField(parameters, "_scoreToReach", 2);

            var scene = new GameObject("RiskyRescue");
            // The root stays inactive while its references are set, because Unity holds back Awake
            // and OnEnable on inactive objects. The controller first sees a complete set of
            // references when the root is switched on below.
            scene.SetActive(false);
            var game = scene.AddComponent<RiskyRescueController>();
            game.defaultParams = parameters;
            game.touchButtonContainer = new GameObject("TouchButtons");
            game.scoreText = new GameObject("Score").AddComponent<Text>();
            var rope = new GameObject("Rope");
            // The rope starts hidden, and the final assertion shows that winning switches it on.
            rope.SetActive(false);
            rope.AddComponent<LineRenderer>();
            game.rope = rope.AddComponent<RiskyRescueRope>();
            game.rope.startNodeRope = new GameObject("RopeStart").transform;
            game.rope.endNodeRope = new GameObject("RopeEnd").transform;
            game.commonUI = NewCommonPanel(scene, "RiskyRescue");
            scene.SetActive(true);

            RRPlayerModel player = null;
            // The player model is reachable only through this message, so the listener keeps it
            // when Play creates it.
            Callback<RRPlayerModel> created = p => player = p;
            GameParams result = null;
            Callback<GameParams> ended = p => result = p;
            Messenger.AddListener(RiskyRescueMessages.PlayerCreated, created);
            Messenger.AddListener(Messages.GameEnded, ended);
            // The listeners are removed in finally, so a failed assertion cannot leave them on the
            // Messenger to catch later tests' broadcasts.
            try
            {
                // The freshly activated components get two frames before Play is pressed.
                EngineStandIn.RunFrames(2);
                game.commonUI.OnPlayClicked();
                Assert.NotNull(player);

                // The player starts on the right (the default direction) and jumps lane by lane to the
                // left end and back, as the player's view moves the model.
                Assert.Equal(2, player.Lane);
                // The lanes go 2 to 1, then 0, the left checkpoint, which scores 1, then back to
                // 1. Three frames after each move let the game register the arrival.
                foreach (int laneDelta in new[] { -1, -1, 1 })
                {
                    player.Move(laneDelta, 0f);
                    EngineStandIn.RunFrames(3);
                }
                Assert.Equal("1", game.scoreText.text);
                Assert.Null(result);

                // One step right from lane 1 reaches lane 2, the right checkpoint. The second
                // point meets _scoreToReach, and GameEnded is waited for for up to 300 frames.
                player.Move(1, 0f);
                Assert.True(EngineStandIn.RunUntil(() => result != null, 300));
                Assert.True(result.HasWon);
                Assert.Equal(2, result.Score);
                Assert.True(rope.activeSelf);
            }
            finally
            {
                Messenger.RemoveListener(RiskyRescueMessages.PlayerCreated, created);
                Messenger.RemoveListener(Messages.GameEnded, ended);
            }
        }

        [Fact]
        public void ColourBlobsLevelWonWithFewClicksUnlocksTheNextLevelAndSavesThreeStarsThenGoesBackToTheLevelSelection()
        {
            TestGame.Boot();
            var controllerObject = new GameObject("Controller");
            // As with the other games, the references are filled in before the controller object
            // is activated.
            controllerObject.SetActive(false);
            var controller = controllerObject.AddComponent<KleurKlontjes_Controller>();
            controller.levelSelection = NewChild(controllerObject, "LevelSelection");
            controller.success = NewChild(controllerObject, "Success");
            controller.menuButton = NewChild(controllerObject, "MenuButton");
            controller.commonPanel = NewCommonPanel(controllerObject, "KleurKlontjes").gameObject;
            // Index 1 is the level this button stands for. Clicking it brings up the scene
            // registered as KleurKlontjes_1_2D below.
            var button = NewChild(controller.levelSelection, "Level1").AddComponent<KleurKlontjes_LevelButton>();
            button.index = 1;
            button.levelLabel = NewChild(button.gameObject, "Label").AddComponent<Text>();
            button.Star1 = NewChild(button.gameObject, "Star1");
            button.Star2 = NewChild(button.gameObject, "Star2");
            button.Star3 = NewChild(button.gameObject, "Star3");
            button.Lock = NewChild(button.gameObject, "Lock");
            controllerObject.SetActive(true);

            // Level 1's scene: the level, its star limits, one blue blob to click away, one red blob
            // that drops into the goal.
            GameObject level = null;
            GameObject red = null;
            KleurKlontjes_Killer goal = null;
            // The callback runs only when that scene loads. Until the level button is clicked,
            // level, red and goal stay null, and the wait on goal detects the load.
            EngineStandIn.RegisterScene("KleurKlontjes_1_2D", s =>
            {
                level = new GameObject("Level");
                var info = new GameObject("LevelInfo").AddComponent<KleurKlontjes_LevelInfo>();
                // bestScore 1 and mediumScore 2 are the level's limits. The single click on Blue
                // stays within bestScore, which gives the three stars asserted below.
                info.bestScore = 1;
                info.mediumScore = 2;
                new GameObject("Blue").AddComponent<KleurKlontjes_2DCube>().colorCubeType = KleurKlontjes_2DCube.ColorCubeType.Blue;
                red = new GameObject("Red");
                // Red needs a 2D collider because the goal's OnTriggerEnter2D is handed red's
                // collider.
                red.AddComponent<BoxCollider2D>();
                red.AddComponent<KleurKlontjes_2DCube>().colorCubeType = KleurKlontjes_2DCube.ColorCubeType.Red;
                goal = new GameObject("Goal").AddComponent<KleurKlontjes_Killer>();
            });

            EngineStandIn.RunFrames(2);
            controller.commonPanel.GetComponent<CommonPanelController>().OnPlayClicked();
            EngineStandIn.RunFrames(2);
            // Play on the common panel leads to the level selection, not straight into a level.
            Assert.True(controller.levelSelection.activeSelf);
            button.OnClick();
            Assert.True(EngineStandIn.RunUntil(() => goal != null, 10));
            EngineStandIn.RunFrames(2);

            // One click removes the blue blob. The trigger message then does what the red blob's
            // fall into the goal would do.
            Assert.True(EngineStandIn.Click(GameObject.Find("Blue")));
            goal.SendMessage("OnTriggerEnter2D", red.GetComponent<Collider2D>());
            Assert.True(EngineStandIn.RunUntil(() => controller.levelEnded, 10));

            // Winning level 1 raises progress to 2, which unlocks level 2. Level 1's stars sit at
            // index 0 of the scores array, and the credits come to 2.
            Assert.Equal(2, PlayerPrefs.GetInt("KleurKlontjes_Progress"));
            Assert.Equal(3, PlayerPrefsX.GetIntArray("KleurKlontjes_Scores")[0]);
            Assert.Equal(2, controller.credits);
            Assert.True(controller.success.activeSelf);

            // The won level is already hidden when the player goes back to the menu.
            controller.Restart();

            // Restart leaves the level's root hidden, so the won level no longer shows behind the
            // selection.
            Assert.False(level.activeSelf);
            Assert.False(controller.success.activeSelf);
            Assert.True(controller.levelSelection.activeSelf);
        }

        [Fact]
        public void MatchThreeScoresAGroupOfThreeTouchingBallsOfOneColourAndEndsWhenThePileIsTooHigh()
        {
            TestGame.Boot();
            var container = new GameObject("Container");
            // The container stays inactive while the controller's references and the balls are
            // added, and it is switched on once the board is complete.
            container.SetActive(false);
            var game = container.AddComponent<MatchThreeController>();
            game.PushPlatform = new GameObject("PushPlatform");
            game.gate = new GameObject("Gate");
            game.castle = new GameObject("Castle");
            game.scorelabel = new GameObject("ScoreLabel").AddComponent<Text>();
            game.targetLabel = new GameObject("TargetLabel").AddComponent<Text>();
            game.commonPanelObj = NewCommonPanel(container, "MatchThree").gameObject;
            // This one particle object is shared by every ball and by the click detector's
            // scoreParticle.
            var particle = new GameObject("Particle");
            particle.AddComponent<MeshRenderer>();
            // Three red balls side by side at the bottom, a blue one touching the middle one.
            GameObject clicked = NewBall(container, "Red", new Vector3(0.3f, -3f, 0f), particle);
            NewBall(container, "Red", new Vector3(0f, -3f, 0f), particle);
            NewBall(container, "Red", new Vector3(0.6f, -3f, 0f), particle);
            NewBall(container, "Blue", new Vector3(0.3f, -2.7f, 0f), particle);
            container.SetActive(true);

            // The click detector lives on a camera object with an AudioSource beside it. Its clip
            // array gets three empty entries and its material a null shader.
            var camera = new GameObject("MainCamera");
            camera.AddComponent<Camera>();
            camera.AddComponent<AudioSource>();
            var clicks = camera.AddComponent<MatchThreeClickDetecting>();
            clicks.scoreParticle = particle;
            clicks.destroyAudio = new AudioClip[3];
            clicks.score30 = new Material((Shader)null);

            GameParams result = null;
            Callback<GameParams> ended = p => result = p;
            Messenger.AddListener(Messages.GameEnded, ended);
            try
            {
                EngineStandIn.RunFrames(2);
                game.commonPanelObj.GetComponent<CommonPanelController>().OnPlayClicked();
                EngineStandIn.RunFrames(2);

                // What a click on the middle red ball does once the ray has hit it.
                var group = new List<GameObject>();
                // ChackMe is called directly instead of through a raycast. It fills the passed
                // list with the clicked ball and the same-tagged balls joined to it.
                clicked.GetComponent<MatchThreeChack>().ChackMe(group);
                Assert.Equal(3, group.Count);
                Assert.All(group, ball => Assert.Equal("Red", ball.tag));
                // A group of three scores 30, the score the GameEnded result carries below.
                clicks.ScoresCalculation(group.Count);

                // A ball left resting above the line ends the game once the pieces have settled.
                NewBall(container, "Blue", new Vector3(0f, 0f, 0f), particle);
                Assert.True(EngineStandIn.RunUntil(() => result != null, 300));
                Assert.Equal(30, result.Score);
                Assert.True(result.ReportToAPI);
                Assert.False(container.activeSelf);
            }
            finally
            {
                Messenger.RemoveListener(Messages.GameEnded, ended);
            }
        }

        [Fact]
        public void KnockDownCansScoresEachCanThatFallsAndClearingTheLevelEndsIt()
        {
            TestGame.Boot();
            // This is the start scene's controller, which only shows the start screen. The level's
            // own controller comes from BB01.
            var menu = NewCansController(false);

            BlinkendeBlikjesController level = null;
            var cans = new List<Collider>();
            BBFloorTrigger floor = null;
            // BB01 is the scene Play loads. The callback builds a camera tagged MainCamera, a
            // level controller that is in game at once, two cans with colliders and meshes, and a
            // floor trigger wired to that level controller.
            EngineStandIn.RegisterScene("BB01", s =>
            {
                var camera = new GameObject("Camera");
                camera.tag = "MainCamera";
                camera.AddComponent<Camera>();
                level = NewCansController(true);
                foreach (string name in new[] { "Can1", "Can2" })
                {
                    var can = NewChild(level.gameObject, name);
                    cans.Add(can.AddComponent<BoxCollider>());
                    var bbCan = can.AddComponent<BBCan>();
                    bbCan.mesh = NewChild(can, "Mesh");
                    bbCan.mesh.AddComponent<MeshRenderer>();
                }
                floor = new GameObject("Floor").AddComponent<BBFloorTrigger>();
                floor.controller = level;
            });

            EngineStandIn.RunFrames(2);
            menu.commonUI.OnPlayClicked();
            // The level controller exists only after BB01 has loaded, which takes at most 10
            // frames here.
            Assert.True(EngineStandIn.RunUntil(() => level != null, 10));
            EngineStandIn.RunFrames(2);
            // The result is fetched once and kept. Its Score is checked after each trigger, which
            // shows that the same GameParams object is updated in place.
            GameParams result = level.commonUI.EndGameSceneParams;
            // A level starts with five balls.
            Assert.Equal("5", level.amountOfBalls.text);

            // Hold the mouse to aim and power, release to throw: the ball is spent at release.
            EngineStandIn.HoldKey(KeyCode.Mouse0);
            // The mouse is held for five frames and then released. The count drops from 5 to 4
            // only after the release.
            EngineStandIn.RunFrames(5);
            EngineStandIn.ReleaseKey(KeyCode.Mouse0);
            EngineStandIn.RunFrames(2);
            Assert.Equal("4", level.amountOfBalls.text);

            // What lands on the floor: a can scores, the ball itself does not.
            floor.SendMessage("OnTriggerEnter", cans[0]);
            // The ball's own collider reaching the floor adds nothing, so the score stays at 1 and
            // the state stays PLAYING.
            floor.SendMessage("OnTriggerEnter", level.ball.GetComponent<Collider>());
            Assert.Equal(1, result.Score);
            // state is read from the class itself, not from the level instance.
            Assert.Equal(BlinkendeBlikjesController.GameStates.PLAYING, BlinkendeBlikjesController.state);

            // With the second of two cans down, the level is clear: the score is 2, the state
            // moves to NEXT and the Next button appears.
            floor.SendMessage("OnTriggerEnter", cans[1]);
            Assert.Equal(2, result.Score);
            Assert.Equal("2", level.scoreLabel.text);
            Assert.Equal(BlinkendeBlikjesController.GameStates.NEXT, BlinkendeBlikjesController.state);
            Assert.True(level.commonUI.nextButton.activeSelf);
        }

        [Fact]
        public void SpaceRiddleLevelWonByHoldingTheMostFieldsUnlocksTheNextLevelForThatChild()
        {
            // Level 3's board: red, an empty field next to it, then blue. Red copies into the empty field and takes
            // the blue field next to it: the board is full.
            StrategyBallsDominationGame game = PlaySpaceRiddleLevelThree();

            // After the copy and the take, red holds all three fields and blue none, so the game
            // reports a winner. The child's progress moves from 3 to 4.
            Assert.True(game.winner);
            Assert.Equal(4, PlayerPrefs.GetInt("RuimteRaadsel_Progresslotte"));
            Assert.True(game.commonPanel.GetComponent<CommonPanelController>().congratzScreen.activeSelf);
        }

        [Fact]
        public void SpaceRiddleLevelEndsWhenTheEmptyFieldsLeftAreOutOfEveryBallsReach()
        {
            // The same board with one more empty field, far from them all: it stays empty and no ball can reach it.
            StrategyBallsDominationGame game = PlaySpaceRiddleLevelThree(new Vector3(10f, 0f, 0f));

            // The field at x = 10 is far from every ball and stays empty. The game still ends as
            // won, with the same progress as on the full board.
            Assert.True(game.winner);
            Assert.Equal(4, PlayerPrefs.GetInt("RuimteRaadsel_Progresslotte"));
        }

        /// <summary>
        /// lotte, who has won two levels, plays level 3 on a board of red at 0, an empty field at 1, blue at 2 and more
        /// empty fields at the given places: red copies into the field at 1, which takes blue; returns the game once it is over.
        /// </summary>
        static StrategyBallsDominationGame PlaySpaceRiddleLevelThree(params Vector3[] furtherEmptyFields)
        {
            // Progress 3 under this child's key unlocks levels 1 to 3 and keeps level 4 locked, as
            // the button checks below confirm.
            PlayerPrefs.SetInt("RuimteRaadsel_Progresslotte", 3);
            // The StandInServer lives only for this play. The login is needed because the progress
            // key ends with the logged-in child's name.
            using (new StandInServer(StandInServer.DefaultSeed()))
            {
                TestGame.Boot();
                StandInServer.Login(1, "appel");

                StrategyBallsDominationGame game = null;
                var fields = new List<StrategyballsDominationField>();
                // SB_Level3 is built only when the third level button loads it. game and fields
                // are filled then, which the wait on game detects.
                EngineStandIn.RegisterScene("SB_Level3", s =>
                {
                    game = NewSpaceRiddleGame();
                    fields.Add(NewSpaceRiddleField(game, StrategyballsDominationField.PlayerType.Red, Vector3.zero));
                    fields.Add(NewSpaceRiddleField(game, StrategyballsDominationField.PlayerType.empty, new Vector3(1f, 0f, 0f)));
                    fields.Add(NewSpaceRiddleField(game, StrategyballsDominationField.PlayerType.Blue, new Vector3(2f, 0f, 0f)));
                    fields.AddRange(furtherEmptyFields.Select(place => NewSpaceRiddleField(game, StrategyballsDominationField.PlayerType.empty, place)));
                });

                // The level selection unlocks the levels won so far; the third one is played.
                var selection = NewSpaceRiddleSelection(4);
                EngineStandIn.RunFrames(2);
                // Button index 2 is level 3, which is open. Index 3 is level 4, which is locked.
                Assert.True(selection.levelButtons[2].regular.activeSelf);
                Assert.False(selection.levelButtons[3].regular.activeSelf);
                selection.levelButtons[2].OnClick();
                Assert.True(EngineStandIn.RunUntil(() => game != null, 10));
                EngineStandIn.RunFrames(2);

                // The first click selects red at x = 0 and the second picks the empty field at x =
                // 1 beside it. The game is waited on for up to 100 frames, then given two more
                // before it is returned.
                Assert.True(EngineStandIn.Click(fields[0].gameObject));
                Assert.True(EngineStandIn.Click(fields[1].gameObject));
                Assert.True(EngineStandIn.RunUntil(() => game.IsGameOver, 100));
                EngineStandIn.RunFrames(2);
                return game;
            }
        }

        static StrategyBallsDominationGame NewSpaceRiddleGame()
        {
            // The level's scene holds objects named music and CPU, the latter with its CPU
            // manager, so they are made next to the game object.
            new GameObject("music");
            new GameObject("CPU").AddComponent<StrategyBallsCPUManager>();
            var gameObject = new GameObject("game");
            gameObject.SetActive(false);
            gameObject.AddComponent<AudioSource>();
            var game = gameObject.AddComponent<StrategyBallsDominationGame>();
            game.playersInGame = new bool[5];
            game.cpuPlayer = new bool[5];
            game.drawScore = new bool[5];
            // The move-hint object pm, tagged SP, is made inside the asset-creation scope rather
            // than as an ordinary scene object.
            using (EngineStandIn.BeginAssetCreation())
            {
                game.pm = new GameObject("MoveHint");
                game.pm.tag = "SP";
            }
            var ui = new GameObject("UI");
            ui.SetActive(false);
            game.ui = ui.AddComponent<StrategyBallsUI>();
            game.ui.scores = new Text[4];
            game.ui.selected = new Image[4];
            // Each of the four sides gets a score label inside its own ScorePanel parent, plus a
            // selection image.
            for (int i = 0; i < 4; i++)
            {
                game.ui.scores[i] = NewChild(NewChild(ui, "ScorePanel" + i), "Score").AddComponent<Text>();
                game.ui.selected[i] = NewChild(ui, "Selected" + i).AddComponent<Image>();
            }
            ui.SetActive(true);
            game.commonPanel = NewCommonPanel(gameObject, "RuimteRaadsel").gameObject;
            gameObject.SetActive(true);
            return game;
        }

        static StrategyballsDominationField NewSpaceRiddleField(StrategyBallsDominationGame game, StrategyballsDominationField.PlayerType kind, Vector3 position)
        {
            GameObject ballPrefab;
            // Each field gets its own ball prefab, made inside BeginAssetCreation and handed over
            // as ballPrefab.
            using (EngineStandIn.BeginAssetCreation())
            {
                ballPrefab = new GameObject("Ball");
                ballPrefab.AddComponent<MeshRenderer>();
                ballPrefab.AddComponent<StrategyBallsBall>().bally = new AnimationCurve();
            }
            // The name carries the x position, so the fields are Field0, Field1, Field2 and, in
            // the second test, Field10.
            var fieldObject = new GameObject("Field" + position.x);
            fieldObject.transform.position = position;
            fieldObject.AddComponent<MeshRenderer>();
            var field = fieldObject.AddComponent<StrategyballsDominationField>();
            field.player = kind;
            field.ballPrefab = ballPrefab;
            // The seven materials of each array are left null. Seven tags match the seven names
            // below.
            field.fieldMaterial = new Material[7];
            field.ballMaterial = new Material[7];
            field.tags = new[] { "empty", "Red", "Blue", "Yellow", "Green", "Orange", "Black" };
            // The tag is the entry of tags at the kind's enum value, so the order of the seven
            // names decides each field's tag.
            fieldObject.tag = field.tags[(int)kind];
            return field;
        }

        static RuimteRaadsel_LevelSelection NewSpaceRiddleSelection(int levels)
        {
            var selectionObject = new GameObject("LevelSelection");
            selectionObject.SetActive(false);
            var selection = selectionObject.AddComponent<RuimteRaadsel_LevelSelection>();
            selection.levelSelectionPanel = NewChild(selectionObject, "Panel");
            // One button per level, each with a Regular child and a Lock child. Whether Regular is
            // active shows whether the level is open.
            selection.levelButtons = new RuimteRaadsel_LevelButton[levels];
            for (int i = 0; i < levels; i++)
            {
                var button = NewChild(selection.levelSelectionPanel, "Level" + (i + 1)).AddComponent<RuimteRaadsel_LevelButton>();
                button.regular = NewChild(button.gameObject, "Regular");
                button.lockButton = NewChild(button.gameObject, "Lock");
                selection.levelButtons[i] = button;
            }
            selectionObject.SetActive(true);
            return selection;
        }

        [Fact]
        public void LeakingPipeIsWonWhenThePlacedPipeCarriesTheWaterFromTheStartToTheEnd()
        {
            // A board of one row: the start, one free slot, the end; the queue holds straight pipes.
            var (game, _) = NewLeakingPipeGame(3);

            GameParams result = null;
            Callback<GameParams> ended = p => result = p;
            Messenger.AddListener(Messages.GameEnded, ended);
            try
            {
                EngineStandIn.RunFrames(2);
                game.commonUI.OnPlayClicked();
                EngineStandIn.RunFrames(2);

                // With width 3 the row runs start, free slot, end, and the free slot is the one at
                // X 1.
                PieceSlot free = Array.Find(UnityEngine.Object.FindObjectsOfType<PieceSlot>(), s => s.X == 1);
                Assert.True(free.IsEmpty);
                // Clicking the empty slot places the queue's next piece there. Every piece in the
                // library is a straight left-to-right pipe.
                Assert.True(EngineStandIn.Click(free.gameObject));
                Assert.False(free.IsEmpty);

                // Water can now run from the start through the placed pipe to the end. GameEnded
                // arrives with HasWon set, and the placed slot holds fluid.
                Assert.True(EngineStandIn.RunUntil(() => result != null, 300));
                Assert.True(result.HasWon);
                Assert.True(free.HasFluid);
            }
            finally
            {
                Messenger.RemoveListener(Messages.GameEnded, ended);
            }
        }

        [Fact]
        public void LeakingPipeFailedEveryRoundOffersTwoRetriesThenFloods()
        {
            // A board of one row: the start, two free slots, the end.
            var (game, grid) = NewLeakingPipeGame(4);

            // The two counters record which outcome each round ends in.
            int failed = 0;
            int flooded = 0;
            Callback onFailed = () => failed++;
            Callback onFlooded = () => flooded++;
            Messenger.AddListener(LekkendeLeidingMessages.LevelFailed, onFailed);
            Messenger.AddListener(LekkendeLeidingMessages.GameOver, onFlooded);
            try
            {
                EngineStandIn.RunFrames(2);
                game.commonUI.OnPlayClicked();
                EngineStandIn.RunFrames(2);

                // Each round the pipe is placed beside the end, so the water leaves the start into the empty slot.
                for (int round = 1; flooded == 0 && round <= 5; round++)
                {
                    PieceSlot nearEnd = null;
                    // Before each click, the slot at X 2 must be empty and the grid must not be
                    // destroying a piece. The clean-up after a retry may still be running.
                    Assert.True(EngineStandIn.RunUntil(() => (nearEnd = Array.Find(UnityEngine.Object.FindObjectsOfType<PieceSlot>(), s => s.X == 2 && s.IsEmpty && !grid.destroyingPiece)) != null, 300));
                    Assert.True(EngineStandIn.Click(nearEnd.gameObject));
                    // Each round ends in exactly one outcome: the sum is 1 after round 1, 2 after
                    // round 2, and 3 after round 3, the flood.
                    Assert.True(EngineStandIn.RunUntil(() => failed + flooded == round, 600));
                    if (flooded == 0)
                    {
                        // Again is shown after each failure. Once the flood has come, the loop
                        // stops and Again is not pressed.
                        Assert.True(game.commonUI.againButton.activeSelf);
                        game.commonUI.OnAgainClicked();
                    }
                }

                // Two failures and then the flood in round 3. The cap of five rounds stops the
                // loop if the flood never comes.
                Assert.Equal(2, failed);
                Assert.Equal(1, flooded);
            }
            finally
            {
                Messenger.RemoveListener(LekkendeLeidingMessages.LevelFailed, onFailed);
                Messenger.RemoveListener(LekkendeLeidingMessages.GameOver, onFlooded);
            }
        }

        /// <summary>
        /// The leaking-pipe game as its scene holds it, on a board of one row of the given width whose
        /// queue holds straight pipes.
        /// </summary>
        static (LekkendeLeidingController, GridController) NewLeakingPipeGame(int width)
        {
            TestGame.Boot();
            var scene = new GameObject("LekkendeLeiding");
            scene.SetActive(false);
            var game = scene.AddComponent<LekkendeLeidingController>();
            game.defaultParams = ScriptableObject.CreateInstance<LekkendeLeidingParams>();
            // The mode is set on the parameters directly rather than left to the asset's default.
            game.defaultParams.GameMode = LekkendeLeidingMode.LekkendeLeiding;
            game.commonUI = NewCommonPanel(scene, "LekkendeLeiding");
            var grid = new GameObject("Grid").AddComponent<GridController>();
            grid.gridWidth = width;
            grid.gridHeight = 1;
            // A queue of two pieces is drawn only from pieceLibrary, which holds one straight
            // pipe, so every placed piece is straight.
            grid.queueLength = 2;
            grid.gridBottomLeft = new GameObject("GridBottomLeft").transform;
            grid.queuebottomLeft = new GameObject("QueueBottomLeft").transform;
            using (EngineStandIn.BeginAssetCreation())
            {
                // The slot, start, end and library pieces are made inside the asset-creation
                // scope. Start and end are the same straight pipe, marked by isStartNode and
                // isEndNode.
                grid.PieceSlot = new GameObject("PieceSlot").AddComponent<PieceSlot>();
                grid.startPiece = NewPipe("Start");
                grid.startPiece.isStartNode = true;
                grid.endPiece = NewPipe("End");
                grid.endPiece.isEndNode = true;
                grid.pieceLibrary = new[] { NewPipe("Straight") };
            }
            scene.SetActive(true);
            return (game, grid);
        }

        /// <summary>
        /// A straight pipe prefab, left to right, with its water mesh.
        /// </summary>
        static PipePiece NewPipe(string name)
        {
            var pipe = new GameObject(name);
            var water = NewChild(pipe, "Water");
            // The water child needs a mesh and a material; the mesh holds two UVs, (0,0) and
            // (1,1).
            water.AddComponent<MeshFilter>().mesh = new Mesh { uv = new[] { Vector2.zero, Vector2.one } };
            water.AddComponent<MeshRenderer>().material = new Material((Shader)null);
            pipe.AddComponent<ColorMaterialPathPreview>();
            var piece = pipe.AddComponent<PipePiece>();
            // The single traversal joins Left to Right and names the water child. On a one-row
            // board, water can only pass along the row.
            piece.traversals = new[] { new TraversalInfo { a = ConnectionLeiding.Left, b = ConnectionLeiding.Right, water = water } };
            return piece;
        }

        /// <summary>
        /// The cans game's controller as its scenes hold it: the start scene's (only the start screen)
        /// or a level's (in game at once, with the ball, aim and score labels).
        /// </summary>
        static BlinkendeBlikjesController NewCansController(bool isLevel)
        {
            var scene = new GameObject(isLevel ? "Level" : "BlinkendeBlikjes");
            scene.SetActive(false);
            scene.AddComponent<AudioSource>();
            var game = scene.AddComponent<BlinkendeBlikjesController>();
            game.audioFx = new GameObject("Fx").AddComponent<AudioSource>();
            game.commonUI = NewCommonPanel(scene, "BlinkendeBlikjes");
            // A level's panel starts in game, while the start scene's panel waits for Play.
            game.commonUI.inGameByDefault = isLevel;
            if (isLevel)
            {
                game.startPos = new GameObject("StartPos");
                game.aimPos = new GameObject("AimPos");
                // The aim point sits at (0, 1, 5), ahead of the start position at the origin.
                game.aimPos.transform.position = new Vector3(0f, 1f, 5f);
                game.arrow = new GameObject("Arrow");
                game.ball = new GameObject("Ball");
                game.ball.AddComponent<Rigidbody>();
                game.ball.AddComponent<CapsuleCollider>();
                game.scoreLabel = new GameObject("ScoreLabel").AddComponent<Text>();
                game.amountOfBalls = new GameObject("AmountOfBalls").AddComponent<Text>();
            }
            scene.SetActive(true);
            return game;
        }

        static GameObject NewBall(GameObject container, string colour, Vector3 position, GameObject particle)
        {
            // The ball is parented first and then placed by localPosition.
            var ball = NewChild(container, colour);
            ball.tag = colour;
            ball.transform.localPosition = position;
            // The Rigidbody's position is copied from the resulting world position, so the body
            // starts where the transform is.
            ball.AddComponent<Rigidbody>().position = ball.transform.position;
            ball.AddComponent<MatchThreeChack>().particle = particle;
            ball.AddComponent<MatchThree_Zlock>();
            return ball;
        }

        /// <summary>
        /// The common mini-game panel (start, help, pause and end screens) as the game scenes hold it,
        /// with its help already seen so Play starts the game at once.
        /// </summary>
        static CommonPanelController NewCommonPanel(GameObject game, string gameName)
        {
            var root = new GameObject("CommonUI");
            // The panel root is also filled in while inactive, so the controller finds all twelve
            // references when it starts.
            root.SetActive(false);
            var panel = root.AddComponent<CommonPanelController>();
            panel.audioToggleButton = NewChild(root, "AudioToggle");
            panel.audioOnImage = NewChild(root, "AudioOn");
            panel.audioOffImage = NewChild(root, "AudioOff");
            panel.exitButton = NewChild(root, "Exit");
            panel.helpButton = NewChild(root, "Help");
            panel.againButton = NewChild(root, "Again");
            panel.nextButton = NewChild(root, "Next");
            panel.gameOverScreen = NewChild(root, "GameOverScreen");
            panel.congratzScreen = NewChild(root, "CongratzScreen");
            panel.startScreen = NewChild(root, "StartScreen");
            panel.helpScreen = NewChild(root, "HelpScreen");
            panel.exitScreen = NewChild(root, "ExitScreen");
            // game is the object the panel works on, and gameName keys its PlayerPrefs, for
            // example SeenHelp_MatchThree.
            panel.game = game;
            panel.gameName = gameName;
            // The flag is written before the root is activated, so it is already set when the
            // panel starts.
            PlayerPrefs.SetInt("SeenHelp_" + gameName, 1);
            root.SetActive(true);
            return panel;
        }

        static GameObject NewChild(GameObject parent, string name)
        {
            var child = new GameObject(name);
            // With worldPositionStays false, the child keeps its fresh identity transform relative
            // to the parent instead of staying at the world origin.
            child.transform.SetParent(parent.transform, false);
            return child;
        }

        // A serialized field that the game's scene asset holds.
        static void SetField(object target, string name, object value)
        {
            // GetField returns null for a misspelled name or a private field declared only on a
            // base class. SetValue then throws, and the test fails at once.
            target.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(target, value);
        }
    }
}
