using System.Collections.Generic;
using Lornevel.Networking;
using Lornevel.Story;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

namespace Lornevel.Tests
{
    /// <summary>
    /// The core the rest of the game stands on: the Messenger as GameController sets it up, the JSON the
    /// server's replies and the story states go through, and the singletons.
    /// </summary>
    public class CoreTests
    {
        public CoreTests()
        {
            TestEnvironment.Prepare();
        }

        [Fact]
        public void MessagesReachTheirListenersUntilRemovedAndOnlyPermanentOnesSurviveASceneChange()
        {
            TestGame.Boot();
            var heard = new List<string>();
            Callback<QuestMessageArgs> onCompleted = a => heard.Add("completed " + a.quest.Name);
            Callback onActChanged = () => heard.Add("act changed");
            Callback<string, int> onPair = (s, i) => heard.Add(s + i);
            Messenger.AddListener(Messages.QuestCompleted, onCompleted);
            Messenger.AddListener(Messages.ActChanged, onActChanged);
            Messenger.AddListener("core test pair", onPair);

            var quest = new Quest(JSONObject.Parse("{\"id\":1,\"name\":\"BringMQ\",\"conditions\":\"a\"}"));
            Messenger.Broadcast(Messages.QuestCompleted, new QuestMessageArgs { quest = quest });
            Messenger.Broadcast(Messages.ActChanged);
            Messenger.Broadcast("core test pair", "x", 2);
            Assert.Equal(new[] { "completed BringMQ", "act changed", "x2" }, heard);

            // A broadcast of another signature does not reach the listeners.
            Messenger.Broadcast(Messages.ActChanged, 5);
            Messenger.RemoveListener("core test pair", onPair);
            Messenger.Broadcast("core test pair", "y", 3);
            Assert.Equal(3, heard.Count);

            // An added scene keeps every listener; a scene that replaces the world keeps only the
            // listeners of the messages GameController.Init marked permanent.
            SceneManager.LoadScene("Extra", LoadSceneMode.Additive);
            EngineStandIn.RunFrame();
            Messenger.Broadcast(Messages.ActChanged);
            Assert.Equal(4, heard.Count);

            SceneManager.LoadScene("Initia");
            EngineStandIn.RunFrame();
            heard.Clear();
            Messenger.Broadcast(Messages.QuestCompleted, new QuestMessageArgs { quest = quest });
            Messenger.Broadcast(Messages.ActChanged);
            Assert.Equal(new[] { "completed BringMQ" }, heard);
            Messenger.RemoveListener(Messages.QuestCompleted, onCompleted);
        }

        [Fact]
        public void AServerReplyWithNestedArraysReadsAndWritesBackTheSame()
        {
            // Numbers are written as JSON numbers whatever the game's culture (nl-BE writes 1,5).
            TestGame.Boot();
            string reply = "{\"myscores\":[{\"id\":7,\"score\":12.5,\"avatarname\":\"Zo\\u00eb \\\"Z\\\"\\n\"}],"
                + "\"grid\":[[1,-2e3],[],[true,null,{\"deep\":[\"a\\\\b\"]}]],\"empty\":{}}";

            JSONObject json = APIComm.ParseJSONFromResponse(reply);
            JSONObject again = APIComm.ParseJSONFromResponse(json.ToString());

            foreach (JSONObject j in new[] { json, again })
            {
                JSONObject score = j.GetArray("myscores")[0].Obj;
                Assert.Equal(12.5, score.GetNumber("score"));
                Assert.Equal("Zoë \"Z\"\n", score.GetString("avatarname"));
                JSONArray grid = j.GetArray("grid");
                Assert.Equal(3, grid.Length);
                Assert.Equal(-2000, grid[0].Array[1].Number);
                Assert.Equal(0, grid[1].Array.Length);
                Assert.True(grid[2].Array[0].Boolean);
                Assert.Equal(JSONValueType.Null, grid[2].Array[1].Type);
                Assert.Equal("a\\b", grid[2].Array[2].Obj.GetArray("deep")[0].Str);
                Assert.Equal(0, j.GetObject("empty").Count);
            }
            Assert.Equal(json.ToString(), again.ToString());
            // What is not a JSON object is no reply.
            Assert.Null(APIComm.ParseJSONFromResponse("<html>502</html>"));
            Assert.Null(APIComm.ParseJSONFromResponse("{\"coins\":12,\"array\":[1,"));
        }

        [Fact]
        public void AStoryStateWrittenAsJsonAndReadBackKeepsItsValues()
        {
            TestGame.Boot();
            string states = "{\"gameObjects\":[{\"id\":5,\"type\":\"level\",\"name\":\"Dierie\"}],\"states\":[{\"object\":5,"
                + "\"id\":\"Dierie\",\"version\":6,\"data\":{\"act1finished\":true,\"speed\":0.25,"
                + "\"checkpoints\":[[1,2],[3]],\"note\":\"\\u00e9t\\u00e9\"}}]}";

            JSONObject written = JSONObject.Parse(JSONObject.Parse(states).ToString());
            var level = new LevelState(written.GetArray("states")[0].Obj, written.GetArray("gameObjects")[0].Obj);

            Assert.Equal("Dierie", level.StateId);
            Assert.Equal("Dierie", level.Name);
            Assert.Equal(5, level.ObjectId);
            Assert.False(level.IsDirty);
            Assert.True(level.GetBool("act1finished"));
            Assert.Equal(0.25, level.GetNumber("speed"));
            Assert.Equal("été", level.GetString("note"));
            Assert.Equal(2, level.GetArrayValue("checkpoints", 0).Array[1].Number);
            Assert.Equal(1, level.GetArrayValue("checkpoints", 1).Array.Length);
        }

        [Fact]
        public void ASingletonIsTheComponentThatAlreadyExistsAndIsMadeOnlyWhenThereIsNone()
        {
            // The UI's UIController comes with the NewUI prefab that GameController.Init instantiates.
            TestGame.Boot();
            Assert.Equal("_GameUI", UIController.Instance.gameObject.name);
            Assert.Single(Object.FindObjectsOfType<UIController>());

            // TimelockManager has no object of its own: the first use made one, and it is kept.
            TimelockManager made = TimelockManager.Instance;
            Assert.Equal("TimelockManager", made.gameObject.name);
            SceneManager.LoadScene("Initia");
            EngineStandIn.RunFrame();
            Assert.Same(made, TimelockManager.Instance);

            // Destroyed, it is looked for again and made anew.
            Object.Destroy(made.gameObject);
            EngineStandIn.RunFrame();
            Assert.NotNull(TimelockManager.Instance);
            Assert.NotSame(made, TimelockManager.Instance);

            // While the game quits no singleton is made; a scene loaded afterwards lifts that.
            EngineStandIn.Quit();
            Assert.Null(GameController.Instance);
            SceneManager.LoadScene("Preloader");
            EngineStandIn.RunFrame();
            Assert.NotNull(GameController.Instance);
        }
    }
}
