using System;
using Lornevel.Loca;
using UnityEngine;

namespace Lornevel.Tests
{
    /// <summary>
    /// Boots the game as the Preloader does (GameController first), on the shipped data/.
    /// </summary>
    public static class TestGame
    {
        static string sharedHosts;

        /// <summary>
        /// Starts GameController (and with it the UI) and runs frames until the UI's start panels are
        /// loaded and the language is selected.
        /// </summary>
        public static GameController Boot()
        {
            Environment.SetEnvironmentVariable("LORNEVEL_DATA", StandInServer.Metadata("LornevelDataDir"));
            string hosts = Environment.GetEnvironmentVariable("LORNEVEL_HOSTS");
            if (string.IsNullOrEmpty(hosts) || hosts == sharedHosts)
            {
                // The test started no stand-in server of its own: the game's Local hosts go to one started once
                // and kept for such tests, as the game checks that its server answers (GameController.CheckNetworkConnection).
                if (sharedHosts == null)
                {
                    bool paced = EngineStandIn.PaceToRealTime;
                    var server = new StandInServer(StandInServer.DefaultSeed());
                    sharedHosts = Environment.GetEnvironmentVariable("LORNEVEL_HOSTS");
                    EngineStandIn.PaceToRealTime = paced;
                    AppDomain.CurrentDomain.ProcessExit += (sender, e) => server.Dispose();
                }
                Environment.SetEnvironmentVariable("LORNEVEL_HOSTS", sharedHosts);
                PlayerPrefs.SetInt("apilocation", (int)ApiLocation.Local);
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
        /// Where the data host keeps the asset bundles of this game version.
        /// </summary>
        public const string Bundles = "unity/standalonewindows64/4.0.2609/assetbundles/";

        /// <summary>
        /// The story bundle of lotte's grade (story Dierie), as GameController.LoadStory fetches it: its
        /// StoryData without dialogs.
        /// </summary>
        public static readonly (string, string) StoryBundle = (Bundles + "dialogs_dierie.assetbundle",
            "{\"assets\":{\"Dierie.prefab\":{\"components\":[{\"type\":\"StoryData\",\"fields\":{\"dialogs\":[],\"initialSaleItems\":[]}}]}}}");
    }
}
