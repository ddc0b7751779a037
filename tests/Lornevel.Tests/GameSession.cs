using System;
using System.Collections.Generic;
using System.Text.Json.Nodes;
using Lornevel.Networking;
using UnityEngine;

namespace Lornevel.Tests
{
    using Story = Lornevel.Story.Story;

    /// <summary>
    /// Plays the game up to a loaded story against a stand-in server seeded by the test: the game boots
    /// (TestGame.Boot), the child logs in, and GameController loads the story from the story's bundle on
    /// the data host (dialogs_&lt;story&gt;.assetbundle, holding the StoryData prefab with the test's dialogs).
    /// </summary>
    public sealed class GameSession : IDisposable
    {
        public const int SchoolCode = 1234;
        public const int GroupId = 11;

        readonly StandInServer server;

        /// <param name="seed">The server's seed (StandInServer.DefaultSeed(), changed by the test).</param>
        /// <param name="storyName">The story the logged-in child's grade plays, e.g. "Planetapie".</param>
        /// <param name="dialogs">The story's dialog text asset (a JSON array of dialogs), or null.</param>
        public GameSession(JsonObject seed, string storyName, string dialogs = null)
        {
            PathInfo.Location = ApiLocation.Local;
            string bundlePath = PathInfo.AssetbundleBaseURL.Substring(PathInfo.DataURL.Length) + "dialogs_" + storyName.ToLower() + ".assetbundle";
            server = new StandInServer(seed, (bundlePath, StoryBundle(storyName, dialogs)));
            TestGame.Boot();
        }

        /// <param name="seed">The server's seed (StandInServer.DefaultSeed(), changed by the test).</param>
        /// <param name="files">Files the data host serves besides data/; the story bundles are the shipped ones.</param>
        public GameSession(JsonObject seed, params (string Path, string Text)[] files)
        {
            PathInfo.Location = ApiLocation.Local;
            server = new StandInServer(seed, files);
            TestGame.Boot();
        }

        public StandInServer Server
        {
            get { return server; }
        }

        public Story Story
        {
            get { return GameController.Story; }
        }

        /// <summary>
        /// Logs in as the login screen does and runs frames until the story (states and quests) is loaded.
        /// </summary>
        public Story Login(int classNumber, string password)
        {
            ProfileRequestData reply = null;
            ProfileMan.Instance.Login(new LoginData(SchoolCode, GroupId, classNumber, password, 0), data => reply = data);
            if (!EngineStandIn.RunUntil(() => reply != null, 600) || reply.Error != ProfileErrors.None)
            {
                throw new InvalidOperationException("login failed: " + (reply != null ? reply.Error.ToString() : "no reply"));
            }
            if (!EngineStandIn.RunUntil(() => Story.IsStoryStateLoaded && Story.QuestMan.IsLoaded, 900))
            {
                throw new InvalidOperationException("the story did not load");
            }
            return Story;
        }

        /// <summary>
        /// Runs frames (paced to real time) until cond holds; false when it did not within about 10 s.
        /// </summary>
        public static bool RunUntil(Func<bool> cond)
        {
            return EngineStandIn.RunUntil(cond, 300);
        }

        /// <summary>
        /// Unloads the story (its listeners of permanent messages would outlive the test) and stops the server.
        /// </summary>
        public void Dispose()
        {
            try
            {
                if (GameController.Story != null && GameController.Story.IsStoryStateLoaded)
                {
                    GameController.Story.Unload();
                }
            }
            finally
            {
                server.Dispose();
            }
        }

        /// <summary>
        /// A quest record as GET child/quests gives it (the seed's "quests").
        /// </summary>
        public static JsonObject QuestRecord(QuestId id, string name, int grade, string conditions)
        {
            return new JsonObject
            {
                ["id"] = (int)id, ["name"] = name, ["act"] = 1, ["order"] = 1, ["assigned"] = 0,
                ["conditions"] = conditions, ["conditions_completed"] = "", ["adjusted_conditions"] = "",
                ["grademask"] = 1 << (grade - 1), ["enabled"] = 1, ["nbhints"] = 0, ["nbhintsunlocked"] = 0, ["hintcost"] = 5
            };
        }

        static string StoryBundle(string storyName, string dialogs)
        {
            var fields = new JsonObject
            {
                ["worldDoorSpawn"] = "",
                ["lornevelMap"] = "",
                ["dialogs"] = dialogs != null ? new JsonArray(new JsonObject { ["name"] = "dialogs", ["text"] = dialogs }) : new JsonArray(),
                ["initialSaleItems"] = new JsonArray()
            };
            var prefab = new JsonObject
            {
                ["name"] = storyName,
                ["components"] = new JsonArray(new JsonObject { ["type"] = "StoryData", ["fields"] = fields })
            };
            return new JsonObject { ["assets"] = new JsonObject { [storyName + ".prefab"] = prefab } }.ToJsonString();
        }
    }
}
