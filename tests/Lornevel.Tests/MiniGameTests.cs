/*
 * Runs the mini-games from the lobby to their end: garbage sorting, the graveyard, mastermind, the
 * drawing game, and the first time thief tutorial. Each test registers a builder that assembles
 * the game's scene from named parts, serves the story, lobby and game bundles with ServeGame, and
 * boots through BootInTheLobby, StartFromLobby or LoadGameFromLobby. Play then goes by calling UI
 * handlers, sending trigger messages, and advancing frames with TestGame.RunUntil. Listeners on
 * Messages.GameEnded capture the parameters that a game hands back, and the tests compare them
 * with the instance passed to StartGame. Part creates every named child that the builders wire
 * into public fields.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Lornevel.Tests
{
    public class MiniGameTests
    {
        /// <summary>
        /// The path prefix of every served bundle name.
        /// </summary>
        const string Bundles = TestGame.Bundles;

        /// <summary>
        /// xUnit creates a new instance for each test, so the environment is prepared before every
        /// test.
        /// </summary>
        public MiniGameTests()
        {
            TestEnvironment.Prepare();
        }

        [Fact]
        public void TheGarbageSortGameRunsFromItsStartToItsLivesRunningOutAndEndsWithItsParameters()
        {
            // Registered before anything loads, so loading "GarbageSort" builds the scene from
            // BuildGarbageSort.
            EngineStandIn.RegisterScene("GarbageSort", scene => BuildGarbageSort());
            using (ServeGame("GarbageSort"))
            {
                var parameters = ScriptableObject.CreateInstance<SnotSorterParams>();
                parameters.AmountPerBowl = 2;
                CommonPanelController commonUI = LoadGameFromLobby("GarbageSort", parameters);
                GameParams ended = null;
                // The listener stores whatever parameters the game reports when it ends.
                Messenger.AddListener<GameParams>(Messages.GameEnded, result => ended = result);

                Play(commonUI);
                // Looked up only after Play, once the loaded scene holds the controller.
                var sorter = Object.FindObjectOfType<GarbageSortGameController>();
                Assert.Equal(GameState.Playing, sorter.GameState);

                // Two loose colliders handed to the garbage's OnTriggerEnter2D. SendMessage calls
                // the method by name on every component of the object, so contacts arrive without
                // any physics.
                Collider2D next = new GameObject("NewBoogerTrigger").AddComponent<BoxCollider2D>();
                Collider2D gone = new GameObject("BoogerGoneTrigger").AddComponent<BoxCollider2D>();
                // Three misses, one for each of the three hearts the builder creates.
                for (int missed = 0; missed < 3; missed++)
                {
                    // The dropped object falls past the trigger that brings the next one, and off the field.
                    Assert.True(TestGame.RunUntil(() => PlayArmAnimations(sorter) && Dropped() != null, 5));
                    GarbageBehaviour garbage = Dropped();
                    garbage.SendMessage("OnTriggerEnter2D", next);
                    garbage.SendMessage("OnTriggerEnter2D", gone);
                    // One frame lets the game react to the two contacts before the next drop.
                    EngineStandIn.RunFrame();
                }

                Assert.All(sorter.heartIcons, heart => Assert.False(heart.enabled));
                Assert.True(commonUI.gameOverScreen.activeSelf);
                Assert.True(TestGame.RunUntil(() => ended != null, 5));
                // The game hands back the same parameters object it was started with.
                Assert.Same(parameters, ended);
                Assert.False(ended.HasWon);
                // Every object missed, so the score is 0.
                Assert.Equal(0, ended.Score);
                // After the end the game loads the lobby again, which StartGame was given as the
                // scene to return to.
                Assert.True(TestGame.RunUntil(() => !GameController.Instance.IsLoadingAScene && GameController.Instance.CurrentScene == "Lobby", 10));
            }
        }

        [Fact]
        public void TheGraveyardGameStartsOnItsFirstCatchAndEndsLostWhenWrongCatchesTakeItsLives()
        {
            EngineStandIn.RegisterScene("GraveYard", scene => BuildGraveYard());
            using (ServeGame("GraveYard"))
            {
                var parameters = ScriptableObject.CreateInstance<GameParams>();
                // No common UI start screen exists in this scene, so the test only waits for the
                // scene itself.
                StartFromLobby("GraveYard", parameters);
                GameParams ended = null;
                Messenger.AddListener<GameParams>(Messages.GameEnded, result => ended = result);
                var graveyard = Object.FindObjectOfType<GraveYardGameController>();
                Collider2D bowl = graveyard.bowl.GetComponent<Collider2D>();
                Assert.Equal(GameState.Intro, graveyard.GameState);

                // The intro's ghost of the bowl's own kind is caught: the game starts.
                EngineStandIn.RunFrame();
                // The intro ghost holds a pink ghost, and the bowl expects pink, so this is the
                // right catch that starts play.
                GameObject.Find("IntroGhost").SendMessage("OnTriggerEnter2D", bowl);
                Assert.Equal(GameState.Playing, graveyard.GameState);

                // Ghosts of the other kind, caught one after another.
                var caught = new HashSet<FallingObjectBehaviour>();
                for (int wrong = 0; wrong < 3; wrong++)
                {
                    FallingObjectBehaviour ghost = null;
                    // A candidate must have a Painter, must not be the intro ghost, and must not
                    // have been caught before.
                    Assert.True(TestGame.RunUntil(() => (ghost = System.Array.Find(Object.FindObjectsOfType<FallingObjectBehaviour>(), g => g.Painter != null && g.name != "IntroGhost" && !caught.Contains(g))) != null, 5));
                    caught.Add(ghost);
                    // Checked before every catch, so the game must not end before the third wrong
                    // one.
                    Assert.Null(ended);
                    ghost.SendMessage("OnTriggerEnter2D", bowl);
                }

                // The third wrong catch ends the game at once, without any frame advanced.
                Assert.Equal(GameState.Ended, graveyard.GameState);
                Assert.Same(parameters, ended);
                Assert.False(ended.HasWon);
                Assert.True(TestGame.RunUntil(() => !GameController.Instance.IsLoadingAScene && GameController.Instance.CurrentScene == "Lobby", 10));
            }
        }

        [Fact]
        public void MasterMindIsWonByTheGuessThatHasEveryColourInItsPlace()
        {
            EngineStandIn.RegisterScene("MasterMind", scene => BuildMasterMind());
            using (ServeGame("MasterMind"))
            {
                var parameters = ScriptableObject.CreateInstance<MasterMindParams>();
                CommonPanelController commonUI = LoadGameFromLobby("MasterMind", parameters);
                GameParams ended = null;
                Messenger.AddListener<GameParams>(Messages.GameEnded, result => ended = result);
                List<MasterMindColor> code = null;
                // Keeps a copy of the code as it was broadcast when created.
                Messenger.AddListener<List<MasterMindColor>>(MasterMindMessages.AICodeCreated, created => code = new List<MasterMindColor>(created));

                Play(commonUI);
                // The code is created during Play, and it has four colours.
                Assert.Equal(4, code.Count);
                MasterMindBoard board = Object.FindObjectOfType<MasterMindBoard>();

                // First guess: every colour one place on, so none is in its place (the code has no doubles).
                Guess(board.rows[0], new[] { code[1], code[2], code[3], code[0] });
                // The second row's first slot only becomes active once the first guess has been
                // judged.
                Assert.True(TestGame.RunUntil(() => board.rows[1].slots[0].IsSlotActive, 5));
                Assert.Null(ended);
                Assert.False(MasterMindController.Instance.HasWon);
                Guess(board.rows[1], code.ToArray());
                // The winning row is finished once its first slot is no longer active.
                Assert.True(TestGame.RunUntil(() => MasterMindController.Instance.HasWon && !board.rows[1].slots[0].IsSlotActive, 5));
                // The mascot's end animation reports back as it ends.
                Object.FindObjectOfType<MasterMindPolpo>().SendMessage("AnimationCompleted");

                Assert.True(commonUI.congratzScreen.activeSelf);
                Assert.True(TestGame.RunUntil(() => ended != null, 5));
                Assert.Same(parameters, ended);
                Assert.True(ended.HasWon);
            }
        }

        [Fact]
        public void TestDrawingOpensTheSearchMessageDrawingOnItsOutline()
        {
            EngineStandIn.RegisterScene(GlobalNames.GameDrawName, scene => BuildDrawGame());
            using (ServeGame(GlobalNames.GameDrawName))
            {
                BootInTheLobby();
                var failed = new List<string>();
                // Collects every error logged during the command. The handler is removed in
                // finally, so it never outlives the test.
                Application.LogCallback log = (message, trace, type) => { if (type == LogType.Error) failed.Add(message); };
                Application.logMessageReceived += log;
                try
                {
                    // The console command result gives the frames to run.
                    EngineStandIn.RunFrames(Lornevel.Start.Commands.Run("TestDrawing"));

                    DrawGame drawing = null;
                    // Waits for the drawing game with its outline fully loaded, so the drawing
                    // panel is expected open.
                    Assert.True(TestGame.RunUntil(() => (drawing = Object.FindObjectOfType<DrawGame>()) != null && drawing.drawTexture.IsLoaded, 10));
                    Assert.True(drawing.drawPanel.activeSelf);
                    Assert.Empty(failed);
                }
                finally
                {
                    Application.logMessageReceived -= log;
                    // The console stays open across tests otherwise: closed with its key.
                    EngineStandIn.PressKey(KeyCode.Y);
                    EngineStandIn.RunFrames(2);
                }
            }
        }

        [Fact]
        public void ADrawingLeftWhileItsOutlineStillLoadsStaysClosed()
        {
            EngineStandIn.RegisterScene(GlobalNames.GameDrawName, scene => BuildDrawGame());
            using (ServeGame(GlobalNames.GameDrawName))
            {
                BootInTheLobby();
                try
                {
                    EngineStandIn.RunFrames(Lornevel.Start.Commands.Run("TestDrawing"));

                    DrawGame drawing = null;
                    // Waits until the category panel closes, which means a drawing was picked
                    // while its outline is not yet loaded, and then leaves.
                    Assert.True(TestGame.RunUntil(() => (drawing = Object.FindObjectOfType<DrawGame>()) != null && !drawing.categoryPanel.activeSelf, 10));
                    Assert.False(drawing.drawTexture.IsLoaded);
                    drawing.OnDrawingExitClicked();

                    // 3 s: longer than the outline's load and the open's closing wait.
                    Assert.False(TestGame.RunUntil(() => drawing.drawPanel.activeSelf || drawing.drawTexture.IsLoaded, 3));
                }
                finally
                {
                    // The console stays open across tests otherwise: closed with its key.
                    EngineStandIn.PressKey(KeyCode.Y);
                    EngineStandIn.RunFrames(2);
                }
            }
        }

        [Fact]
        public void TheTimeThiefBattlesFirstLevelTutorialShowsItsGoalAndThenItsStoneHintWhenTheBattleStarts()
        {
            // The level's tutorial with its message field, as the battle scene holds it.
            var gameObject = new GameObject("Tutorial");
            // Kept inactive while wired, so the tutorial's startup code runs only after its text
            // field is set.
            gameObject.SetActive(false);
            gameObject.AddComponent<AudioSource>();
            var tutorial = gameObject.AddComponent<TT_LevelOneTutorial>();
            Text field = Part(gameObject, "TextField").AddComponent<Text>();
            // The field is private on the base class TT_Tutorial, so it is set by reflection. A
            // rename makes GetField return null and this line throw.
            typeof(TT_Tutorial).GetField("_textField", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(tutorial, field);
            gameObject.SetActive(true);
            // One frame lets the activated tutorial start before the battle begins.
            EngineStandIn.RunFrame();

            // TT_Controller's start of the battle.
            Messenger.Broadcast(TT_Messages.TimeThiefBattleStartGame);

            Assert.True(TT_Tutorial.IsShowing);
            // The goal text shows immediately on the battle start message.
            Assert.Equal(Lornevel.Loca.TextLocalization.Get("timethiefbattle_goal_1"), field.text);
            // The stone hint key is spelled as the text table holds it.
            Assert.True(TestGame.RunUntil(() => field.text == Lornevel.Loca.TextLocalization.Get("timethiebattle_stone_pickup_instruction"), 10));
            // The tutorial ends on its own within 10 seconds.
            Assert.True(TestGame.RunUntil(() => !TT_Tutorial.IsShowing, 10));
        }

        /// <summary>
        /// The drawing game's scene: the category, work and drawing panels, a colour and a fill button, one line
        /// size, and the drawing's surface.
        /// </summary>
        static void BuildDrawGame()
        {
            var gameObject = new GameObject("DrawGame");
            gameObject.SetActive(false);
            var draw = gameObject.AddComponent<DrawGame>();
            foreach (string part in new[] { "images", "imageButton", "categoryMenu", "categoryButton", "categoryPanel", "palletPanel", "palletGrid",
                "workPanel", "workGrid", "workScrollButtons", "drawPanel", "exitButton", "backButton", "BusyPanel" })
            {
                typeof(DrawGame).GetField(part).SetValue(draw, Part(gameObject, part));
            }
            draw.paintButton = Part(gameObject, "PaintButton");
            draw.paintButton.AddComponent<ColorButton>().image = draw.paintButton.AddComponent<Image>();
            draw.fillButton = Part(gameObject, "FillButton");
            draw.fillButton.AddComponent<ColorButton>().image = draw.fillButton.AddComponent<Image>();
            GameObject size = Part(gameObject, "Size");
            size.AddComponent<Image>();
            draw.sizeOutlines = new[] { size.AddComponent<Outline>() };
            draw.drawTexture = Part(gameObject, "Drawing").AddComponent<DrawTexture>();
            draw.drawTexture.rTexture = new RenderTexture(1024, 1024, 0);
            draw.drawTexture.BrushMaterial = new Material(Shader.Find("Standard"));
            draw.drawTexture.BucketMaterial = new Material(Shader.Find("Standard"));
            gameObject.SetActive(true);
        }

        /// <summary>
        /// The stand-in server with lotte's story, an empty scene "Lobby" and the game's scene.
        /// </summary>
        static StandInServer ServeGame(string scene)
        {
            // The game's bundle is named by the lowercased scene, and its manifest lists the scene
            // as given: "GarbageSort" becomes garbagesort.unity3d, listing "GarbageSort".
            return new StandInServer(StandInServer.DefaultSeed(), TestGame.StoryBundle,
                (Bundles + "lobby.unity3d", "{\"scenes\":[\"Lobby\"]}"),
                (Bundles + scene.ToLower() + ".unity3d", "{\"scenes\":[\"" + scene + "\"]}"));
        }

        /// <summary>
        /// Boots, logs lotte in, goes to the Lobby and starts the game from there as the story does
        /// (GameController.StartGame with the game's parameters); returns once the game shows its start screen.
        /// </summary>
        static CommonPanelController LoadGameFromLobby(string scene, GameParams parameters)
        {
            // The controller is found after the game scene has loaded, and the start screen must
            // show within 5 seconds.
            StartFromLobby(scene, parameters);
            var commonUI = Object.FindObjectOfType<CommonPanelController>();
            Assert.True(TestGame.RunUntil(() => commonUI.startScreen.activeSelf, 5));
            return commonUI;
        }

        static void StartFromLobby(string scene, GameParams parameters)
        {
            GameController game = BootInTheLobby();
            // "Start" is the spawn, and "Lobby" is where the game returns after it ends, as the
            // end checks show.
            game.StartGame(scene, "Start", "Lobby", true, parameters);
            Assert.True(TestGame.RunUntil(() => !game.IsLoadingAScene && game.CurrentScene == scene, 10));
        }

        /// <summary>
        /// Boots, logs lotte in and goes to the Lobby.
        /// </summary>
        static GameController BootInTheLobby()
        {
            // Waits up to 10 seconds until the lobby has loaded and is the current scene.
            GameController game = TestGame.Boot();
            StandInServer.Login(1, "appel");
            game.LoadScene("Lobby", "Start");
            Assert.True(TestGame.RunUntil(() => !game.IsLoadingAScene && game.CurrentScene == "Lobby", 10));
            return game;
        }

        /// <summary>
        /// The player presses play; the first time the help shows, and closing it starts the game.
        /// </summary>
        static void Play(CommonPanelController commonUI)
        {
            // The help must show synchronously on the first press of play, and closing it starts
            // the game.
            commonUI.OnPlayClicked();
            Assert.True(commonUI.helpScreen.activeSelf);
            commonUI.OnHelpCloseClicked();
        }

        /// <summary>
        /// The player picks each colour and clicks its slot in the active row, then the validate button.
        /// </summary>
        static void Guess(MasterMindRow row, MasterMindColor[] colours)
        {
            // The options are found once. Each colour must match one option, as BuildMasterMind
            // gives one option per enum value, or Array.Find returns null and Select throws. The
            // slot click passes null event data. The lambda reads i while RunUntil runs, before
            // the loop moves on, so it checks the current slot.
            MasterMindColorOption[] options = Object.FindObjectsOfType<MasterMindColorOption>();
            for (int i = 0; i < colours.Length; i++)
            {
                System.Array.Find(options, option => option.color == colours[i]).Select();
                row.slots[i].OnPointerClick(null);
                Assert.True(TestGame.RunUntil(() => row.slots[i].IsFilled, 5));
            }
            Assert.True(TestGame.RunUntil(() => MasterMindController.Instance.validateButton.activeSelf, 5));
            MasterMindController.Instance.ValidateCode();
        }

        /// <summary>
        /// Plays the engine's part of the arms' animations: their grab and drop events.
        /// </summary>
        static bool PlayArmAnimations(GarbageSortGameController sorter)
        {
            // Triggers are read with GetBool and reset before the handler is called, so each grab
            // or drop is handled once per trigger. The method returns true, so it can sit inside a
            // RunUntil condition.
            foreach (GarbageGameArm arm in sorter.arms)
            {
                if (arm.animator.GetBool("Grab"))
                {
                    arm.animator.ResetTrigger("Grab");
                    arm.OnGrab();
                }
                if (arm.animator.GetBool("Drop"))
                {
                    arm.animator.ResetTrigger("Drop");
                    arm.OnDrop();
                }
            }
            return true;
        }

        // A falling object that the arm has let go of.
        static GarbageBehaviour Dropped()
        {
            // Returns the first garbage whose Rigidbody2D is not kinematic, or null when there is
            // none.
            foreach (GarbageBehaviour garbage in Object.FindObjectsOfType<GarbageBehaviour>())
            {
                if (!garbage.rigidbody2d.isKinematic)
                {
                    return garbage;
                }
            }
            return null;
        }

        /// <summary>
        /// The garbage sorting game's scene: the common game UI, two arms, two bowls, three hearts.
        /// </summary>
        static void BuildGarbageSort()
        {
            // Two types, pink and green, and bowl i expects type i. There are three hearts for
            // three misses, and the lives end when they run out. The garbage prototype is created
            // inside BeginAssetCreation's scope, which the using block closes before the scene is
            // activated.
            var gameObject = new GameObject("Game");
            gameObject.SetActive(false);
            var sorter = gameObject.AddComponent<GarbageSortGameController>();
            sorter.commonUI = CommonUI(gameObject, "GarbageSort");
            sorter.garbageTypes = new List<GarbageTypeData> { new GarbageTypeData { boogerType = BoogerType.Pink }, new GarbageTypeData { boogerType = BoogerType.Green } };
            sorter.arms = new List<GarbageGameArm>();
            sorter.bowls = new List<BaseBowlBehaviour>();
            sorter.heartIcons = new RawImage[3];
            for (int i = 0; i < 3; i++)
            {
                sorter.heartIcons[i] = Part(gameObject, "Heart" + i).AddComponent<RawImage>();
            }
            for (int i = 0; i < 2; i++)
            {
                GarbageGameArm arm = Part(gameObject, "Arm" + i).AddComponent<GarbageGameArm>();
                arm.animator = arm.gameObject.AddComponent<Animator>();
                arm.grabAnchor = Part(arm.gameObject, "Anchor").transform;
                sorter.arms.Add(arm);

                GameObject bowlObject = Part(gameObject, "Bowl" + i);
                bowlObject.AddComponent<Animator>();
                BowlBehaviour bowl = bowlObject.AddComponent<BowlBehaviour>();
                bowl.expectedBooger = sorter.garbageTypes[i].boogerType;
                bowl.lit = Part(bowlObject, "Lit");
                bowl.lit.AddComponent<Animator>();
                bowl.lit.AddComponent<SpriteRenderer>();
                sorter.bowls.Add(bowl);
            }
            sorter.spawn = Part(gameObject, "Spawn").transform;
            sorter.nextBoogerTrigger = Part(gameObject, "NextTrigger");
            using (EngineStandIn.BeginAssetCreation())
            {
                var prototype = new GameObject("Garbage");
                var garbage = prototype.AddComponent<GarbageBehaviour>();
                garbage.spriteRenderer = prototype.AddComponent<SpriteRenderer>();
                garbage.rigidbody2d = prototype.AddComponent<Rigidbody2D>();
                sorter.boogerPrototype = garbage;
            }
            gameObject.SetActive(true);
        }

        /// <summary>
        /// The graveyard game's scene: one bowl for pink ghosts, green ghosts to spawn, the intro with a
        /// pink ghost to catch, the countdown; no hearts or common UI.
        /// </summary>
        static void BuildGraveYard()
        {
            // Only one bowl, for pink, exists, and the only type that spawns is green, so every
            // spawned ghost caught is wrong. The intro ghost holds the one pink ghost. The
            // crematorium container gets an empty flame array, and there is a single lane.
            var gameObject = new GameObject("Game");
            gameObject.SetActive(false);
            var graveyard = gameObject.AddComponent<GraveYardGameController>();
            graveyard.IntroContainer = Part(gameObject, "Intro").AddComponent<IntroContainer>();
            Part(graveyard.IntroContainer.gameObject, "IntroAnimation").AddComponent<Animator>();
            graveyard.GameEnd = Part(gameObject, "GameEnd").AddComponent<GameEnd>();
            GameObject bowlObject = Part(gameObject, "Bowl");
            bowlObject.AddComponent<Animator>();
            bowlObject.AddComponent<SpriteRenderer>();
            bowlObject.AddComponent<BoxCollider2D>();
            GameObject container = Part(bowlObject, "Container");
            container.AddComponent<Animator>();
            container.AddComponent<GraveYardCrematioContainerAnimator>().flames = new GraveYardFlame[0];
            graveyard.bowl = bowlObject.AddComponent<GraveYardBowlBehaviour>();
            graveyard.bowl.expectedBooger = BoogerType.Pink;
            graveyard.bowl.lit = Part(bowlObject, "Lit");
            graveyard.lanes = new[] { Part(gameObject, "Lane").transform };
            graveyard.ObjectContainer = Part(gameObject, "Ghosts").transform;
            graveyard.nottedSprites = new[] { Part(gameObject, "Notted") };
            using (EngineStandIn.BeginAssetCreation())
            {
                graveyard.objectPrototype = new GameObject("FallingGhost");
                graveyard.objectPrototype.AddComponent<FallingObjectBehaviour>();
                graveyard.ghosts = new[] { Ghost(new GameObject("GreenGhost"), BoogerType.Green) };
            }
            var introGhost = Part(gameObject, "IntroGhost").AddComponent<FallingObjectBehaviour>();
            introGhost.containedObject = Ghost(Part(introGhost.gameObject, "PinkGhost"), BoogerType.Pink);
            gameObject.SetActive(true);
        }

        /// <summary>
        /// Gives the ghost the renderer and the booger type that the bowl compares.
        /// </summary>
        static GameObject Ghost(GameObject ghost, BoogerType type)
        {
            ghost.AddComponent<SpriteRenderer>();
            ghost.AddComponent<BoogerBaseBehaviour>().boogerType = type;
            return ghost;
        }

        /// <summary>
        /// The mini-games' common UI (start, help, pause and end screens) for the game's object.
        /// </summary>
        static CommonPanelController CommonUI(GameObject game, string gameName)
        {
            var ui = new GameObject("CommonUI");
            ui.SetActive(false);
            var commonUI = ui.AddComponent<CommonPanelController>();
            commonUI.game = game;
            commonUI.gameName = gameName;
            commonUI.audioToggleButton = Part(ui, "Audio");
            commonUI.audioOnImage = Part(ui, "AudioOn");
            commonUI.audioOffImage = Part(ui, "AudioOff");
            commonUI.exitButton = Part(ui, "Exit");
            commonUI.helpButton = Part(ui, "Help");
            commonUI.againButton = Part(ui, "Again");
            commonUI.nextButton = Part(ui, "Next");
            commonUI.gameOverScreen = Part(ui, "GameOver");
            commonUI.congratzScreen = Part(ui, "Congratz");
            commonUI.startScreen = Part(ui, "Start");
            commonUI.helpScreen = Part(ui, "HelpScreen");
            commonUI.exitScreen = Part(ui, "ExitScreen");
            ui.SetActive(true);
            return commonUI;
        }

        /// <summary>
        /// The mastermind game's scene: a board of two rows of four slots, the colour options, the mascot.
        /// </summary>
        static void BuildMasterMind()
        {
            // Each colour enum value gets one option, a peg and a preview. The two rows of four
            // slots and four feedback pegs give exactly the two guesses the mastermind test makes.
            // The mascot has an Animator for its end animation.
            var gameObject = new GameObject("Game");
            gameObject.SetActive(false);
            var controller = gameObject.AddComponent<MasterMindController>();
            controller.commonUI = CommonUI(gameObject, "MasterMind");
            controller.validateButton = Part(gameObject, "Validate");
            controller.guessesLeftLabel = Part(gameObject, "GuessesLeft").AddComponent<Text>();
            controller.instructions = Part(gameObject, "Instructions").AddComponent<RawImage>();
            controller.colorMappings = new List<MasterMindColorMapping>();
            foreach (MasterMindColor color in System.Enum.GetValues(typeof(MasterMindColor)))
            {
                GameObject option = Part(gameObject, "Option" + color);
                option.AddComponent<Image>();
                option.AddComponent<MasterMindColorOption>().color = color;
                controller.colorMappings.Add(new MasterMindColorMapping { color = color, prefab = Part(gameObject, "Peg" + color), preview = Part(gameObject, "Preview" + color) });
            }
            Part(gameObject, "Selector").AddComponent<MasterMindColorSelector>();
            Part(gameObject, "Camera").AddComponent<MasterMindCameraShake>();
            GameObject polpo = Part(gameObject, "Polpo");
            polpo.AddComponent<Animator>();
            polpo.AddComponent<MasterMindPolpo>();
            GameObject boardObject = Part(gameObject, "Board");
            var board = boardObject.AddComponent<MasterMindBoard>();
            board.rows = new List<MasterMindRow>();
            for (int r = 0; r < 2; r++)
            {
                var row = Part(boardObject, "Row" + r).AddComponent<MasterMindRow>();
                row.slots = new List<MasterMindSlot>();
                row.feedbackObjects = new List<MasterMindFeedback>();
                for (int i = 0; i < 4; i++)
                {
                    var slot = Part(row.gameObject, "Slot" + i).AddComponent<MasterMindSlot>();
                    slot.emptySlot = Part(slot.gameObject, "Empty");
                    row.slots.Add(slot);
                    GameObject peg = Part(row.gameObject, "Feedback" + i);
                    peg.AddComponent<MeshRenderer>();
                    row.feedbackObjects.Add(peg.AddComponent<MasterMindFeedback>());
                }
                board.rows.Add(row);
            }
            gameObject.SetActive(true);
        }

        /// <summary>
        /// With worldPositionStays false, the child keeps its default local transform under the
        /// parent.
        /// </summary>
        static GameObject Part(GameObject parent, string name)
        {
            var part = new GameObject(name);
            part.transform.SetParent(parent.transform, false);
            return part;
        }
    }
}
