using System;
using System.IO;
using System.Linq;
using System.Text.Json.Nodes;
using Lornevel.Loca;
using Lornevel.Networking;
using UnityEngine;

namespace Lornevel.Tests
{
    /// <summary>
    /// Boots the game as the Preloader does (GameController first), on the shipped data/ with the test-only
    /// prefabs of tests/Lornevel.Tests/Resources laid over it.
    /// </summary>
    public static class TestGame
    {
        static readonly string dataFolder = Path.Combine(Path.GetTempPath(), "lornevel-testdata-" + Environment.ProcessId);
        static bool copied;

        /// <summary>
        /// Points the engine's Resources at data/ plus the test prefabs. Call before the first load.
        /// </summary>
        public static void UseTestResources()
        {
            if (!copied)
            {
                string testResources = Path.Combine(TestsFolder, "Resources");
                CopyFolder(Path.Combine(RepoRoot, "data"), dataFolder);
                CopyFolder(testResources, Path.Combine(dataFolder, "Resources"));
                copied = true;
            }
            Environment.SetEnvironmentVariable("LORNEVEL_DATA", dataFolder);
        }

        /// <summary>
        /// Starts GameController (and with it the UI) and runs frames until the UI's start panels are
        /// loaded and the language is selected.
        /// </summary>
        public static GameController Boot()
        {
            UseTestResources();
            if (string.IsNullOrEmpty(Environment.GetEnvironmentVariable("LORNEVEL_HOSTS")))
            {
                // No stand-in server in this test: the game's Local hosts go to a closed port of this machine.
                Environment.SetEnvironmentVariable("LORNEVEL_HOSTS", "api.learngame-local.example=http://127.0.0.1:9,dev.learngame.example=http://127.0.0.1:9");
                PlayerPrefs.SetInt("apilocation", 0);
            }
            MonoSingleton<GameController>.Instance.Touch();
            if (!RunUntil(() => UIController.Instance.IsLoadableLoaded && TextLocalization.CurrentLanguage != null, 10))
            {
                throw new InvalidOperationException("the game did not boot");
            }
            return GameController.Instance;
        }

        /// <summary>
        /// Runs frames until cond holds or the seconds of real time are over (replies of HTTP requests arrive in
        /// real time, also those that fail at once).
        /// </summary>
        public static bool RunUntil(Func<bool> cond, double seconds)
        {
            DateTime deadline = DateTime.UtcNow.AddSeconds(seconds);
            while (!cond())
            {
                if (DateTime.UtcNow > deadline)
                {
                    return false;
                }
                EngineStandIn.RunFrame();
                System.Threading.Thread.Sleep(1);
            }
            return true;
        }

        /// <summary>
        /// Logs in as lotte (class number 1 of the server's seed, avatar name "lotte"), as the login screen does,
        /// and runs frames until the profile is there.
        /// </summary>
        public static void LoginAsLotte()
        {
            bool replied = false;
            ProfileMan.Instance.Login(new LoginData(1234, 11, 1, "appel", 0), data => replied = true);
            if (!EngineStandIn.RunUntil(() => replied, 600) || !ProfileMan.HasProfile)
            {
                throw new InvalidOperationException("login failed");
            }
        }

        /// <summary>
        /// Where the data host keeps the asset bundles of this game version.
        /// </summary>
        public const string Bundles = "unity/standalonewindows64/4.0.2609/assetbundles/";

        /// <summary>
        /// The story bundle of lotte's grade (story Dierie), as GameController.LoadStory fetches it: its
        /// StoryData without dialogs.
        /// </summary>
        public static readonly (string, string) StoryBundle = (Bundles + "dialogs_dierie.assetbundle",
            "{\"assets\":{\"Dierie.prefab\":{\"components\":[{\"type\":\"StoryData\",\"fields\":{\"dialogs\":[],\"initialSaleItems\":[]}}]}}}");

        /// <summary>
        /// The server's seed with (if it lacks it) the pinned-items shop (ShopID.PinnedItems, object 0) that every
        /// story has and that the actors look into when a scene loads.
        /// </summary>
        public static JsonObject SeedWithPinnedItems()
        {
            JsonObject seed = StandInServer.DefaultSeed();
            JsonArray gameObjects = seed["storytemplate"]["gameObjects"].AsArray();
            JsonArray states = seed["storytemplate"]["states"].AsArray();
            if (!gameObjects.Any(gameObject => (int)gameObject["id"] == 0))
            {
                gameObjects.Add(JsonNode.Parse("{\"id\":0,\"type\":\"shop\",\"name\":\"PinnedItems\"}"));
            }
            if (!states.Any(state => (int)state["object"] == 0))
            {
                states.Add(JsonNode.Parse("{\"object\":0,\"id\":\"pinneditems\",\"data\":{}}"));
            }
            return seed;
        }

        static void CopyFolder(string from, string to)
        {
            Directory.CreateDirectory(to);
            foreach (string file in Directory.GetFiles(from, "*", SearchOption.AllDirectories))
            {
                string target = Path.Combine(to, Path.GetRelativePath(from, file));
                Directory.CreateDirectory(Path.GetDirectoryName(target));
                File.Copy(file, target, true);
            }
        }

        static string TestsFolder
        {
            get { return Path.GetDirectoryName(ThisFile()); }
        }

        static string RepoRoot
        {
            get { return Path.GetFullPath(Path.Combine(TestsFolder, "..", "..")); }
        }

        // This file's path when it was compiled: tests/Lornevel.Tests/ of the repository.
        static string ThisFile([System.Runtime.CompilerServices.CallerFilePath] string path = null)
        {
            return path;
        }
    }
}
