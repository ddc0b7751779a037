/*
 * Buys items from act 3's oracle and ball machines, and assembles a pin code in the pin machine,
 * checking the backpack, the coins, the quests and the panels that follow. Each test builds a
 * GameSession from the default seed, logs a child in, and then drives clicks and panel handlers
 * while GameSession.RunUntil advances frames until the expected state appears. Scenes are
 * registered beforehand as EngineStandIn callbacks that create only the objects the behaviours
 * use. Machine and Eject assemble a machine object with named animation clips and an ejecting
 * child. Place puts a story behaviour on an actor's scene object after the behaviour's loader has
 * set the actor and its active story state.
 */
using System;
using System.Linq;
using Lornevel.Networking;
using Lornevel.Story;
using UnityEngine;
using Xunit;

namespace Lornevel.Tests
{
    /// <summary>
    /// The machines' sales (act 3's oracle card and ball machines) and the pin machine.
    /// </summary>
    public class MachineTests
    {
        /// <summary>
        /// xUnit creates a new instance for each test, so this runs before every test.
        /// </summary>
        public MachineTests()
        {
            TestEnvironment.Prepare();
        }

        [Fact]
        public void TheOracleAndBallMachinesSellACardAndABallForTheirPrices()
        {
            // The machines as act 3's scene holds them: their purchase clips and the part that ejects.
            EngineStandIn.RegisterScene(GlobalNames.DierieAct3SceneName, scene =>
            {
                // The camera carries SPPlayerCamera next to Camera for the scene's player code.
                new GameObject("Main Camera", typeof(Camera), typeof(SPPlayerCamera));
                // C# evaluates the receiver before the assigned value, so Machine creates the
                // object first and Eject's GameObject.Find can then locate it by name.
                Machine("OracleMachine", typeof(SBDAct3OracleMachineBehaviour), "RigAction").GetComponent<SBDAct3OracleMachineBehaviour>().ejectAnim = Eject("OracleMachine");
                Machine("BallMachine", typeof(SBDAct3BallMachineBehaviour), "TurnSixth", "TurnLeft", "TurnRight").GetComponent<SBDAct3BallMachineBehaviour>().ejectAnim = Eject("BallMachine");
            });
            using (var game = new GameSession(StandInServer.DefaultSeed()))
            {
                // Login returns the child's story state, and its BackPack is read after each
                // purchase.
                BackPack backpack = game.Login(1, "appel").BackPack;
                GameController.Instance.LoadScene(GlobalNames.DierieAct3SceneName, "Spawn");
                Assert.True(GameSession.RunUntil(() => !GameController.Instance.IsLoadingAScene && GameController.Instance.HasPlayer && UIController.Instance.IsHUDShowing));
                // These are the only items a purchase from these two machines can add.
                ActorId[] items = { ActorId.PurpleOracleCard, ActorId.OracleCard, ActorId.MagicBall };
                Func<ActorId, int> count = id => backpack.GetActorsWithObjectId(id).Count();

                // Three oracle cards, then a ball: the purple card comes by chance or else with the third card.
                foreach (string machine in new[] { "OracleMachine", "OracleMachine", "OracleMachine", "BallMachine" })
                {
                    // Counts are snapshotted before each purchase, so the new item is the first
                    // whose count has risen.
                    var had = items.ToDictionary(item => item, count);
                    // A machine ignores clicks until the previous purchase is saved.
                    Assert.True(GameSession.RunUntil(() => EngineStandIn.Click(GameObject.Find(machine)) && UIController.Instance.IsPanelActive(UGUIQuestion.PanelName)));
                    var question = UIController.Instance.GetPanel(UGUIQuestion.PanelName).GetComponent<UGUIQuestion>();
                    Assert.Equal("Dit kost 5 kwetons. Weet je zeker dat je dit wil betalen?", question.textLabel.text);
                    question.OnYesClicked();
                    ActorId got = default;
                    Assert.True(GameSession.RunUntil(() => (got = items.FirstOrDefault(item => count(item) > had[item])) != default));
                    // The first of its kind is shown on acquiring it, the oracle card with the texts of its oracle, not their keys.
                    if (count(got) == 1)
                    {
                        Assert.True(GameSession.RunUntil(() => UIController.Instance.IsPanelActive("DisplayItemPanel")));
                        if (got == ActorId.OracleCard)
                        {
                            OracleCardDisplay card = null;
                            Assert.True(GameSession.RunUntil(() => (card = UIController.Instance.GetActivePanel("DisplayItemPanel")?.GetComponentInChildren<OracleCardDisplay>()) != null));
                            // An empty text, or one still starting with "Oracle", counts as an
                            // unresolved text key.
                            Assert.All(new[] { card.frontLabel.text, card.backLabel.text }, text => Assert.False(text == "" || text.StartsWith("Oracle"), text));
                            Assert.Equal(new[] { "omdat", "Je geluksgetal is" }, new[] { card.becauseLabel.text, card.luckyNumberLabel.text });
                            // The lucky number must be a single digit from 1 to 9.
                            Assert.Matches("^[1-9]$", card.actualNumberLabel.text);
                        }
                        Assert.True(GameSession.RunUntil(() => !UIController.Instance.IsPanelActive("DisplayItemPanel")));
                    }
                }
                Assert.Equal(new[] { 1, 2, 1 }, new[] { count(ActorId.PurpleOracleCard), count(ActorId.OracleCard), count(ActorId.MagicBall) });
                // Refreshes the profile's coins, then waits for the seeded 250 minus four
                // purchases of 5, which is 230.
                ProfileMan.Instance.Profile.UpdateCoins();
                Assert.True(GameSession.RunUntil(() => ProfileMan.Instance.Profile.NbCoins == 250 - 4 * 5));
            }
        }

        [Fact]
        public void TheOracleMachineSellsAgainAfterAPurchaseFailed()
        {
            // This scene holds only the oracle machine.
            EngineStandIn.RegisterScene(GlobalNames.DierieAct3SceneName, scene =>
            {
                new GameObject("Main Camera", typeof(Camera), typeof(SPPlayerCamera));
                Machine("OracleMachine", typeof(SBDAct3OracleMachineBehaviour), "RigAction").GetComponent<SBDAct3OracleMachineBehaviour>().ejectAnim = Eject("OracleMachine");
            });
            using (var game = new GameSession(StandInServer.DefaultSeed()))
            {
                game.Login(1, "appel");
                GameController.Instance.LoadScene(GlobalNames.DierieAct3SceneName, "Spawn");
                Assert.True(GameSession.RunUntil(() => !GameController.Instance.IsLoadingAScene && GameController.Instance.HasPlayer && UIController.Instance.IsHUDShowing));
                // Returns null while the question panel is not active, which lets the waits below
                // tell an open panel from a closed one.
                Func<UGUIQuestion> question = () => UIController.Instance.GetActivePanel(UGUIQuestion.PanelName)?.GetComponent<UGUIQuestion>();

                // The connection is lost while the child buys a card: the purchase fails and the game says so.
                Assert.True(EngineStandIn.Click(GameObject.Find("OracleMachine")));
                Assert.True(GameSession.RunUntil(() => question() != null));
                // The server stops after the price question is shown but before it is answered, so
                // the payment itself fails.
                game.Server.Stop();
                question().OnYesClicked();
                // The null-conditional read tolerates the moment between the price question
                // closing and the error message opening.
                Assert.True(GameSession.RunUntil(() => question()?.textLabel.text == "Oeps, er ging iets mis. Probeer het straks opnieuw."));
                question().OnOKClicked();
                Assert.True(GameSession.RunUntil(() => question() == null));

                // The machine answers the next click with its price again.
                Assert.True(GameSession.RunUntil(() => EngineStandIn.Click(GameObject.Find("OracleMachine")) && question() != null));
                Assert.Equal("Dit kost 5 kwetons. Weet je zeker dat je dit wil betalen?", question().textLabel.text);
            }
        }

        [Fact]
        public void ThePinPartsPutInThePinMachineMakeTheGrade4ChildsCode()
        {
            using (var game = new GameSession(StandInServer.DefaultSeed()))
            {
                // sem (grade 4, Vernie) has found the symbol and the green paint of his code.
                var story = game.Login(3, "kers");
                // The part order is also the order in which they go into the machine: the first
                // two are given now and the last two are earned below.
                ActorId[] parts = { ActorId.PinSymbolPicture, ActorId.BucketGreen, ActorId.PincodeNumber, ActorId.PincodeLetter };
                // One StateSaveRequest collects both backpack additions, and Execute saves them
                // together.
                var ssr = new StateSaveRequest();
                foreach (ActorId part in parts.Take(2))
                {
                    story.ActorMan.FindActorByObjectId(part).AddToBackPack(ssr, AddToBackpackAcquireOption.Never);
                }
                ssr.Execute();

                // Back in Arcadia from Oculientje's number game, won with the 5, he gets the number.
                EngineStandIn.RegisterScene(GlobalNames.ArcadiaSceneName, scene =>
                {
                    new GameObject("Main Camera", typeof(Camera), typeof(SPPlayerCamera)).tag = "MainCamera";
                    new GameObject("AfterMinigameSpawn");
                    Place<SBV_Oculientje_NumberMinigame>(story.ActorMan.FindActorByObjectId(ActorId.Oculientje), ScriptableObject.CreateInstance<SBV_Oculientje_WaitingForNumber_Loader>());
                });
                var won = ScriptableObject.CreateInstance<AnimalCatcherParams>();
                (won.GameName, won.HasWon, won.ChosenNumber) = (GlobalNames.AnimalCatcherNumberGame, true, 5);
                // The won parameters go with the scene load, as a return from the mini-game would
                // bring them.
                GameController.Instance.LoadScene(GlobalNames.ArcadiaSceneName, "AfterMinigameSpawn", true, won);
                Assert.True(GameSession.RunUntil(() => story.BackPack.ContainsActorByObjectId(ActorId.PincodeNumber) && UIController.Instance.IsPanelActive("DisplayItemPanel")));
                Assert.True(GameSession.RunUntil(() => !UIController.Instance.IsPanelActive("DisplayItemPanel")));

                // Sibold has forged the r: clicked, his gloves mission dialog ends on its last node and gives the
                // letter. Vernie's story data holds no such dialog, so its end is announced as DialogManager does.
                Actor sibold = story.ActorMan.FindActorByObjectId(ActorId.Sibold);
                // The forged letter "r" is stored on Sibold's state, and it later shows as the pin
                // card's letter.
                sibold.State.SetString(SBV_Sibold_ChooseLetter.LetterToForgeProperty, "r");
                var letterReady = Place<SBV_Sibold_PincodeLetterReady>(sibold, ScriptableObject.CreateInstance<SBV_Sibold_PincodeLetterReady_Loader>(), typeof(Animator), typeof(Sibold));
                letterReady.transform.position = GameController.Instance.Player.transform.position;
                Assert.True(EngineStandIn.Click(letterReady.gameObject));
                // Listeners of DialogEnded add their changes to this request, and Execute saves
                // them.
                ssr = new StateSaveRequest();
                Messenger.Broadcast(Messages.DialogEnded, new DialogMessageArgs { dialog = DialogNames.VA3_SiboldGeeftMissieOvenwanten, node = 7, ssr = ssr });
                ssr.Execute();
                Assert.True(GameSession.RunUntil(() => story.BackPack.ContainsActorByObjectId(ActorId.PincodeLetter) && UIController.Instance.IsPanelActive("DisplayItemPanel")));
                Assert.True(GameSession.RunUntil(() => !UIController.Instance.IsPanelActive("DisplayItemPanel")));

                Assert.True(UIController.Instance.OpenPanel("PinCodeGeneratorPanel"));
                Assert.True(GameSession.RunUntil(() => UIController.Instance.IsPanelActive("PinCodeGeneratorPanel")));
                var machine = UIController.Instance.GetPanel("PinCodeGeneratorPanel").GetComponent<Lornevel.UI.PinCodeGeneratorController>();

                // Each part goes in through the same route: the use indicator opens the inventory,
                // the slot holding the part is clicked, and the inventory panel has to close
                // before the next part.
                foreach (ActorId part in parts)
                {
                    machine.UseIndicatorClicked();
                    Assert.True(GameSession.RunUntil(() => UIController.Instance.IsPanelActive("InventoryPanel")));
                    UGUIInventorySlot slot = UIController.Instance.GetPanel("InventoryPanel").GetComponentsInChildren<UGUIInventorySlot>().First(s => s.Item != null && s.Item.Actor.ActorId == part);
                    Assert.True(EngineStandIn.Click(slot.gameObject));
                    Assert.True(GameSession.RunUntil(() => UIController.Instance.GetPanel("InventoryPanel") == null));
                }

                // The machine prints the code: its preview shows the number and the letter of the parts.
                PinCodeGeneratedCard pin = null;
                // The card counts only while active and once its number field shows the 5 from the
                // won number game.
                Assert.True(GameSession.RunUntil(() => (pin = UnityEngine.Object.FindObjectsOfType<PinCodeGeneratedCard>().FirstOrDefault(c => c.gameObject.activeInHierarchy && c.numberField.text == "5")) != null));
                Assert.Equal("r", pin.letterField.text);
                // Using the parts has already completed the colour quest before any confirmation.
                Assert.True(story.QuestMan.IsCompleted(QuestId.VA3_ChooseColor));

                // OK and Yes: the pin lights up and the congratulations show; the pin clicked, sem has his pin code tablet.
                Assert.True(EngineStandIn.Click(GameObject.Find("PinCodeGeneratorPanel/OkGreenButton")));
                Assert.True(EngineStandIn.Click(GameObject.Find("PinCodeGeneratorPanel/Confirmation/YesButton")));
                Assert.True(GameSession.RunUntil(() => machine.congratsText.color.a == 1f));
                Assert.NotNull(pin.GetComponent<ActorHighlight>());
                Assert.True(EngineStandIn.Click(pin.gameObject));
                Assert.True(GameSession.RunUntil(() => story.BackPack.ContainsActorByObjectId(ActorId.PinCodeTablet) && story.QuestMan.IsCompleted(QuestId.VA3_GetOwnPincode)));
            }
        }

        /// <summary>
        /// The actor's behaviour with the parameters its loader gives, on the actor's object as
        /// Actor.CreateActorInstance places it (the test has no actor prefabs).
        /// </summary>
        static T Place<T>(Actor actor, StoryBehaviourLoader loader, params Type[] parts) where T : StoryBehaviour
        {
            loader.SetActor(actor);
            loader.SetActiveStoryState();
            GameObject instance = ItemTests.SceneActor(actor.Id);
            Array.ForEach(parts, part => instance.AddComponent(part));
            instance.SetActive(true);
            var behaviour = instance.AddComponent<T>();
            behaviour.Init(actor);
            return behaviour;
        }

        /// <summary>
        /// Each given name gets an empty AnimationClip on the object's Animation. The behaviour is
        /// added after the clips, so it finds them already present.
        /// </summary>
        static GameObject Machine(string name, Type behaviour, params string[] clips)
        {
            var machine = new GameObject(name, typeof(Animation));
            foreach (string clip in clips)
            {
                machine.GetComponent<Animation>().AddClip(new AnimationClip(), clip);
            }
            machine.AddComponent(behaviour);
            return machine;
        }

        /// <summary>
        /// The eject Animation sits on a child named "Eject" under the named machine, which must
        /// already exist for GameObject.Find. Its clip is empty.
        /// </summary>
        static Animation Eject(string machine)
        {
            var eject = new GameObject("Eject", typeof(Animation)).GetComponent<Animation>();
            eject.clip = new AnimationClip();
            eject.transform.SetParent(GameObject.Find(machine).transform, false);
            return eject;
        }
    }
}
