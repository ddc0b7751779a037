/*
 * Exercises scene objects. The first test adds the flowers-for-bees quest and two dialog objects
 * with their states to the seed, logs in, records two earlier flowers in the bee dialog's state,
 * builds a bee with its behaviour, sends it OnItemPicked with a flower and runs the game until the
 * dialog panel's NPC window shows. It then checks the flower count, the current dialog and that no
 * warning about a dialog already open was logged. The second test removes the trees of one type
 * within a range from a TData.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;
using Lornevel.Story;
using UnityEngine;
using Xunit;

namespace Lornevel.Tests
{
    /// <summary>
    /// What the world's scene objects keep and do: the trees placed in a scene's tree data, and the
    /// actors' behaviours.
    /// </summary>
    public class ActorBehaviourTests
    {
        /// <summary>
        /// xUnit makes a new instance for each test, so the environment is prepared before every
        /// Fact.
        /// </summary>
        public ActorBehaviourTests()
        {
            TestEnvironment.Prepare();
        }

        const string BeeUseIcon = "D_A4_BijenUseIcon";
        const string Owls = "D_A4_Uilen";

        // The bees' use-icon dialog and the owls' dialog, which the bee reads; one line each.
        const string BeeDialogs = "[{\"title\":\"" + BeeUseIcon + "\",\"entries\":[{\"id\":0,\"title\":\"START\",\"links\":[1]},{\"id\":1,\"actor\":\"BeeQueen\",\"text\":\"bee_thanks\"}]},"
            + "{\"title\":\"" + Owls + "\",\"entries\":[{\"id\":0,\"title\":\"START\",\"links\":[1]},{\"id\":1,\"actor\":\"Owl\",\"text\":\"owl_hoots\"}]}]";

        [Fact]
        public void TheThirdFlowerGivenToTheBeeStartsItsUseIconDialogOnce()
        {
            JsonObject seed = StandInServer.DefaultSeed();
            seed["quests"].AsArray().Add(GameSession.QuestRecord(QuestId.DA4_FlowersForBees, "FlowersForBees", 1, "flowerType1, flowerType2, flowerType3"));
            JsonObject story = seed["storytemplate"].AsObject();
            // Ids count up from 3201, so the bee dialog object is 3201 and the owls' is 3202, each
            // with a state named "dialog_" plus its title.
            int objectId = 3201;
            foreach (string title in new[] { BeeUseIcon, Owls })
            {
                story["gameObjects"].AsArray().Add(new JsonObject { ["id"] = objectId, ["type"] = "dialog", ["name"] = title });
                story["states"].AsArray().Add(new JsonObject { ["object"] = objectId, ["id"] = "dialog_" + title, ["data"] = new JsonObject() });
                objectId++;
            }
            using (var game = new GameSession(seed, "Dierie", BeeDialogs))
            {
                Lornevel.Story.Story loaded = game.Login(1, "appel");
                DialogTests.PlacePlayer();
                // Two flowers were given before.
                DialogState beeState = loaded.DialogMan.GetDialogState(BeeUseIcon);
                beeState.AddArrayValue("flowersGiven", "Sunflower");
                beeState.AddArrayValue("flowersGiven", "Tulip");

                var bee = new GameObject("BeeQueen");
                // Because the bee is inactive while its components are added, their Awake and
                // OnEnable run only at SetActive(true), after the portraits are set.
                bee.SetActive(false);
                bee.AddComponent<ActorHighlight>();
                bee.AddComponent<DialogPortraitContainer>().portraits = new DialogPortraitItem[0];
                bee.AddComponent<Act4_BeeBehaviour>();
                bee.SetActive(true);
                EngineStandIn.RunFrames(2);

                // Warnings and errors logged while the flower is handed over are kept for the last
                // assert.
                var warnings = new List<string>();
                Application.LogCallback log = (condition, stackTrace, type) =>
                {
                    if (type == LogType.Warning || type == LogType.Error)
                    {
                        warnings.Add(condition);
                    }
                };
                Application.logMessageReceived += log;
                try
                {
                    Actor flower = loaded.ActorMan.FindActorByObjectId(ActorId.Bananas);
                    bee.SendMessage("OnItemPicked", new ItemPickedParams(new StateSaveRequest(), flower, bee));
                    UGUIDialogPanelController panel = null;
                    Assert.True(GameSession.RunUntil(() => (panel = Object.FindObjectOfType<UGUIDialogPanelController>()) != null && panel.npcTalkWindow.gameObject.activeSelf));
                }
                finally
                {
                    // Unhooked in finally so the handler does not outlive the test when the
                    // RunUntil assert fails.
                    Application.logMessageReceived -= log;
                }

                // Two earlier flowers plus this one.
                Assert.Equal(3, beeState.GetArrayLength("flowersGiven"));
                Assert.Equal(BeeUseIcon, loaded.DialogMan.CurrentDialog.Title);
                Assert.DoesNotContain(warnings, w => w.Contains("already open or opening"));
            }
        }

        [Fact]
        public void RemovingTreesOfATypeInARangeKeepsTheOtherTypesAndThoseOutOfRange()
        {
            var data = new TData();
            data.AddTree(new MyTreeInstance { position = new Vector3(1f, 0f, 0f), treeType = 0 });
            data.AddTree(new MyTreeInstance { position = new Vector3(0f, 0f, 1f), treeType = 1 });
            data.AddTree(new MyTreeInstance { position = new Vector3(0f, 0f, 2f), treeType = 0 });
            data.AddTree(new MyTreeInstance { position = new Vector3(5f, 0f, 0f), treeType = 0 });

            // Within 3 of the origin and of type 0: (1,0,0) at distance 1 and (0,0,2) at distance
            // 2 go; (0,0,1) is type 1 and (5,0,0) lies at 5, so both stay, in their order.
            data.RemoveTrees(Vector3.zero, 3f, 0);

            Assert.Equal(new[] { (new Vector3(0f, 0f, 1f), 1), (new Vector3(5f, 0f, 0f), 0) },
                data.treeInstances.Select(t => (t.position, t.treeType)));
        }
    }
}
