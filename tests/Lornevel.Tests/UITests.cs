/*
 * Tests that drive the game's UIController through panels by running engine frames: a question
 * panel opened by name and answered, panel requests refused while another panel is opening or
 * open, a TV that opens its panel again, the backpack's slot grid filled from the story, and its
 * scroll button. Each test boots the game with TestGame.Boot or a GameSession. Panels become
 * active only after frames have run, so each test waits with PanelOpen before it reads a panel.
 */
using System.Linq;
using System.Text.Json.Nodes;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

namespace Lornevel.Tests
{
    public class UITests
    {
        public UITests()
        {
            TestEnvironment.Prepare();
        }

        /// <summary>
        /// Runs frames for up to five seconds of real time and returns false if the named panel
        /// never becomes active.
        /// </summary>
        static bool PanelOpen(string name)
        {
            return TestGame.RunUntil(() => UIController.Instance.IsPanelActive(name), 5);
        }

        [Fact]
        public void OpeningAPanelByNamePausesTheGameAndClosingItCallsBackAndResumes()
        {
            TestGame.Boot();
            UIController ui = UIController.Instance;
            // A zero fade lets the HUD show at once, so the test can see the open panel hide it
            // and the close bring it back.
            ui.FadeOutLoadScreen(0f);
            Assert.True(ui.IsHUDShowing);
            IPanelController closed = null;

            // The close callback stores the panel it gets, and the test later checks that this is
            // the question component.
            Assert.True(ui.OpenPanel(UGUIQuestion.PanelName, new QuestionPanelParams { Text = "?", PanelType = QuestionPanelType.YesNo }, panel => closed = panel));
            Assert.True(PanelOpen(UGUIQuestion.PanelName));
            Assert.False(ui.IsHUDShowing);
            Assert.True(ui.IsBlockingMouseInput);

            var question = ui.GetPanel(UGUIQuestion.PanelName).GetComponent<UGUIQuestion>();
            question.OnYesClicked();
            // The assertions below expect the close to be done after a single frame.
            EngineStandIn.RunFrame();

            Assert.Same(question, closed);
            Assert.Equal(QuestionPanelAnswers.Yes, question.Answer);
            Assert.Null(ui.GetPanel(UGUIQuestion.PanelName));
            Assert.True(ui.IsHUDShowing);
            Assert.False(ui.IsBlockingMouseInput);
            Assert.False(ui.GUIIsShowing);
        }

        [Fact]
        public void APanelThatIsOpenOrAskedWhileAnotherOpensIsRefused()
        {
            TestGame.Boot();
            UIController ui = UIController.Instance;

            // The request is accepted, but the panel is not active yet, so the SettingsPanel
            // request that follows is refused.
            Assert.True(ui.OpenPanel(UGUIQuestion.PanelName, new QuestionPanelParams { Text = "?" }));
            Assert.False(ui.OpenPanel("SettingsPanel"));
            Assert.True(PanelOpen(UGUIQuestion.PanelName));
            // Once the question panel is open, asking for it again with other text is refused, so
            // its label keeps "?".
            Assert.False(ui.OpenPanel(UGUIQuestion.PanelName, new QuestionPanelParams { Text = "!" }));

            // These frames would let a refused request surface if it had been queued instead of
            // dropped.
            EngineStandIn.RunFrames(3);
            Assert.Null(ui.GetPanel("SettingsPanel"));
            Assert.Equal("?", ui.GetPanel(UGUIQuestion.PanelName).GetComponent<UGUIQuestion>().textLabel.text);
        }

        [Fact]
        public void ATVWithoutAnInAnimationOpensItsPanelAgainOnceItWasClosed()
        {
            TestGame.Boot();
            UIController ui = UIController.Instance;
            // The Animation on the screen object has no clip added, and a second click after
            // CloseAllPanels must still reach the panel.
            var tv = new GameObject("KeyRoomTV").AddComponent<KeyRoomTVController>();
            tv.animationObject = new GameObject("Screen");
            tv.animationObject.AddComponent<Animation>();
            tv.panelName = "SettingsPanel";

            // SendMessage calls the component's OnClick method by name.
            tv.SendMessage("OnClick");
            Assert.True(PanelOpen("SettingsPanel"));
            ui.CloseAllPanels();
            EngineStandIn.RunFrames(3);

            tv.SendMessage("OnClick");
            Assert.True(PanelOpen("SettingsPanel"));
        }

        [Fact]
        public void TheBackpackPanelListsTheBackpacksItemsInSlots()
        {
            // lotte carries the pin code tablet; its prefab (with the icon the backpack shows) comes from its bundle
            // when the story spawns it in the backpack at a scene load.
            JsonObject seed = StandInServer.DefaultSeed();
            JsonArray states = seed["storytemplate"]["states"].AsArray();
            // The backpack's state puts the tablet at slot index 2, which the slot assertions
            // below rely on.
            states.First(state => (string)state["id"] == "backpack")["data"] = JsonNode.Parse("{\"actors\":[{\"id\":\"pincodetablet\",\"index\":2}]}");
            states.First(state => (string)state["id"] == "pincodetablet")["data"]["prefab"] = "pincodetablet";
            // A 4 by 4 uiDefaultImage is what gives the slot's icon its sprite.
            string tablet = "{\"assets\":{\"pincodetablet.prefab\":{\"components\":[{\"type\":\"ActorInfo\",\"fields\":{\"uiDefaultImage\":{\"width\":4,\"height\":4},"
                + "\"backPack\":{},\"shop\":{},\"store\":{},\"acquire\":{\"widgets\":[]}}}]}}}";
            // Besides the story bundle, the server serves the tablet's bundle and a Lobby scene,
            // and the Lobby load is what spawns the backpack's items.
            using (new StandInServer(seed, TestGame.StoryBundle,
                (TestGame.Bundles + "pincodetablet.assetbundle", tablet),
                (TestGame.Bundles + "lobby.unity3d", "{\"scenes\":[\"Lobby\"]}")))
            {
                GameController game = TestGame.Boot();
                StandInServer.Login(1, "appel");
                game.LoadScene("Lobby", "Start");
                Assert.True(TestGame.RunUntil(() => !game.IsLoadingAScene, 10));

                Assert.True(UIController.Instance.OpenPanel("InventoryPanel"));
                Assert.True(PanelOpen("InventoryPanel"));

                GameObject panel = UIController.Instance.GetPanel("InventoryPanel");
                UGUIInventorySlot[] slots = panel.GetComponentsInChildren<UGUIInventorySlot>();
                // All 32 slots exist, but only slot 2 holds an item.
                Assert.Equal(32, slots.Length);
                Assert.Equal("pincodetablet", slots[2].Item.Actor.Id);
                Assert.NotNull(slots[2].Item.icon.sprite);
                Assert.Single(slots, slot => slot.Item != null);
                Assert.Equal("250", panel.GetComponent<UGUIInventoryController>().coinsLabel.text);
            }
        }

        [Fact]
        public void HoldingTheBackpacksRightScrollButtonScrollsItsGrid()
        {
            using (var session = new GameSession(StandInServer.DefaultSeed()))
            {
                session.Login(1, "appel");
                Assert.True(UIController.Instance.OpenPanel("InventoryPanel"));
                Assert.True(PanelOpen("InventoryPanel"));
                GameObject panel = UIController.Instance.GetPanel("InventoryPanel");
                GameObject button = panel.transform.Find("ScrollRightButton").gameObject;
                // One press event is used for both pointer down and pointer up, like a single held
                // click.
                var press = new PointerEventData(EventSystem.current) { button = PointerEventData.InputButton.Left };

                ExecuteEvents.Execute(button, press, ExecuteEvents.pointerDownHandler);
                // The grid scrolls while the button stays held: three frames move it past 0.2 of
                // its width.
                EngineStandIn.RunFrames(3);
                ExecuteEvents.Execute(button, press, ExecuteEvents.pointerUpHandler);

                ScrollRect grid = panel.GetComponentInChildren<ScrollRect>();
                Assert.Same(panel.transform.Find("Mask/Grid"), grid.content);
                Assert.True(grid.horizontalNormalizedPosition > 0.2f);
                // The scrollbar's value must equal the grid's position exactly, so holding the
                // button has to move both together.
                Assert.Equal(panel.GetComponent<UGUIInventoryController>().scrollbar.value, grid.horizontalNormalizedPosition);
            }
        }
    }
}
