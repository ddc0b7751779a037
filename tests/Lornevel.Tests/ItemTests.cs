using System;
using System.Linq;
using System.Reflection;
using Lornevel.Networking;
using Lornevel.Story;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

namespace Lornevel.Tests
{
    using Story = Lornevel.Story.Story;

    /// <summary>
    /// The backpack and the item panels on the shipped data: lotte (grade 1, Dierie) logs in on the stand-in
    /// server, and the story's own data (dialogs_dierie) gives her its item actors.
    /// </summary>
    public class ItemTests
    {
        /// <summary>
        /// The dialog PlayGivingDialog plays when no other is named; with no item ids given, it
        /// waits for the bananas and the banana pie recipe.
        /// </summary>
        const string Giving = "Dierie_Cadeau";

        /// <summary>
        /// xUnit builds a new instance for every test, so the environment is prepared again before
        /// each one.
        /// </summary>
        public ItemTests()
        {
            TestEnvironment.Prepare();
        }

        /// <summary>
        /// The stand-in server with the shipped data and the given seed (and extra data files), the game booted and
        /// lotte logged in.
        /// </summary>
        static GameSession Lotte(Action<System.Text.Json.Nodes.JsonObject> changeSeed = null, params (string, string)[] files)
        {
            var seed = StandInServer.DefaultSeed();
            if (changeSeed != null)
            {
                changeSeed(seed);
            }
            // With no files, the params array is empty and the data host serves only its data and
            // the shipped bundles.
            var session = new GameSession(seed, files);
            // Login throws InvalidOperationException when the login reply is an error or the story
            // does not load, so a test fails here instead of later.
            session.Login(1, "appel");
            return session;
        }

        /// <summary>
        /// Loads the story again from the server, as a new login does.
        /// </summary>
        static Story LoginAgain(GameSession session)
        {
            // The story is reset first, so the second Login waits for a freshly loaded story and
            // what the test reads afterwards is what the server saved.
            GameController.Instance.ResetStory();
            return session.Login(1, "appel");
        }

        /// <summary>
        /// The same 300-frame budget as GameSession.RunUntil; it returns false on timeout, which is
        /// why every call is wrapped in Assert.True.
        /// </summary>
        static bool RunUntil(Func<bool> cond)
        {
            return EngineStandIn.RunUntil(cond, 300);
        }

        /// <summary>
        /// The player character the dialog panel stops while it talks, and the scene's camera (the world scenes
        /// load empty).
        /// </summary>
        static void PlacePlayer()
        {
            // Unlike DialogTests.PlacePlayer, this also creates the main camera with
            // SPPlayerCamera.
            new GameObject("Main Camera").AddComponent<Camera>().gameObject.AddComponent<SPPlayerCamera>();
            var character = new GameObject("Player");
            character.AddComponent<Animator>();
            character.AddComponent<CharacterController>();
            character.AddComponent<PlayerController>();
            // The character is written into PlayerGenerator's private field "character" by
            // reflection; if that field were renamed, GetField would return null and SetValue
            // would throw a NullReferenceException.
            typeof(PlayerGenerator).GetField("character", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(PlayerGenerator.Instance, character);
        }

        /// <summary>
        /// Plays the story's giving dialog to its end: Kosmon gives the bananas and the banana pie recipe (or, in
        /// the dialog Dierie_Pakket, the given items).
        /// </summary>
        static void PlayGivingDialog(Story story, string dialog = Giving, params ActorId[] given)
        {
            // The player is placed first, because the dialog panel stops the player character
            // while it talks.
            PlacePlayer();
            story.StartDialog(dialog);
            UGUIDialogPanelController panel = null;
            // The panel is looked up inside the wait, and the wait ends only once the panel exists
            // and its NPC window is active, i.e. the first entry is on screen.
            Assert.True(RunUntil(() => (panel = UnityEngine.Object.FindObjectOfType<UGUIDialogPanelController>()) != null && panel.npcTalkWindow.gameObject.activeSelf));
            // Two clicks on the talk window; the giving dialogs these tests play hand out their
            // items within these two steps.
            panel.OnTalkWindowClicked();
            panel.OnTalkWindowClicked();
            // A params array is empty rather than null when no ids are passed, so the length check
            // picks the default pair: Bananas and BanannaPieRecipe.
            given = given.Length > 0 ? given : new[] { ActorId.Bananas, ActorId.BanannaPieRecipe };
            // Each item must be in the backpack and have its scene instance, because the tests
            // that follow click or drag its slot.
            Assert.True(RunUntil(() => given.All(id => InBackpack(story, id) != null && InBackpack(story, id).HasActorInstance)));
        }

        static Actor InBackpack(Story story, ActorId id)
        {
            // The tests read a null result as the item not being in the backpack.
            return story.BackPack.GetFirstActorByObjectId(id);
        }

        static T OpenPanel<T>(string name, object param = null) where T : Component
        {
            // OpenPanel reports whether the panel could be opened; the panel is then awaited as
            // active, because it opens over later frames.
            Assert.True(param == null ? UIController.Instance.OpenPanel(name) : UIController.Instance.OpenPanel(name, param));
            Assert.True(RunUntil(() => UIController.Instance.IsPanelActive(name)));
            // GetComponent returns null if the panel does not carry T, and the caller's first use
            // of it then fails.
            return UIController.Instance.GetPanel(name).GetComponent<T>();
        }

        static UGUIInventorySlot SlotOf(UGUIInventoryController backpack, ActorId id)
        {
            // Empty slots (Item null) are skipped; SingleOrDefault gives null when no slot holds
            // the item and throws when two slots hold the same object id.
            return backpack.GetComponentsInChildren<UGUIInventorySlot>().SingleOrDefault(s => s.Item != null && s.Item.Actor.ActorId == id);
        }

        /// <summary>
        /// Drags the item of one backpack slot with the mouse and drops it on target, as the EventSystem delivers it.
        /// </summary>
        static void Drag(UGUIInventorySlot from, GameObject target)
        {
            // The first result says the drag could be delivered, the second that the target
            // received the drop; both must hold.
            bool dropped;
            Assert.True(EngineStandIn.Drag(from.Item.gameObject, target, out dropped));
            Assert.True(dropped);
        }

        [Fact]
        public void AnItemGivenInADialogShowsItsTitleAndDescriptionWhenItsSlotIsClicked()
        {
            using (var session = Lotte())
            {
                // The giving dialog puts the bananas in the backpack before the backpack panel is
                // opened.
                PlayGivingDialog(session.Story);
                var backpack = OpenPanel<UGUIInventoryController>("InventoryPanel");

                Click(SlotOf(backpack, ActorId.Bananas).gameObject);

                // The slot's click opens DisplayItemPanel, and its description widget appears only
                // after that, so the two waits follow each other.
                Assert.True(RunUntil(() => UIController.Instance.IsPanelActive("DisplayItemPanel")));
                UGUIDescriptionWidget description = null;
                Assert.True(RunUntil(() => (description = UnityEngine.Object.FindObjectOfType<UGUIDescriptionWidget>()) != null));
                Assert.Equal("Bananen", description.itemTitle.text);
                Assert.Equal("Een tros rijpe bananen.", description.itemDescription.text);
            }
        }

        /// <summary>
        /// The dialog in which Kosmon gives whichever items a test passes to PlayGivingDialog.
        /// </summary>
        const string Package = "Dierie_Pakket";

        /// <summary>
        /// Kosmon gives the item in the dialog Dierie_Pakket; its backpack slot clicked, waits for the widget its
        /// display shows.
        /// </summary>
        static T ShownWidget<T>(Story story, ActorId item) where T : Widget
        {
            // Only the one item is awaited in the backpack, so the dialog's other gifts do not
            // matter here.
            PlayGivingDialog(story, Package, item);
            var backpack = OpenPanel<UGUIInventoryController>("InventoryPanel");
            Click(SlotOf(backpack, item).gameObject);
            T widget = null;
            // The widget is searched scene-wide by type, so the display panel must be the only
            // place that shows a T.
            Assert.True(RunUntil(() => (widget = UnityEngine.Object.FindObjectOfType<T>()) != null));
            return widget;
        }

        [Fact]
        public void AListGivenInADialogShowsItsChecklistWithTheDoneRowsTicked()
        {
            using (var session = Lotte())
            {
                // The list's checklist widget is shown by its display once its slot is clicked.
                var checklist = ShownWidget<UGUIChecklistWidget>(session.Story, ActorId.SugarReceiversList);

                Assert.Equal("Suikerlijst", checklist.titleLabel.text);
                ChecklistItem[] rows = null;
                // The rows are built over frames; the wait ends when exactly two rows exist.
                Assert.True(RunUntil(() => (rows = checklist.grid.GetComponentsInChildren<ChecklistItem>()).Length == 2));
                Assert.Equal(new[] { "Kosmon", "Madame Q" }, rows.Select(row => row.Name.text).OrderBy(name => name));
                // Sorted by name, the rows are Kosmon then Madame Q, so { true, false } means only
                // Kosmon's row is ticked.
                Assert.Equal(new[] { true, false }, rows.OrderBy(row => row.Name.text).Select(row => row.Check.activeSelf));
            }
        }

        [Fact]
        public void ACertificateShowsItsStorysPageWithTheChildsName()
        {
            using (var session = Lotte())
            {
                // The certificate's widget opens through the same dialog, backpack and slot path
                // as the other items.
                var certificate = ShownWidget<UGUICertificateWidget>(session.Story, ActorId.CertificateDierie);

                Assert.Equal("lotte", certificate.usernameLabel.text);
                // Exactly one page is active, the one named CertificateDierie, and the name label
                // holds the logged-in child's name.
                Assert.Equal(new[] { "CertificateDierie" }, certificate.contentObjects.Where(page => page.activeSelf).Select(page => page.name));
            }
        }

        [Fact]
        public void ATapeInTheBackpackPlaysItsClipsWithTheirSubtitles()
        {
            using (var session = Lotte())
            {
                // The tape's playlist widget opens from its backpack slot and starts playing.
                var playlist = ShownWidget<AudioPlaylistWidget>(session.Story, ActorId.AudioTape);

                Assert.Equal("Cassette", playlist.itemTitle.text);
                // The two waits run one after the other, so the second subtitle must follow the
                // first, which checks the clip order.
                Assert.True(RunUntil(() => playlist.itemDescription.text == "Hallo! Hier spreekt Kosmon."));
                Assert.True(RunUntil(() => playlist.itemDescription.text == "Luister goed naar deze boodschap."));
            }
        }

        [Fact]
        public void ATapeDroppedOnTheWalkmanPlaysInTheWalkman()
        {
            using (var session = Lotte())
            {
                // Both the tape and the walkman are given, and the test waits for both before
                // opening the backpack.
                PlayGivingDialog(session.Story, Package, ActorId.AudioTape, ActorId.Walkman);
                var backpack = OpenPanel<UGUIInventoryController>("InventoryPanel");

                // The tape's slot is dropped on the walkman's slot; the drop, not a click, opens
                // the walkman's widget.
                Drag(SlotOf(backpack, ActorId.AudioTape), SlotOf(backpack, ActorId.Walkman).gameObject);

                WalkmanWidget walkman = null;
                Assert.True(RunUntil(() => (walkman = UnityEngine.Object.FindObjectOfType<WalkmanWidget>()) != null));
                Assert.Equal("Cassette", walkman.itemTitle.text);
                // The walkman shows the tape's title and its first subtitle, as the playlist does.
                Assert.True(RunUntil(() => walkman.itemDescription.text == "Hallo! Hier spreekt Kosmon."));
            }
        }

        [Fact]
        public void BananasClickedInTheStoreRoomShowTheirStoreDisplayAndGoToTheBackpack()
        {
            // The store room is to refill the bananas, as the pie making in the refectorium asks it.
            using (var session = Lotte(seed => seed["storytemplate"]["states"].AsArray().First(state => (string)state["id"] == "storage")["data"]
                = System.Text.Json.Nodes.JsonNode.Parse("{\"actorsToRefill\":[107]}")))
            {
                // First() throws if the seed has no state with id "storage"; that state's data is
                // replaced, not merged.
                PlacePlayer();
                // The store room's spawn points of the bananas.
                EngineStandIn.RegisterScene(GlobalNames.StoreRoomSceneName, scene =>
                {
                    // Four spawn points are built whenever the store room scene loads, so the
                    // refilled bananas have places to appear.
                    for (int i = 0; i < 4; i++)
                    {
                        new GameObject("BananaSpawn" + i).AddComponent<ActorSpawnPoint>();
                    }
                });
                GameController game = GameController.Instance;
                // The scene is loaded at the spawn named StoreRoomSpawn.
                game.LoadScene(GlobalNames.StoreRoomSceneName, "StoreRoomSpawn");
                Actor bananas = null;
                // The wait ends only after the load has finished and some store actor has its
                // instance, which is the banana actor that is then clicked.
                Assert.True(RunUntil(() => !game.IsLoadingAScene
                    && (bananas = session.Story.ActorMan.GetActorsInStore().FirstOrDefault(actor => actor.HasActorInstance)) != null));

                // Clicking the bananas' instance opens both the add-to-backpack widget and the
                // storeroom widget.
                Click(bananas.ActorInstance);
                UGUIAddToBackpackWidget add = null;
                Assert.True(RunUntil(() => (add = UnityEngine.Object.FindObjectOfType<UGUIAddToBackpackWidget>()) != null));
                Assert.NotNull(UnityEngine.Object.FindObjectOfType<UGUIStoreroomWidget>());
                // The button is found by its child name, so renaming it in the widget would make
                // Find return null.
                Click(add.transform.Find("AddToBackpackButton").gameObject);

                // After the add, the bananas must be in the backpack and the display panel must
                // close.
                Assert.True(RunUntil(() => session.Story.BackPack.ContainsActor(bananas.Id)));
                Assert.True(RunUntil(() => !UIController.Instance.IsPanelActive("DisplayItemPanel")));
            }
        }

        [Fact]
        public void AStoreRoomBottleClickedWhileItSlidesOutSlidesOutAgainWhenThePointerComesBack()
        {
            // No session is needed: only the bottle component and engine frames are exercised.
            var bottle = new GameObject("Bottle").AddComponent<StoreRoomBottleSlide>();
            // The rest position is recorded before the first frame, so it is where the bottle
            // starts.
            Vector3 rest = bottle.transform.position;
            EngineStandIn.RunFrame();

            // The pointer enters the bottle and clicks it while it starts to slide out: it is copied at rest.
            Click(bottle.gameObject);
            // Two frames later the bottle is still at rest, because the click came as it began to
            // slide out.
            EngineStandIn.RunFrames(2);
            Assert.Equal(rest, bottle.transform.position);

            // The pointer leaves and comes back: the bottle slides out and stays out while the pointer is on it.
            bottle.OnPointerExit(new PointerEventData(EventSystem.current));
            bottle.OnPointerEnter(new PointerEventData(EventSystem.current));
            // 99% of the slide distance allows for the float error of the animated position.
            Assert.True(RunUntil(() => Vector3.Distance(bottle.transform.position, rest) > bottle.slideDistance * 0.99f));
        }

        [Fact]
        public void TheMagnifyingGlassIsEquippedFromItsPanelAndUnequippedWithTheHudButton()
        {
            // noah (grade 3) plays Questie, whose giving dialog also gives Luna's magnifying glass.
            using (var session = new GameSession(StandInServer.DefaultSeed()))
            {
                // Class number 2 with password "peer" is noah, grade 3, whose story is Questie.
                Story story = session.Login(2, "peer");
                PlayGivingDialog(story, "Questie_Cadeau");
                // The glass must be in the backpack and equippable before its slot is clicked.
                Assert.True(RunUntil(() => InBackpack(story, ActorId.LunaMagnifyingGlass) != null && InBackpack(story, ActorId.LunaMagnifyingGlass).State.CanBeEquipped));
                // The load screen fades out at once, so the HUD, whose unequip button is used
                // later, can show.
                UIController.Instance.FadeOutLoadScreen(0f);
                // The test waits for the HUD because the equip flow switches the HUD's mode.
                Assert.True(RunUntil(() => UIController.Instance.IsHUDShowing));
                Click(SlotOf(OpenPanel<UGUIInventoryController>("InventoryPanel"), ActorId.LunaMagnifyingGlass).gameObject);

                UGUIEquipWidget equip = null;
                // Clicked once the panel shows the glass (its widgets are loaded).
                Assert.True(RunUntil(() => (equip = UnityEngine.Object.FindObjectOfType<UGUIEquipWidget>()) != null
                    && UIController.Instance.GetPanel("DisplayItemPanel").GetComponentInChildren<ActorDisplay>() != null));
                // YES equips the glass, which turns the HUD to Equipped mode and shows the unequip
                // button.
                Click(equip.transform.Find("YesButton").gameObject);
                Assert.True(RunUntil(() => UIController.Instance.GetCurrentHudConfig().Mode == HudMode.Equipped));
                Assert.True(GameController.Instance.PlayerController.IsEquipped(ActorId.LunaMagnifyingGlass));
                GameObject unequip = null;
                // The unequip button is found by name anywhere in the scene, and it is gone after
                // being clicked.
                Assert.True(RunUntil(() => (unequip = GameObject.Find("UnequipButton")) != null));
                Click(unequip);

                Assert.True(RunUntil(() => UIController.Instance.GetCurrentHudConfig().Mode == HudMode.Normal));
                Assert.False(GameController.Instance.PlayerController.IsEquipped(ActorId.LunaMagnifyingGlass));
                Assert.Null(GameObject.Find("UnequipButton"));
            }
        }

        [Fact]
        public void AnItemDroppedOnTheBinIsThrownAwayOnceThePlayerSaysYes()
        {
            using (var session = Lotte())
            {
                PlayGivingDialog(session.Story);
                var backpack = OpenPanel<UGUIInventoryController>("InventoryPanel");
                // The id is read before the bananas are thrown away, because afterwards InBackpack
                // returns null.
                string bananas = InBackpack(session.Story, ActorId.Bananas).Id;

                // Dropping on the bin asks for confirmation first; nothing is removed until YES is
                // clicked.
                Drag(SlotOf(backpack, ActorId.Bananas), backpack.GetComponentInChildren<UGUIInventoryBin>().gameObject);
                var question = OpenedQuestion();
                Assert.Equal("Wil je dit echt weggooien?", question.textLabel.text);
                question.OnYesClicked();

                Assert.True(RunUntil(() => !session.Story.BackPack.ContainsActor(bananas)));
                // The backpack drops the item from its state first and from its slots later, so
                // the two waits are separate.
                Assert.True(RunUntil(() => backpack.GetComponentsInChildren<UGUIInventorySlot>().All(s => s.Item == null || s.Item.Actor.ActorId != ActorId.Bananas)));
                // Thirty frames let the save reach the server before the story is loaded again.
                EngineStandIn.RunFrames(30);
                Assert.False(LoginAgain(session).BackPack.ContainsActor(bananas));
            }
        }

        static UGUIQuestion OpenedQuestion()
        {
            // A panel found active but not carrying UGUIQuestion makes GetComponent return null.
            Assert.True(RunUntil(() => UIController.Instance.IsPanelActive(UGUIQuestion.PanelName)));
            return UIController.Instance.GetPanel(UGUIQuestion.PanelName).GetComponent<UGUIQuestion>();
        }

        [Fact]
        public void BananasDroppedOnTheRecipeCombineIntoAPie()
        {
            using (var session = Lotte())
            {
                PlayGivingDialog(session.Story);
                var backpack = OpenPanel<UGUIInventoryController>("InventoryPanel");

                // Dropping the bananas on the recipe's slot combines the two into a pie.
                Drag(SlotOf(backpack, ActorId.Bananas), SlotOf(backpack, ActorId.BanannaPieRecipe).gameObject);

                Story story = session.Story;
                Assert.True(RunUntil(() => InBackpack(story, ActorId.Pie) != null));
                // Both ingredients are used up: neither stays in the backpack.
                Assert.Null(InBackpack(story, ActorId.Bananas));
                Assert.Null(InBackpack(story, ActorId.BanannaPieRecipe));
                // The pie's slot shows its icon once its prefab is loaded.
                Assert.True(RunUntil(() => SlotOf(backpack, ActorId.Pie) != null && SlotOf(backpack, ActorId.Pie).Item.icon.sprite != null));
                // Thirty frames let the combination be saved before the reload checks that the pie
                // is kept.
                EngineStandIn.RunFrames(30);
                Assert.NotNull(InBackpack(LoginAgain(session), ActorId.Pie));
            }
        }

        /// <summary>
        /// What the player clicks: a mouse press, release and click on the object, as the engine delivers them.
        /// </summary>
        static void Click(GameObject target)
        {
            // EngineStandIn.Click reports whether the press, release and click could be delivered
            // to the object.
            Assert.True(EngineStandIn.Click(target));
        }

        static int CoinsOnServer()
        {
            // The coins are asked from the server, not from the profile, so a purchase is shown to
            // be paid there.
            ProfileRequestData reply = null;
            ProfileMan.Instance.GetData("child/coins", data => reply = data);
            // The reply is awaited for up to 300 frames; a missing reply fails the test here.
            Assert.True(RunUntil(() => reply != null));
            // The reply's "coins" number is cast to int. Worked example: lotte starts with the 250
            // the tests expect, so buying the 30-coin flashlight leaves 220.
            return (int)reply.JSON.GetNumber("coins");
        }

        /// <summary>
        /// Receives the item that the player uses on a BackpackItemTarget, as the target's scene object does.
        /// </summary>
        public class ItemUser : MonoBehaviour
        {
            /// <summary>
            /// Null until an item is handed over; the test waits on this field.
            /// </summary>
            public Actor Used;

            /// <summary>
            /// Called by name (Unity messaging), so the method name must stay OnItemPicked.
            /// </summary>
            void OnItemPicked(ItemPickedParams picked)
            {
                Used = picked.pickedItem;
            }
        }

        // The use indicator that BackpackItemTarget shows over its object.
        const string UseIndicator = "{\"assets\":{\"UseIndicator\":{\"components\":[{\"type\":\"Canvas\"},{\"type\":\"BoxCollider\"},"
            + "{\"type\":\"UGUIUseIndicatorController\",\"fields\":{\"IndicatorTexture\":{\"ref\":\"Icon\"},\"Background\":{\"ref\":\"Background\"},"
            + "\"BlockingCollider\":{\"ref\":\"\",\"type\":\"BoxCollider\"},\"canvas\":{\"ref\":\"\",\"type\":\"Canvas\"}}}],"
            + "\"children\":[{\"name\":\"Icon\",\"components\":[{\"type\":\"RawImage\"}]},{\"name\":\"Background\",\"components\":[{\"type\":\"RawImage\"}]}]}}}";

        [Fact]
        public void AnItemPickedFromTheBackpackOfATargetsUseIndicatorIsHandedToTheTarget()
        {
            // The use indicator's asset bundle is added to the data host, because
            // BackpackItemTarget shows that indicator over its object.
            using (var session = Lotte(null, (TestGame.Bundles + "UseIndicator.assetbundle", UseIndicator)))
            {
                PlayGivingDialog(session.Story);
                var target = new GameObject("Fruitbowl");
                // The target is inactive while it is set up, so its own setup runs only after the
                // usable ids and distance are set (Unity defers it until SetActive(true)).
                target.SetActive(false);
                var targetComponent = target.AddComponent<BackpackItemTarget>();
                targetComponent.usableActorIds = new[] { (int)ActorId.Bananas };
                // A distance of zero means the indicator still shows here even though the player
                // is not placed.
                targetComponent.showIconDistance = 0;
                var user = target.AddComponent<ItemUser>();
                target.SetActive(true);

                UGUIUseIndicatorController indicator = null;
                // The wait ends once the indicator exists and is visible; its OnClick opens the
                // backpack in use mode.
                Assert.True(RunUntil(() => (indicator = UnityEngine.Object.FindObjectOfType<UGUIUseIndicatorController>()) != null && indicator.Visible));
                indicator.OnClick();
                var backpack = OpenedPanel<UGUIInventoryController>("InventoryPanel");
                Assert.True(backpack.UseMode);
                // In use mode a slot's click hands the item to the target instead of showing its
                // display.
                Click(SlotOf(backpack, ActorId.Bananas).gameObject);

                Assert.True(RunUntil(() => user.Used != null));
                Assert.Equal(ActorId.Bananas, user.Used.ActorId);
                // Handing the item over closes the backpack panel.
                Assert.False(UIController.Instance.IsPanelActive("InventoryPanel"));
            }
        }

        /// <summary>
        /// An actor's object of the scene (inactive until the test adds its components): its ActorInfo, with the
        /// state id of its actor.
        /// </summary>
        internal static GameObject SceneActor(string stateId)
        {
            var actor = new GameObject("SceneActor");
            // The object is inactive so the components the test adds later start together once it
            // is enabled.
            actor.SetActive(false);
            var info = actor.AddComponent<ActorInfo>();
            // Empty display configs for the backpack, shop, store and acquire displays, which
            // ActorInfo holds.
            info.backPack = new DisplayConfig();
            info.shop = new DisplayConfig();
            info.store = new DisplayConfig();
            info.acquire = new DisplayConfig();
            // ActorInfo.ActorId holds a state id string here; OpenOmnimaat passes null.
            info.ActorId = stateId;
            return actor;
        }

        static T OpenedPanel<T>(string name) where T : Component
        {
            // Unlike OpenPanel, nothing is opened here: the wait is for a panel that the game
            // opens itself.
            Assert.True(RunUntil(() => UIController.Instance.IsPanelActive(name)));
            return UIController.Instance.GetPanel(name).GetComponent<T>();
        }

        /// <summary>
        /// Clicks the use indicator that the scene shows and, in the backpack it opens, the slot of the item.
        /// </summary>
        static void PickAtTheUseIndicator(ActorId item)
        {
            UGUIUseIndicatorController indicator = null;
            // The indicator is clicked only once it exists and is visible.
            Assert.True(RunUntil(() => (indicator = UnityEngine.Object.FindObjectOfType<UGUIUseIndicatorController>()) != null && indicator.Visible));
            indicator.OnClick();
            var backpack = OpenedPanel<UGUIInventoryController>("InventoryPanel");
            // The slot is awaited because the backpack fills its slots over frames after it opens.
            Assert.True(RunUntil(() => SlotOf(backpack, item) != null));
            Click(SlotOf(backpack, item).gameObject);
        }

        [Fact]
        public void CollectingAContainersItemsPutsThemInTheBackpackAndLeavesItEmpty()
        {
            // The story's chest (the game object LockableBox) with its own state.
            using (var session = Lotte(seed =>
            {
                // The chest game object and its state "chest" are added to the story template, so
                // the story creates its actor.
                seed["storytemplate"]["gameObjects"].AsArray().Add(new System.Text.Json.Nodes.JsonObject { ["id"] = (int)ActorId.LockableBox, ["type"] = "actor", ["name"] = "LockableBox" });
                seed["storytemplate"]["states"].AsArray().Add(new System.Text.Json.Nodes.JsonObject { ["object"] = (int)ActorId.LockableBox, ["id"] = "chest", ["data"] = new System.Text.Json.Nodes.JsonObject() });
            }))
            {
                PlacePlayer();
                // The scene object carries the state id "chest", so it is tied to that actor.
                GameObject chest = SceneActor("chest");
                var container = chest.AddComponent<ItemContainerBehaviour>();
                // The container holds two bananas of a single entry.
                container.items = new[] { new ItemContainerBehaviour.Items { actorId = ActorId.Bananas, amount = 2 } };
                chest.SetActive(true);

                Click(chest);
                var panel = OpenedPanel<UGUIItemContainerController>("ItemContainerPanel");
                // The first container slot is filled over frames; its counter then shows 2.
                Assert.True(RunUntil(() => panel.containerSlots[0].Item != null));
                Assert.Equal(ActorId.Bananas, panel.containerSlots[0].Item.Actor.ActorId);
                Assert.Equal("2", panel.containerSlots[0].Item.instanceCounter.text);
                // Collect moves every container item to the backpack, closes the panel and marks
                // the chest empty.
                Click(panel.transform.Find("CollectButton").gameObject);

                Story story = session.Story;
                Assert.True(RunUntil(() => !UIController.Instance.IsPanelActive("ItemContainerPanel")));
                Assert.Equal(2, story.BackPack.GetActorsWithObjectId(ActorId.Bananas).Count());
                Assert.True(story.ActorMan.GetActorByStateId("chest").State.GetBool("empty"));
                // Thirty frames let both the backpack and the chest state be saved before the
                // story is loaded again.
                EngineStandIn.RunFrames(30);
                story = LoginAgain(session);
                Assert.Equal(2, story.BackPack.GetActorsWithObjectId(ActorId.Bananas).Count());
                // After the reload both changes are still there: two bananas and an empty chest.
                Assert.True(story.ActorMan.GetActorByStateId("chest").State.GetBool("empty"));
            }
        }

        /// <summary>
        /// Places the Omnimaat of the scene, which puts the act's items of the story data for sale, and opens its
        /// panel as the player in front of it does, once its first slot shows an item.
        /// </summary>
        static UGUIOmnimaatController OpenOmnimaat()
        {
            PlacePlayer();
            // The machine gets no state id; it only needs an ActorInfo.
            GameObject machine = SceneActor(null);
            var controller = machine.AddComponent<OmnimaatController>();
            machine.SetActive(true);
            // The wait ends once the Omnimaat shop holds the flashlight, which shows the act's
            // items are on sale.
            Assert.True(RunUntil(() => GameController.Story.ShopMan.GetShop(ShopId.Omnimaat).ContainsActorByObjectId(ActorId.Flashlight)));
            // Pressing the activator opens the panel, as the player in front of the machine does.
            controller.OnActivatorPressed();
            var omnimaat = OpenedPanel<UGUIOmnimaatController>("OmnimaatPanel");
            // The panel is returned only once its first slot shows an item.
            Assert.True(RunUntil(() => omnimaat.containerSlots[0].Item != null));
            return omnimaat;
        }

        [Fact]
        public void TheOmnimaatSellsTheActsItemsOfTheStoryData()
        {
            using (var session = Lotte())
            {
                var omnimaat = OpenOmnimaat();

                // Only the first slot is filled; every other slot stays empty.
                Assert.Equal(ActorId.Flashlight, omnimaat.containerSlots[0].Item.Actor.ActorId);
                Assert.All(omnimaat.containerSlots.Skip(1), slot => Assert.Null(slot.Item));
                // Hovering the slot fills the tooltip with the item's name.
                omnimaat.containerSlots[0].OnPointerEnter(new PointerEventData(EventSystem.current));
                Assert.Equal("Zaklamp", omnimaat.tooltip.label.text);
            }
        }

        [Fact]
        public void BuyingAShopItemSpendsItsPriceOnTheServerAndPutsItInTheBackpack()
        {
            using (var session = Lotte())
            {
                // Clicking the flashlight's slot opens the purchase widget with its price.
                Click(OpenOmnimaat().containerSlots[0].gameObject);

                UGUIPurchaseWidget purchase = null;
                Assert.True(RunUntil(() => (purchase = UnityEngine.Object.FindObjectOfType<UGUIPurchaseWidget>()) != null));
                Assert.Equal("Zaklamp", purchase.itemTitle.text);
                Assert.Equal("30", purchase.itemCost.text);
                // The confirm button shows, so the price can be paid.
                Assert.True(purchase.confirmButton.activeSelf);
                Click(purchase.confirmButton);

                Story story = session.Story;
                Assert.True(RunUntil(() => InBackpack(story, ActorId.Flashlight) != null));
                // 250 minus the price of 30 leaves 220 coins on the server.
                Assert.Equal(220, CoinsOnServer());
                // The profile follows the server's count over frames.
                Assert.True(RunUntil(() => ProfileMan.Instance.Profile.NbCoins == 220));
                // The bought item leaves the shop, so it cannot be bought twice.
                Assert.False(story.ShopMan.GetShop(ShopId.Omnimaat).ContainsActorByObjectId(ActorId.Flashlight));
                Assert.True(RunUntil(() => !UIController.Instance.IsPanelActive("DisplayItemPanel")));
            }
        }

        [Fact]
        public void EsmeraldasWagonShowsTheShopsItemsAndABoughtOneLeavesItForTheBackpack()
        {
            using (var session = Lotte())
            {
                // The wagon of the world scene: the chameleon, the slots for small and large items and a dummy of each size.
                PlacePlayer();
                // The wagon is inactive while its parts are built, so the controller starts with
                // all of them set.
                var wagon = new GameObject("EsmeraldaWagon");
                wagon.SetActive(false);
                var controller = wagon.AddComponent<EsmeraldaActorController>();
                controller.kameleon = Child(wagon, "Kameleon", typeof(Animator));
                // Two slots for small items and one for large ones.
                controller.smallPositions = new[] { Child(wagon, "Small1").transform, Child(wagon, "Small2").transform };
                controller.largePositions = new[] { Child(wagon, "Large1").transform };
                controller.dummies = Child(wagon, "Dummies").transform;
                Child(controller.dummies.gameObject, "SmallDummy", typeof(ShopPosition));
                // One dummy of each size; only the large one is flagged as a big store item.
                Child(controller.dummies.gameObject, "LargeDummy", typeof(ShopPosition)).GetComponent<ShopPosition>().isBigStoreItem = true;
                wagon.SetActive(true);

                // The act's sale item of the story data and Dierie's watering can stand on the small slots.
                Story story = session.Story;
                Actor binoculars = story.ActorMan.FindActorByObjectId(ActorId.Binoculars);
                // The binoculars must be shown and stand on a small slot before they are clicked.
                Assert.True(RunUntil(() => binoculars.HasActorInstance && binoculars.ActorInstance.activeInHierarchy
                    && controller.smallPositions.Contains(binoculars.ActorInstance.transform.parent)));
                Actor can = story.ActorMan.FindActorByObjectId(ActorId.WateringCan);
                // The watering can also stands on a small slot, so both small slots are used.
                Assert.True(RunUntil(() => can.HasActorInstance && controller.smallPositions.Contains(can.ActorInstance.transform.parent)));

                Click(binoculars.ActorInstance);
                UGUIPurchaseWidget purchase = null;
                Assert.True(RunUntil(() => (purchase = UnityEngine.Object.FindObjectOfType<UGUIPurchaseWidget>()) != null));
                // The binoculars cost 40: 250 - 40 leaves 210 on the server.
                Assert.Equal("40", purchase.itemCost.text);
                Click(purchase.confirmButton);

                // Once bought, the binoculars move to the backpack and their instance leaves the
                // wagon's small slots.
                Assert.True(RunUntil(() => InBackpack(story, ActorId.Binoculars) != null && !controller.smallPositions.Contains(binoculars.ActorInstance.transform.parent)));
                Assert.False(story.ShopMan.GetShop(ShopId.Esmeralda).ContainsActorByObjectId(ActorId.Binoculars));
                Assert.Equal(210, CoinsOnServer());
            }
        }

        [Fact]
        public void AnAudioStoryIsBoughtFromTheStoryPanelAndPlayed()
        {
            using (var session = Lotte())
            {
                // The scene's cameras: the player's and the one the story player glides to.
                new GameObject("Main Camera").AddComponent<Camera>().gameObject.AddComponent<SPPlayerCamera>();
                new GameObject("StoryCamera").AddComponent<Camera>().gameObject.AddComponent<StoryCamera>();
                // The load screen fades out at once, so the HUD can show before the starter is
                // clicked.
                UIController.Instance.FadeOutLoadScreen(0f);
                // The starter object opens the story panel when clicked.
                var starter = new GameObject("StoryStarter", typeof(UGUIStoryStarter));

                // Each listen is paid: the story is bought twice, and the player closed between.
                foreach (int coinsLeft in new[] { 225, 200 })
                {
                    // Each pass starts only with the HUD showing, i.e. after the previous pass
                    // closed both panels.
                    Assert.True(RunUntil(() => UIController.Instance.IsHUDShowing));
                    Click(starter);
                    var stories = OpenedPanel<UGUIStoryController>("StoryPanel");
                    Transform entry = null;
                    // The story's entry is the grid child named "1", awaited because the grid
                    // fills over frames.
                    Assert.True(RunUntil(() => (entry = stories.storyGrid.transform.Find("1")) != null));
                    Assert.Equal("De dappere ridder", entry.Find("Title").GetComponent<UnityEngine.UI.Text>().text);
                    Assert.Equal("25", entry.Find("PriceLabel").GetComponent<UnityEngine.UI.Text>().text);
                    Click(entry.Find("BuyButton").gameObject);
                    var question = OpenedQuestion();
                    Assert.Equal("Dit verhaal kost 25 munten. Wil je het bekijken?", question.textLabel.text);
                    // YES buys the story and opens the story player.
                    question.OnYesClicked();

                    var player = OpenedPanel<UGUIStoryPlayer>("StoryPlayerPanel");
                    Assert.Equal("De dappere ridder", player.titleLabel.text);
                    // The clip plays only after the panel opens, so its name is checked after the
                    // wait.
                    Assert.True(RunUntil(() => player.GetComponent<AudioSource>().isPlaying));
                    Assert.Equal("StoryKnight", player.GetComponent<AudioSource>().clip.name);
                    Assert.True(player.pauseButton.activeSelf);
                    Assert.Equal(coinsLeft, CoinsOnServer());
                    Click(player.transform.Find("CloseButton").gameObject);
                    // Closing the player asks once more; YES closes both the player and the story
                    // panel.
                    OpenedQuestion().OnYesClicked();
                    Assert.True(RunUntil(() => !UIController.Instance.IsPanelActive("StoryPlayerPanel") && !UIController.Instance.IsPanelActive("StoryPanel")));
                }
            }
        }

        [Fact]
        public void ABookOnTheShelfOpensOnItsSecondClickAndIsReportedAsRead()
        {
            using (var session = Lotte())
            {
                // The library as it holds the shelf with its book's slot, the spawn point out of sight where the
                // book's actor appears and the activator that opens the shelf's panel.
                BookshelfBook shelfBook = null;
                // The library is built each time its scene loads; shelfBook is assigned by this
                // callback, only after the load.
                EngineStandIn.RegisterScene(GlobalNames.BibliaSceneName, scene =>
                {
                    new GameObject("Main Camera", typeof(Camera), typeof(SPPlayerCamera));
                    new GameObject("outOfSightBookSpawn").AddComponent<ActorSpawnPoint>();
                    var slot = new GameObject("bibliashelfB_01");
                    // The slot is inactive while the book's fields are set, so BookshelfBook
                    // starts with its position name and label.
                    slot.SetActive(false);
                    slot.AddComponent<MeshRenderer>();
                    shelfBook = slot.AddComponent<BookshelfBook>();
                    shelfBook.GamePositionName = "bibliashelfB_01";
                    shelfBook.TitleLabel = new GameObject("Title").AddComponent<UnityEngine.UI.Text>();
                    slot.SetActive(true);
                    var activator = new GameObject("Bookshelf").AddComponent<PanelActivator>();
                    // The activator opens BookshelfPanel with the parameter string as given.
                    activator.panelName = "BookshelfPanel";
                    activator.param = "0,Bottom";
                });
                GameController game = GameController.Instance;
                game.LoadScene(GlobalNames.BibliaSceneName, "BibliaSpawn");
                Actor book = session.Story.ActorMan.GetActorByStateId("book_lornevel");
                // The load takes up to 900 frames; the book's actor must also have its instance at
                // the spawn point.
                Assert.True(EngineStandIn.RunUntil(() => !game.IsLoadingAScene && game.HasPlayer && book.HasActorInstance, 900));

                Click(GameObject.Find("Bookshelf"));
                var shelf = OpenedPanel<UGUIBookshelfController>("BookshelfPanel");
                // The shelf panel writes the book's title and author into the slot's label.
                Assert.Equal("Het verhaal van Lornevel\nDoor Kosmon", shelfBook.TitleLabel.text);
                // The first click on the book does not open its display.
                shelf.OnBookClick(shelfBook);
                Assert.False(UIController.Instance.IsPanelActive("DisplayItemPanel"));
                // The second click opens the book widget, reads the book and marks its state.
                shelf.OnBookClick(shelfBook);

                UGUIBookWidget widget = null;
                Assert.True(RunUntil(() => (widget = UnityEngine.Object.FindObjectOfType<UGUIBookWidget>()) != null));
                Assert.Equal("Het verhaal van Lornevel\n\nLang geleden bouwden de kwetons een toren. Zo begon Lornevel.", widget.bookTextLabel.text);
                Assert.True(book.State.GetBool("bookread"));
                // The story reports the read as the action "read_book", awaited because it is
                // posted over frames.
                Assert.True(RunUntil(() => PlayerTests.PostedActions().Contains("read_book")));
            }
        }

        /// <summary>
        /// Turns each dial of the pin code panel to the given position (a dial starts before its first option)
        /// and presses the submit button.
        /// </summary>
        static void DialPincode(PinCodePasswordPanelController panel, int symbol, int color, int number, int letter)
        {
            // Each pair is the dial button's name and the position to turn it to.
            foreach (var dial in new[] { ("SymbolButton", symbol), ("ColorButton", color), ("NumberButton", number), ("LetterButton", letter) })
            {
                // The loop clicks position + 1 times, because a dial starts before its first
                // option. Worked example: (0, 3, 4, 1) clicks the symbol 1 time, colour 4, number
                // 5 and letter 2 times.
                for (int i = 0; i <= dial.Item2; i++)
                {
                    Click(panel.transform.Find(dial.Item1).gameObject);
                }
            }
            // Submit checks the code in entry mode, or sets it in generate mode.
            Click(panel.submitButton);
        }

        [Fact]
        public void APinCodeSetOnThePinPanelOpensItAfterwardsAndAWrongOneDoesNot()
        {
            using (var session = Lotte())
            {
                // In generate mode the dialled code becomes the child's pin code.
                var setting = OpenPanel<PinCodePasswordPanelController>("PinCodePasswordPanel", new PinCodePasswordPanelParams { generatePincodeMode = true });
                DialPincode(setting, 0, 3, 4, 1);
                Assert.True(setting.AccessGranted);
                Assert.True(RunUntil(() => !UIController.Instance.IsPanelActive("PinCodePasswordPanel")));
                // Setting a code puts the pin code tablet in the backpack.
                Assert.True(RunUntil(() => session.Story.BackPack.ContainsActorByObjectId(ActorId.PinCodeTablet)));
                Profile profile = ProfileMan.Instance.Profile;
                // The dialled positions give symbol 0, colour 3, number 4 and letter "b".
                Assert.Equal((0, 3, 4, "b"), (profile.PinCodeSymbolIndex, profile.PinCodeColorIndex, profile.PinCodeNumber, profile.PinCodeLetter));

                var wrong = OpenPanel<PinCodePasswordPanelController>("PinCodePasswordPanel", new PinCodePasswordPanelParams());
                // Every dial differs from the set code, so access must be denied.
                DialPincode(wrong, 2, 1, 7, 10);
                // Thirty frames give the panel time to grant access if it ever would.
                EngineStandIn.RunFrames(30);
                Assert.False(wrong.AccessGranted);
                wrong.OnExitClicked();
                Assert.True(RunUntil(() => !UIController.Instance.IsPanelActive("PinCodePasswordPanel")));

                // Logged in again, the code comes from the server.
                EngineStandIn.RunFrames(30);
                LoginAgain(session);
                var entering = OpenPanel<PinCodePasswordPanelController>("PinCodePasswordPanel", new PinCodePasswordPanelParams());
                // The same positions grant access again after the code is loaded from the server.
                DialPincode(entering, 0, 3, 4, 1);
                Assert.True(entering.AccessGranted);
            }
        }

        static GameObject Child(GameObject parent, string name, params Type[] components)
        {
            var child = new GameObject(name, components);
            // With worldPositionStays false the child keeps its local position, so it sits at its
            // parent's origin.
            child.transform.SetParent(parent.transform, false);
            return child;
        }

        /// <summary>
        /// The key room's "3D GUI" that the dress room panel works with: the avatar camera, the look target, the
        /// gender change particles and the part picker with its item template.
        /// </summary>
        static void PlaceDressRoom()
        {
            var gui = new GameObject("3D GUI");
            // The root is inactive while its children are built and is enabled last.
            gui.SetActive(false);
            Child(gui, "AvatarPictureCam", typeof(Camera));
            Child(gui, "PictureLookTarget");
            Child(Child(gui, "GenderChangeParticles"), "small stars base", typeof(ParticleSystem));
            Child(gui, "explosion master", typeof(ParticleSystem));
            GameObject picker = Child(gui, "PartPicker");
            // The part item template is not parented to the GUI; the picker builds its items from
            // it.
            var template = new GameObject("PartItem");
            var item = template.AddComponent<UGUIPartPickerItem>();
            item.myDisplayPanel = Child(template, "Display", typeof(MeshRenderer));
            item.mySelectedPanel = Child(template, "Selected", typeof(MeshRenderer));
            item.myCostPanel = Child(template, "Cost");
            item.myCostLabel = Child(item.myCostPanel, "Label").AddComponent<UnityEngine.UI.Text>();
            var partPicker = picker.AddComponent<UGUICustomisationPartPicker>();
            partPicker.displayItem = template;
            partPicker.itemPath = picker.AddComponent<iTweenPath>();
            // The picker's path runs left, centre, right, so three nodes are laid out.
            partPicker.itemPath.nodes.AddRange(new[] { Vector3.left, Vector3.zero, Vector3.right });
            gui.SetActive(true);
        }

        /// <summary>
        /// The key room's lift: the platform with its trigger, its down arrow, its animations and sounds, the room
        /// below with its camera, and the UI it shows on the way.
        /// </summary>
        static GameObject PlaceLift(GameObject playerCamera)
        {
            var platform = new GameObject("Platform", typeof(BoxCollider));
            // The platform is inactive until all its fields are set.
            platform.SetActive(false);
            var lift = platform.AddComponent<KeyRoomPlatformController>();
            lift.AnimationObject = Child(platform, "PlatformAnimation", typeof(Animation));
            lift.arrows = Child(platform, "Arrows");
            // The down arrow is a child of the arrows, and goUp false makes it send the lift down.
            var down = Child(lift.arrows, "ArrowDown", typeof(BoxCollider)).AddComponent<KeyRoomPlatformArrowController>();
            down.arrowVisual = Child(down.gameObject, "Arrow");
            down.controller = lift;
            down.goUp = false;
            lift.customisationRoom = Child(platform, "CustomisationRoom");
            lift.TargetCamera = Child(lift.customisationRoom, "DressRoomCamera", typeof(Camera));
            lift.UIObject = Child(platform, "PlatformUI", typeof(Animation));
            // The lift switches from the player's camera to the dress room camera.
            lift.PlayerCamera = playerCamera;
            // An empty array: nothing is hidden on the way down.
            lift.objectsToHideOnDescend = new GameObject[0];
            lift.platformTransform = platform.transform;
            lift.descendToDressing = new AnimationClip { name = "DescendToDressing" };
            lift.inAnimation = new AnimationClip { name = "UIIn" };
            lift.idleAnimation = new AnimationClip { name = "UIIdle" };
            lift.outAnimation = new AnimationClip { name = "UIOut" };
            // One short mono clip (4410 samples at 44100 Hz, a tenth of a second) serves all four
            // sounds.
            lift.openSound = lift.inAnimationSound = lift.outAnimationSound = lift.closeSound = AudioClip.Create("lift", 4410, 1, 44100, false);
            platform.SetActive(true);
            // Two frames let the lift start before it is returned.
            EngineStandIn.RunFrames(2);
            return platform;
        }

        [Fact]
        public void AClothBoughtInTheDressRoomIsPaidOnTheServerAndWornAfterwards()
        {
            using (var session = Lotte())
            {
                // The player's camera, which the world scene brings.
                var camera = new GameObject("Main Camera");
                camera.AddComponent<Camera>();
                camera.AddComponent<SPPlayerCamera>();
                // The camera outlives the scene load of Initia, as the world scene's camera does.
                UnityEngine.Object.DontDestroyOnLoad(camera);
                GameController game = GameController.Instance;
                game.LoadScene("Initia", "InitiaSpawn");
                // The wait ends when the scene is loaded and the player exists and is loaded.
                Assert.True(EngineStandIn.RunUntil(() => !game.IsLoadingAScene && game.HasPlayer && game.PlayerCreator.IsPlayerLoaded, 900));
                PlaceDressRoom();
                // The player steps on the key room's lift and clicks its down arrow: the lift goes down and opens the
                // dress room.
                GameObject lift = PlaceLift(camera);
                // The player's collider enters the platform's trigger, as stepping on it does.
                lift.SendMessage("OnTriggerEnter", game.Player.GetComponent<Collider>());
                Click(lift.GetComponentInChildren<KeyRoomPlatformArrowController>().gameObject);
                var dressRoom = OpenedPanel<UGUICustomisationPanelController>("CustomisationPanel");

                // The shirts: lotte's own and the one for sale.
                Transform shirt = null;
                // The picker builds its items over frames; the shirt is clicked once it exists and
                // the UI is not busy.
                Assert.True(RunUntil(() => (shirt = GameObject.Find("PartPicker").transform.Find("shirt_02")) != null && !UIController.Instance.IsBusy));
                Click(shirt.gameObject);
                Assert.True(RunUntil(() => dressRoom.purchaseOptionControl.activeSelf && !UIController.Instance.IsBusy));
                // The shirt costs 30: 250 - 30 leaves 220.
                Assert.Equal("30", dressRoom.purchasePriceLabels[0].text);
                Click(dressRoom.purchaseOptionControl.transform.Find("BuyButton").gameObject);
                // BUY first shows a confirmation prompt; YES pays for the shirt.
                Assert.True(dressRoom.confirmPurchasePrompt.activeSelf);
                Click(dressRoom.confirmPurchasePrompt.transform.Find("YesButton").gameObject);

                Assert.True(RunUntil(() => ProfileMan.Instance.Profile.NbCoins == 220));
                Assert.Equal(220, CoinsOnServer());
                // The closing click waits until the purchase is done, or the panel would still be
                // busy.
                Assert.True(RunUntil(() => !UIController.Instance.IsBusy));
                Click(dressRoom.closeButton);

                Assert.True(RunUntil(() => !UIController.Instance.IsPanelActive("CustomisationPanel")));
                // Logged in again, the avatar wears the bought shirt.
                EngineStandIn.RunFrames(30);
                LoginAgain(session);
                // After the reload, lotte's profile wears shirt_02.
                Assert.Equal("shirt_02", ProfileMan.Instance.Profile.GetFemaleConfig("Shirt"));
            }
        }

        /// <summary>
        /// sem (grade 4) logs in and enters Vernie, which holds the player's camera and the objects that place adds.
        /// </summary>
        static Story SemInVernie(GameSession session, Action place)
        {
            // Class number 3 with password "kers" is sem, grade 4.
            Story story = session.Login(3, "kers");
            // The scene is registered before it loads, so place runs while Vernie is built.
            EngineStandIn.RegisterScene("Vernie", scene =>
            {
                new GameObject("Main Camera", typeof(Camera), typeof(SPPlayerCamera));
                place();
            });
            GameController game = GameController.Instance;
            game.LoadScene("Vernie", "Spawn");
            // The wait ends when the load is done, the player exists and the actors have started.
            Assert.True(EngineStandIn.RunUntil(() => !game.IsLoadingAScene && game.HasPlayer && story.ActorMan.AreActorsStarted, 900));
            return story;
        }

        /// <summary>
        /// The colour wheel as its scene holds it: the zone with its water, the wheel's three colours, each with its
        /// paint bucket that chooses it and its particles, and the spawn points of the seven mixed buckets.
        /// </summary>
        static ColorWheelZoneController PlaceColorWheel()
        {
            var zoneObject = new GameObject("ColorWheelZone", typeof(BoxCollider));
            zoneObject.SetActive(false);
            var zone = zoneObject.AddComponent<ColorWheelZoneController>();
            GameObject Bucket(string name, Color color)
            {
                // Each bucket is a trigger for one colour of the wheel, tied to the zone.
                var trigger = new GameObject("ColorWheelBucket" + name, typeof(BoxCollider), typeof(Animator)).AddComponent<ColorTrigger>();
                (trigger.CWZcontroller, trigger.color) = (zone, color);
                return trigger.gameObject;
            }
            (zone.colorWheelBucketRed, zone.colorWheelBucketYellow, zone.colorWheelBucketBlue) = (Bucket("Red", new Color(1, 0, 0, 0)), Bucket("Yellow", new Color(1, 1, 0, 0)), Bucket("Blue", new Color(0, 0, 1, 0)));
            (zone.colorWheelRed, zone.colorWheelYellow, zone.colorWheelBlue) = (new GameObject("Red"), new GameObject("Yellow"), new GameObject("Blue"));
            (zone.colorWheelParticlesRed, zone.colorWheelParticlesYellow, zone.colorWheelParticlesBlue) = (new GameObject("RedParticles", typeof(ParticleSystem)), new GameObject("YellowParticles", typeof(ParticleSystem)), new GameObject("BlueParticles", typeof(ParticleSystem)));
            (zone.water, zone.playerPosition, zone.gameCameraPosition) = (new GameObject("Water", typeof(MeshRenderer)), new GameObject("PlayerPosition"), new GameObject("GameCamera"));
            // Seven spawn points, one for each mixed bucket.
            zone.spawnPoints = Enumerable.Range(0, 7).Select(i => new GameObject("BucketSpawn" + i, typeof(ActorSpawnPoint))).ToArray();
            // The wheel's colours fade back after two seconds.
            zone.resetTime = 2f;
            // The zone is enabled only after every field is set.
            zoneObject.SetActive(true);
            return zone;
        }

        [Fact]
        public void TheColourWheelGivesTheBucketOfTwoColoursMixedAndOfOneColourAlone()
        {
            using (var session = new GameSession(StandInServer.DefaultSeed()))
            {
                ColorWheelZoneController zone = null;
                Story story = SemInVernie(session, () => zone = PlaceColorWheel());
                // Clicking the zone enters the game, which switches the HUD to its exitable mode.
                Click(zone.gameObject);
                Assert.True(RunUntil(() => UIController.Instance.GetCurrentHudConfig().Mode == HudMode.Exitable));

                // Green is mixed a second time: the bucket taken the first time frees its place, so a second one comes.
                var green = (new[] { zone.colorWheelBucketYellow, zone.colorWheelBucketBlue }, ActorId.BucketGreen);
                // Three rounds: green from yellow and blue, red from red alone, then green again.
                foreach (var (colours, mixed) in new[] { green, (new[] { zone.colorWheelBucketRed }, ActorId.BucketRed), green })
                {
                    // The round's time is recorded before the colours are chosen, so the wait
                    // below can tell when the wheel has faded back.
                    float chosen = Time.time;
                    // Every colour bucket of the round is clicked, one by one.
                    Array.ForEach(colours, Click);
                    Actor bucket = null;
                    // The bucket is clickable once the zone made it a ColorBucket; one taken before keeps its instance in
                    // the backpack, so only a bucket not in the backpack is a new one.
                    Assert.True(RunUntil(() => (bucket = story.ActorMan.FindActorsByObjectId(mixed).FirstOrDefault(a => a.HasActorInstance && a.ActorInstance.GetComponent<ColorBucket>() != null && !story.BackPack.ContainsActor(a.Id))) != null));
                    // Clicking the bucket's instance takes it into the backpack.
                    Click(bucket.ActorInstance);
                    // The next round starts only after the reset time plus the fade time, once the
                    // wheel is clear.
                    Assert.True(RunUntil(() => story.BackPack.ContainsActor(bucket.Id) && Time.time > chosen + zone.resetTime + zone.fadeTime));
                }
            }
        }

        [Fact]
        public void TheUltravioletCameraUsedOnAPhotographablePutsItsPhotoInTheBackpack()
        {
            using (var session = new GameSession(StandInServer.DefaultSeed()))
            {
                // The first suit, which a photo with the ultraviolet camera shows.
                Story story = SemInVernie(session, () => new GameObject("SuitOne").AddComponent<UVPhotographable>().resultingPhoto = ActorId.PhotoSuitOne);
                var ssr = new StateSaveRequest();
                // The camera is added to the backpack without the acquire display.
                story.ActorMan.FindActorByObjectId(ActorId.UltravioletCamera).AddToBackPack(ssr, AddToBackpackAcquireOption.Never);
                // The added item is only saved when the request is executed.
                ssr.Execute();

                // Picking the camera at the use indicator uses it on the photographable.
                PickAtTheUseIndicator(ActorId.UltravioletCamera);
                Assert.True(RunUntil(() => story.BackPack.ContainsActorByObjectId(ActorId.PhotoSuitOne)));
            }
        }

        [Fact]
        public void TheClawMachinePlaysPaidRoundsUntilItDropsARewardThatGoesToTheBackpack()
        {
            using (var session = Lotte())
            {
                // Arcadia's claw machine: the lever with its clips, the claw, the chute, the coin, the hand and the
                // spawn point of the rewards.
                PlacePlayer();
                var lever = new GameObject("Hendel", typeof(Animation), typeof(AudioSource));
                // The lever is inactive while its parts are built.
                lever.SetActive(false);
                var claw = lever.AddComponent<ArcadiaHendelBehaviour>();
                (claw.Down, claw.Up, claw.chuteClip) = (new AnimationClip { name = "Down" }, new AnimationClip { name = "Up" }, new AnimationClip { name = "Chute" });
                (claw.grijperAnimation, claw.chuteAnimation) = (Child(lever, "Grijper", typeof(Animation)), Child(lever, "Chute", typeof(Animation)));
                (claw.priceCoin, claw.handPhysics) = (Child(lever, "Coin"), Child(lever, "Hand", typeof(BoxCollider)).GetComponent<BoxCollider>());
                claw.teddySpawnpoint = Child(lever, "TeddySpawn", typeof(ActorSpawnPoint)).transform;
                var clips = lever.GetComponent<Animation>();
                // The Down clip is the animation's default clip.
                clips.clip = claw.Down;
                lever.SetActive(true);

                // Each round that drops nothing leaves the slot empty; the reward is dropped before the lever goes up.
                Actor reward = null;
                int rounds = 0;
                // Rounds are played until one drops a reward.
                while (reward == null)
                {
                    // Each round starts only when no clip is playing, i.e. the previous round has
                    // ended.
                    Assert.True(RunUntil(() => !clips.isPlaying));
                    Click(lever);
                    rounds++;
                    // The reward is dropped before the lever goes up, so once Up plays, a reward
                    // of this round is already spawned.
                    Assert.True(RunUntil(() => clips.IsPlaying("Up")));
                    // The spawned actors are checked for a CollectibleItem; none means the round
                    // dropped nothing.
                    reward = session.Story.ActorMan.GetSpawnedActors().FirstOrDefault(actor => actor.ActorInstance.GetComponent<CollectibleItem>() != null);
                }
                // The reward is one of the machine's own rewards.
                Assert.Contains(reward.ActorId, claw.rewards);
                // Each round costs 10 coins. Worked example: a reward in the third round leaves
                // 250 - 30 = 220.
                Assert.Equal(250 - 10 * rounds, CoinsOnServer());
                Click(reward.ActorInstance);
                // Clicking the reward puts it in the backpack.
                Assert.True(RunUntil(() => session.Story.BackPack.ContainsActor(reward.Id)));
            }
        }

        [Fact]
        public void APlantWateredThreeTimesGivesItsStrawberryOnTheFourthClick()
        {
            using (var session = Lotte())
            {
                // Esmeralda's watering can in the backpack, filled at the water pump.
                PlacePlayer();
                Story story = session.Story;
                var ssr = new StateSaveRequest();
                // The can is added to the backpack without the acquire display.
                story.ActorMan.FindActorByObjectId(ActorId.WateringCan).AddToBackPack(ssr, AddToBackpackAcquireOption.Never);
                var pump = new GameObject("WaterPump", typeof(Animation), typeof(AudioSource), typeof(ParticleSystem)).AddComponent<WaterPump>();
                (pump.useStream, pump.wateringCanPrefab, pump.wateringCanLocation) = (pump.GetComponent<ParticleSystem>(), new GameObject("PumpCan"), pump.transform);
                // The pump receives the can as a picked item, which fills it.
                pump.SendMessage("OnItemPicked", new ItemPickedParams(ssr, InBackpack(story, ActorId.WateringCan), pump.gameObject));
                // The backpack addition and the filling are saved together when the request runs.
                ssr.Execute();

                // The plant of the scene, with its stage models, its fruit and the can that pours.
                GameObject plant = SceneActor(story.ActorMan.FindActorByObjectId(ActorId.Plant).Id);
                var growing = plant.AddComponent<PlantBehaviour>();
                growing.phasesParent = Child(plant, "Phases").transform;
                // Four stage objects, named "0" to "3".
                foreach (string stage in new[] { "0", "1", "2", "3" })
                {
                    Child(growing.phasesParent.gameObject, stage);
                }
                (growing.fruitObject, growing.wateringCanPrefab) = (Child(plant, "Fruit"), new GameObject("PouringCan", typeof(Animation)));
                // The plant is enabled once its stages, fruit and pouring can are set.
                plant.SetActive(true);
                // Clicked once each stage shows: three times watered, then harvested.
                foreach (string stage in new[] { "0", "1", "2", "3" })
                {
                    // The names of the active stages are concatenated, so the wait holds only when
                    // the one stage is active: stage 1 alone gives "1", but stages 1 and 2
                    // together give "12".
                    Assert.True(RunUntil(() => string.Concat(growing.phasesParent.Cast<Transform>().Where(phase => phase.gameObject.activeSelf).Select(phase => phase.name)) == stage));
                    // Clicks at stages 0, 1 and 2 water the plant; the click at stage 3 harvests
                    // it.
                    Click(plant);
                }

                Assert.True(RunUntil(() => InBackpack(story, ActorId.Strawberry) != null));
                Assert.False(growing.fruitObject.activeSelf);
                // Three waterings leave the can with zero charges.
                Assert.Equal(0, InBackpack(story, ActorId.WateringCan).State.GetNumber("charges"));
                // The harvest is posted as the action "harvest", which arrives over frames.
                Assert.True(RunUntil(() => PlayerTests.PostedActions().Contains("harvest")));
            }
        }

        [Fact]
        public void AnEmptyFlashlightPickedAtTheChargerIsChargedToItsMaxchargeAndSaved()
        {
            using (var session = Lotte())
            {
                // The store room gives the flashlight, empty; the charger of the scene has the anchor of its use
                // indicator.
                PlacePlayer();
                // The flashlight is given empty, as the store room gives it.
                Actor flashlight = FlashlightGiver.GiveFlashlight();
                var charger = new GameObject("Charger");
                charger.SetActive(false);
                Child(charger, "ChargerAnchor");
                // The charger anchors its use indicator at the child named ChargerAnchor.
                charger.AddComponent<ElectronicsCharger>().anchor = "ChargerAnchor";
                charger.SetActive(true);

                // Picking the flashlight at the charger's indicator starts the charge.
                PickAtTheUseIndicator(ActorId.Flashlight);

                // The charge reaches its maximum of 100.
                Assert.True(RunUntil(() => flashlight.State.GetNumber("charge") == 100));
                // Thirty frames let the charge be saved before the reload.
                EngineStandIn.RunFrames(30);
                Assert.Equal(100, InBackpack(LoginAgain(session), ActorId.Flashlight).State.GetNumber("charge"));
            }
        }
    }
}
