using System.Linq;
using System.Reflection;
using System.Text.Json.Nodes;
using Lornevel.Story;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Lornevel.Tests
{
    /// <summary>
    /// A dialog as the game plays it: Story.StartDialog hands it to the dialog manager, which leaves out
    /// the entries whose condition fails (DialogConditionParser) and opens the dialog panel; the panel
    /// runs it to its end, and the end is announced and the dialog's state saved on the server.
    /// </summary>
    public class DialogTests
    {
        const string Title = "PA1_KosmonAsks";
        const int DialogObjectId = 3001;
        const string WavesTitle = "PA1_KosmonWaves";
        const int WavesObjectId = 3002;

        // Kosmon asks; of the three answers the third needs {knowssecret}, which the dialog state does
        // not have, and the quest ConvinceKosmon completed. The first answer sets choseyes and leads to Kosmon's goodbye; the second ends it.
        const string Dialogs = "[{\"title\":\"" + Title + "\",\"entries\":["
            + "{\"id\":0,\"title\":\"START\",\"links\":[1]},"
            + "{\"id\":1,\"actor\":\"Kosmon\",\"text\":\"kosmon_asks\",\"links\":[2]},"
            + "{\"id\":2,\"title\":\"Antwoorden\",\"links\":[3,4,5]},"
            + "{\"id\":3,\"actor\":\"Player\",\"text\":\"answer_yes\",\"commands\":\"{choseyes.true}\",\"links\":[6]},"
            + "{\"id\":4,\"actor\":\"Player\",\"text\":\"answer_no\",\"exit\":true},"
            + "{\"id\":5,\"actor\":\"Player\",\"text\":\"answer_secret\",\"condition\":\"{knowssecret} and {PA3_ConvinceKosmon.completed}\",\"links\":[6]},"
            + "{\"id\":6,\"actor\":\"Kosmon\",\"text\":\"kosmon_bye\"}]},"
            + "{\"title\":\"" + WavesTitle + "\",\"entries\":[{\"id\":0,\"title\":\"START\",\"links\":[1]},{\"id\":1,\"actor\":\"Kosmon\",\"text\":\"kosmon_waves\"}]}]";

        public DialogTests()
        {
            TestEnvironment.Prepare();
        }

        // Child 101 in grade 6 (Planetapie), whose story has the dialog and a state for it.
        static GameSession Planetapie()
        {
            JsonObject seed = StandInServer.DefaultSeed();
            seed["children"][0]["grade"] = 6;
            seed["quests"] = new JsonArray(GameSession.QuestRecord(QuestId.PA3_ConvinceKosmon, "ConvinceKosmon", 6, "talkedtokosmon"));
            JsonObject story = seed["storytemplate"].AsObject();
            // Kosmon (a game object of the seed) speaks; the dialog waits for his prefab, which the shipped story data names.
            story["states"].AsArray().Add(new JsonObject { ["object"] = (int)ActorId.Kosmon, ["id"] = "kosmon", ["data"] = new JsonObject { ["prefab"] = "kosmon" } });
            story["gameObjects"].AsArray().Add(new JsonObject { ["id"] = DialogObjectId, ["type"] = "dialog", ["name"] = Title });
            story["states"].AsArray().Add(new JsonObject { ["object"] = DialogObjectId, ["id"] = "dialog_" + Title, ["data"] = new JsonObject() });
            story["gameObjects"].AsArray().Add(new JsonObject { ["id"] = WavesObjectId, ["type"] = "dialog", ["name"] = WavesTitle });
            story["states"].AsArray().Add(new JsonObject { ["object"] = WavesObjectId, ["id"] = "dialog_" + WavesTitle, ["data"] = new JsonObject() });
            return new GameSession(seed, "Planetapie", Dialogs);
        }

        [Fact]
        public void ADialogRunsFromStartThroughTheChosenAnswerToItsEndAndItsStateIsSaved()
        {
            using (GameSession game = Planetapie())
            {
                Lornevel.Story.Story story = game.Login(1, "appel");
                PlacePlayer();
                DialogMessageArgs ended = null;
                Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, a => ended = a);

                story.StartDialog(Title);
                UGUIDialogPanelController panel = null;
                Assert.True(GameSession.RunUntil(() => (panel = Object.FindObjectOfType<UGUIDialogPanelController>()) != null && panel.npcTalkWindow.gameObject.activeSelf));
                Assert.Equal("kosmon_asks", panel.npcTalkWindow.talkLabel.text);

                // The answer whose condition fails is not offered.
                panel.OnTalkWindowClicked();
                UGUIDialogAnswerButton[] answers = panel.answerWindow.GetComponentsInChildren<UGUIDialogAnswerButton>();
                Assert.Equal(new[] { "answer_no", "answer_yes" }, answers.Select(a => a.answerText.text).OrderBy(t => t));

                answers.Single(a => a.answerText.text == "answer_yes").SendMessage("OnAnswerClicked");
                Assert.Equal("answer_yes", panel.playerTalkWindow.talkLabel.text);
                panel.OnTalkWindowClicked();
                Assert.Equal("kosmon_bye", panel.npcTalkWindow.talkLabel.text);
                Assert.Null(ended);
                panel.OnTalkWindowClicked();

                Assert.NotNull(ended);
                Assert.Equal(Title, ended.dialog);
                Assert.Equal(6, ended.node);
                Assert.True(story.DialogMan.IsDialogFinished(Title));
                Assert.True(GameSession.RunUntil(() => !story.DialogMan.GetDialogState(Title).IsDirty));

                // Loaded again, the story knows the dialog was played and what was answered.
                GameController.Instance.ResetStory();
                story = game.Login(1, "appel");
                DialogState state = story.DialogMan.GetDialogState(Title);
                Assert.True(state.IsFinished);
                Assert.True(state.GetBool("choseyes"));
            }
        }

        [Fact]
        public void EntriesWhoseConditionHoldsAreOfferedAndAnExitAnswerEndsTheDialogAtOnce()
        {
            using (GameSession game = Planetapie())
            {
                Lornevel.Story.Story story = game.Login(1, "appel");
                PlacePlayer();
                story.DialogMan.GetDialogState(Title).SetBool("knowssecret", true);
                story.QuestMan.CompleteCondition(QuestId.PA3_ConvinceKosmon, "talkedtokosmon", new StateSaveRequest());
                DialogMessageArgs ended = null;
                Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, a => ended = a);

                story.StartDialog(Title);
                UGUIDialogPanelController panel = null;
                Assert.True(GameSession.RunUntil(() => (panel = Object.FindObjectOfType<UGUIDialogPanelController>()) != null && panel.npcTalkWindow.gameObject.activeSelf));
                panel.OnTalkWindowClicked();
                UGUIDialogAnswerButton[] answers = panel.answerWindow.GetComponentsInChildren<UGUIDialogAnswerButton>();
                Assert.Equal(new[] { "answer_no", "answer_secret", "answer_yes" }, answers.Select(a => a.answerText.text).OrderBy(t => t));

                answers.Single(a => a.answerText.text == "answer_no").SendMessage("OnAnswerClicked");
                Assert.NotNull(ended);
                Assert.Equal(4, ended.node);
                Assert.True(story.DialogMan.IsDialogFinished(Title));
            }
        }

        [Fact]
        public void ADialogAskedWhileAnotherIsOpenDoesNotOpenAndEndsNothing()
        {
            using (GameSession game = Planetapie())
            {
                Lornevel.Story.Story story = game.Login(1, "appel");
                PlacePlayer();
                UGUIDialogPanelController panel = Show(story, Title);
                // The dialog panel is open already: the second dialog does not show.
                story.StartDialog(WavesTitle);
                Assert.Equal(Title, story.DialogMan.CurrentDialog.Title);

                DialogMessageArgs ended = null;
                Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, a => ended = a);
                panel.OnTalkWindowClicked();
                panel.answerWindow.GetComponentsInChildren<UGUIDialogAnswerButton>().Single(a => a.answerText.text == "answer_no").SendMessage("OnAnswerClicked");
                Assert.Equal(Title, ended.dialog);
                Assert.True(story.DialogMan.IsDialogFinished(Title));
                Assert.False(story.DialogMan.IsDialogFinished(WavesTitle));
            }
        }

        [Fact]
        public void TalkingToTomteAgainAfterHisCleaningMissionKeepsTheGarbageCountedSoFar()
        {
            // Child 101 in grade 2 (Boomenie), in act 4: the waterfall repair is under way and Tomte gives the cleaning mission.
            JsonObject seed = StandInServer.DefaultSeed();
            seed["children"][0]["grade"] = 2;
            seed["quests"] = new JsonArray(
                GameSession.QuestRecord(QuestId.BA4_RepairWaterfall, "RepairWaterfall", 2, "reapairedwaterfall"),
                GameSession.QuestRecord(QuestId.BA4_CleanWaterfall, "CleanWaterfall", 2, "cleanedwaterfall"));
            using (var game = new GameSession(seed, "Boomenie"))
            {
                Lornevel.Story.Story story = game.Login(1, "appel");
                story.QuestMan.AssignQuest(QuestId.BA4_RepairWaterfall, new StateSaveRequest());
                // Tomte, the five trash heaps and the Curon scene as the story holds them.
                story.ActorMan.AddActor(JSONObject.Parse("{\"id\":\"tomte\",\"data\":{}}"), JSONObject.Parse("{\"id\":" + (int)ActorId.Tomte + ",\"name\":\"Tomte\"}"));
                foreach (string heap in InstanceIds.TrashHeaps)
                {
                    story.ActorMan.AddActor(JSONObject.Parse("{\"id\":\"" + heap + "\",\"data\":{}}"), JSONObject.Parse("{\"id\":9301,\"name\":\"TrashHeap\"}"));
                }
                story.SceneStateMan.AddSceneState(JSONObject.Parse("{\"id\":\"curon\",\"data\":{\"disposedGarbage\":20}}"), JSONObject.Parse("{\"id\":9300,\"name\":\"" + GlobalNames.BoomenieCuronSceneName + "\"}"));
                SceneState curon = story.SceneStateMan.GetSceneState(GlobalNames.BoomenieCuronSceneName);
                PlacePlayer();

                Actor tomte = story.ActorMan.GetActorByStateId("tomte");
                var loader = ScriptableObject.CreateInstance<SBB_Tomte_GarbageCleaning_Loader>();
                loader.SetActor(tomte);
                loader.SetActiveStoryState();
                GameObject instance = ItemTests.SceneActor(tomte.Id);
                instance.SetActive(true);
                instance.AddComponent<SBB_Tomte_GarbageCleaning>().Init(tomte);

                // His mission dialog ends on a late node: the quest is given, the counter starts at 21 and the heaps can be cleaned.
                EndTomtesDialog(instance, 31);
                Assert.True(story.QuestMan.IsAssigned(QuestId.BA4_CleanWaterfall));
                Assert.Equal(21, (int)curon.GetNumber("disposedGarbage"));
                Assert.True(story.ActorMan.GetActorByStateId(InstanceIds.TrashHeaps[0]).State.GetBool("canBeCleaned"));

                // Ten more are thrown away; talked to again, his dialog ends on a late node once more.
                curon.SetNumber("disposedGarbage", 31);
                EndTomtesDialog(instance, 33);
                Assert.Equal(31, (int)curon.GetNumber("disposedGarbage"));
            }
        }

        // Tomte clicked; his mission dialog (not in the test's story data) ends on the node, as DialogManager announces it.
        static void EndTomtesDialog(GameObject tomte, int node)
        {
            Assert.True(EngineStandIn.Click(tomte));
            Messenger.Broadcast(Messages.DialogEnded, new DialogMessageArgs { dialog = DialogNames.BA4_TomteGeeftMissieOpruimen, node = node, ssr = new StateSaveRequest() });
        }

        // Starts the dialog as the story does; the panel once it shows the dialog's first entry.
        static UGUIDialogPanelController Show(Lornevel.Story.Story story, string title)
        {
            story.StartDialog(title);
            UGUIDialogPanelController panel = null;
            Assert.True(GameSession.RunUntil(() => (panel = Object.FindObjectOfType<UGUIDialogPanelController>()) != null && panel.npcTalkWindow.gameObject.activeSelf));
            return panel;
        }

        // The world's player, as PlayerGenerator.CreatePlayer leaves it once the avatar is built (the
        // test has no avatar bundles): a character with its controller, which the dialog panel stops and
        // the UI suspends while the panel is open.
        internal static void PlacePlayer()
        {
            var character = new GameObject("Player");
            character.AddComponent<Animator>();
            character.AddComponent<CharacterController>();
            character.AddComponent<PlayerController>();
            typeof(PlayerGenerator).GetField("character", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(PlayerGenerator.Instance, character);
        }
    }
}
