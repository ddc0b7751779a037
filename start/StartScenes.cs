using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace Lornevel.Start
{
    /// <summary>
    /// The two build scenes of the game, as the engine would load them: "Preloader" (the
    /// Preloader object with its fade group, texts and load bar) and "Intro" (the Intro object
    /// with IntroController and its scene content), and of the world scenes the few objects that
    /// the game's code finds there: in Initia the starters of the act-0 cutscene and the tutorial,
    /// in the Corridor the canvases of the story drawings. Every other scene loads empty.
    /// </summary>
    public static class StartScenes
    {
        public const string PreloaderScene = "Preloader";
        public const string IntroScene = "Intro";

        /// <summary>The canvases ("Tekening0" and on) on the Corridor's wall.</summary>
        public const int CorridorCanvases = 4;

        /// <summary>
        /// Registers both scenes (Preloader first: build index 0), then the world scenes with
        /// objects, and loads the Preloader, as the player does when it starts.
        /// </summary>
        public static void Boot()
        {
            EngineStandIn.RegisterScene(PreloaderScene, BuildPreloader);
            EngineStandIn.RegisterScene(IntroScene, BuildIntro);
            RegisterWorldScenes();
            SceneManager.LoadScene(PreloaderScene);
        }

        /// <summary>
        /// Gives Initia and the Corridor their objects. Their bundles still make them loadable
        /// when downloaded, and keep these builders.
        /// </summary>
        public static void RegisterWorldScenes()
        {
            EngineStandIn.RegisterScene(GlobalNames.InitiaSceneName, BuildInitia);
            EngineStandIn.RegisterScene(GlobalNames.CorridorSceneName, BuildCorridor);
        }

        private static void BuildPreloader(Scene scene)
        {
            var preloaderObject = new GameObject(GlobalNames.PreloaderObjectName);
            preloaderObject.SetActive(false);
            preloaderObject.AddComponent<RectTransform>();
            preloaderObject.AddComponent<Canvas>();
            preloaderObject.AddComponent<CanvasGroup>();

            var preloader = preloaderObject.AddComponent<Preloader>();
            preloader.firstTimeMessage = AddChild(preloaderObject, "FirstTimeMessage").AddComponent<Text>();
            preloader.loadbar = AddChild(preloaderObject, "Loadbar").AddComponent<Slider>();
            preloader.text = AddChild(preloaderObject, "Text").AddComponent<Text>();

            preloaderObject.SetActive(true);
        }

        private static void BuildIntro(Scene scene)
        {
            var introObject = new GameObject(IntroScene);
            introObject.SetActive(false);

            var content = new GameObject("IntroScene");
            content.transform.SetParent(introObject.transform, false);

            // The camera that follows the player. Every world scene brings its own in the game;
            // world scenes load empty here, so one stays across scene loads (made once).
            if (Object.FindObjectOfType<BasePlayerCamera>() == null)
            {
                var cameraObject = new GameObject("PlayerCamera");
                cameraObject.tag = "MainCamera";
                cameraObject.AddComponent<Camera>();
                cameraObject.AddComponent<SPPlayerCamera>();
                Object.DontDestroyOnLoad(cameraObject);
            }

            var intro = introObject.AddComponent<IntroController>();
            intro.scene = content;

            introObject.SetActive(true);
        }

        // The starters wait in the world the intro ends in for IntroFinished, and for the end of
        // the act-0 cutscene they play.
        private static void BuildInitia(Scene scene)
        {
            new GameObject("PreviouslyOnLornevelStarter").AddComponent<PreviouslyOnLornevelStarter>();
            new GameObject("TutorialStarter").AddComponent<TutorialStarter>();
        }

        // The tagged container whose hidden canvases CorridorDrawingManager hangs the drawings on.
        private static void BuildCorridor(Scene scene)
        {
            var drawings = new GameObject("CorridorDrawings");
            drawings.tag = "CorridorDrawings";
            for (int i = 0; i < CorridorCanvases; i++)
            {
                var canvas = new GameObject("Tekening" + i);
                canvas.AddComponent<MeshRenderer>();
                canvas.transform.SetParent(drawings.transform, false);
                canvas.SetActive(false);
            }
        }

        private static GameObject AddChild(GameObject parent, string name)
        {
            var child = new GameObject(name);
            child.AddComponent<RectTransform>();
            child.transform.SetParent(parent.transform, false);
            return child;
        }
    }
}
