/*
 * End-to-end tests of the start program against a StandInServer serving the shipped data. Each
 * test boots the start scenes and drives the login panel through Commands.Run lines such as "click
 * X" or "type X text". Between steps it waits with TestGame.RunUntil for the next object or state
 * to appear. They cover a first login through the intro or cutscene and the tutorial, wrong
 * passwords, a taken name, and losing and regaining the server. The constructor sets LORNEVEL_DATA
 * for the whole test, and Dispose unloads any loaded story and clears that variable again.
 */
using System;
using System.Linq;
using System.Reflection;
using Lornevel.Networking;
using Lornevel.Start;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

namespace Lornevel.Tests
{
    /// <summary>
    /// The start program's way into the game on the stand-in server and the shipped data/: the
    /// Preloader scene, the login panel filled in with typed lines and clicks, the story, Initia.
    /// </summary>
    public class StartPathTests : IDisposable
    {
        public StartPathTests()
        {
            // This is the same LornevelDataDir assembly metadata that StandInServer copies and
            // serves.
            string data = typeof(StartPathTests).Assembly.GetCustomAttributes<AssemblyMetadataAttribute>().First(a => a.Key == "LornevelDataDir").Value;
            Environment.SetEnvironmentVariable("LORNEVEL_DATA", data);
            TestEnvironment.Prepare();
        }

        public void Dispose()
        {
            // Story can be null or not yet loaded when a test failed before login, so Unload is
            // only called on a loaded story.
            if (GameController.Story != null && GameController.Story.IsStoryStateLoaded)
            {
                GameController.Story.Unload();
            }
            Environment.SetEnvironmentVariable("LORNEVEL_DATA", null);
        }

        [Fact]
        public void LoginPanelLeadsToInitiaWithThePlayerAndTheHud()
        {
            using (new StandInServer(StandInServer.DefaultSeed()))
            {
                // Class number 1 with password appel is the seeded child lotte.
                FillInLoginForm(1, "appel");
                Run("click LoginButton");

                Assert.True(TestGame.RunUntil(() => ProfileMan.HasProfile, 10));
                Assert.Equal("Dierie", GameController.Instance.CurrentStoryName);
                // Her first login: the tutorial opens after the intro, and read to its end gives way to the HUD.
                Assert.True(TestGame.RunUntil(() => SceneManager.GetSceneByName("Initia").isLoaded && GameController.Instance.HasPlayer && UIController.Instance.IsPanelActive("Tutorial") && !GameController.Instance.IsLoadingAScene, 20));
                ReadTheTutorial();
                Assert.True(TestGame.RunUntil(() => UIController.Instance.IsHUDShowing, 10));

                // The command names the scene and then the spawn point to enter it at.
                Run("LoadScene Corridor CorridorSpawn");
                Assert.True(TestGame.RunUntil(() => GameController.Instance.CurrentScene == "Corridor" && !GameController.Instance.IsLoadingAScene && GameController.Instance.HasPlayer, 20));
            }
        }

        [Fact]
        public void AFirstLoginAboveGradeOnePlaysTheAct0CutsceneThenTheTutorialAndTheNextLoginNeither()
        {
            using (new StandInServer(StandInServer.DefaultSeed()))
            {
                // noah (grade 3, Questie) chooses a name and an avatar first.
                FillInLoginForm(2, "peer", "ChooseNamePopup");
                string ended = null;
                // Registered before login so the name of the first cutscene to end is caught.
                Messenger.AddListener<string>(Messages.CutsceneEnded, name => ended = name);
                Run("type NameInput noah");
                Run("click SaveNameButton");
                Assert.True(TestGame.RunUntil(() => GameObject.Find("BoyButton") != null, 10));
                Run("click BoyButton");
                Assert.True(TestGame.RunUntil(() => GameObject.Find("LoginButton") != null, 10));
                Run("click LoginButton");

                // The cutscene panel comes first and the tutorial waits for it; the tutorial only
                // opens once the cutscene is over.
                Assert.True(TestGame.RunUntil(() => UIController.Instance.IsPanelActive("CutscenePanel"), 20));
                Assert.False(UIController.Instance.IsPanelActive("Tutorial"));
                Assert.True(TestGame.RunUntil(() => UIController.Instance.IsPanelActive("Tutorial"), 20));
                Assert.Equal("cutscene_questie_act0", ended);
                ReadTheTutorial();

                // Reset so that any cutscene ending during the second login would show up in the
                // check below.
                ended = null;
                Run("click SettingsButton");
                Assert.True(TestGame.RunUntil(() => GameObject.Find("SwitchUserButton") != null, 10));
                Run("click SwitchUserButton");
                Assert.True(TestGame.RunUntil(() => GameObject.Find("YesButton") != null, 10));
                Run("click YesButton");
                Assert.True(TestGame.RunUntil(() => GameObject.Find("LoginProfileFrame(Clone)") != null, 20));
                // The first login left a saved profile frame on the login panel; clicking it
                // reuses that profile instead of filling in the form.
                Run("click LoginProfileFrame(Clone)");
                Run("click LoginButton");
                Assert.True(TestGame.RunUntil(() => SceneManager.GetSceneByName("Initia").isLoaded && UIController.Instance.IsHUDShowing && !GameController.Instance.IsLoadingAScene, 20));
                // Gives a cutscene or the tutorial 60 frames to start, so the assertions below
                // show that neither did.
                EngineStandIn.RunFrames(60);
                Assert.Null(ended);
                Assert.False(UIController.Instance.IsPanelActive("CutscenePanel"));
                Assert.False(UIController.Instance.IsPanelActive("Tutorial"));
            }
        }

        [Fact]
        public void WrongPasswordShowsTheLoginError()
        {
            using (new StandInServer(StandInServer.DefaultSeed()))
            {
                // lotte's saved profile with a password that no longer matches.
                PlayerPrefs.SetString("Local_savedprofilesv2",
                    "[{\"name\":\"lotte\",\"childid\":101,\"schoolcode\":1234,\"groupid\":11,\"classnumber\":1,\"password\":\"peer\"}]");
                // Booted directly instead of through FillInLoginForm, because the saved profile's
                // frame is used rather than a new profile.
                StartScenes.Boot();
                Assert.True(TestGame.RunUntil(() => UnityEngine.Object.FindObjectOfType<Lornevel.UI.LoginFrameBehaviour>() != null, 10));
                EngineStandIn.Click(UnityEngine.Object.FindObjectOfType<Lornevel.UI.LoginFrameBehaviour>().gameObject);
                Assert.True(TestGame.RunUntil(() => GameObject.Find("LoginButton") != null, 10));
                Run("click LoginButton");

                Assert.True(TestGame.RunUntil(() => GameObject.Find("MessagePopup") != null, 10));
                Assert.Equal("Verkeerd wachtwoord", GameObject.Find("MessagePopup/Title").GetComponent<Text>().text);
                Assert.False(ProfileMan.HasProfile);
            }
        }

        [Fact]
        public void ANewProfileWithAWrongPasswordShowsTheLoginError()
        {
            using (new StandInServer(StandInServer.DefaultSeed()))
            {
                // Class 1 belongs to lotte, whose password is appel, so peer is refused and the
                // message popup is the next object shown.
                FillInLoginForm(1, "peer", "MessagePopup");

                Assert.Equal("Verkeerd wachtwoord", GameObject.Find("MessagePopup/Title").GetComponent<Text>().text);
                Assert.False(ProfileMan.HasProfile);
            }
        }

        [Fact]
        public void ALostConnectionShowsItsPanelAndQuestionAndTheServersReturnRestartsTheGameAtTheLogin()
        {
            using (var server = new StandInServer(StandInServer.DefaultSeed()))
            {
                FillInLoginForm(1, "appel");
                Run("click LoginButton");
                Assert.True(TestGame.RunUntil(() => SceneManager.GetSceneByName("Initia").isLoaded && GameController.Instance.HasPlayer && !GameController.Instance.IsLoadingAScene, 20));

                // The hosts still point at the dead port, so the game's requests now fail.
                server.Stop();
                Assert.True(TestGame.RunUntil(() => GameObject.Find("ConnectionLostPanel") != null, 10));
                // Going elsewhere needs the server: the game is aborted and asks to wait.
                Run("LoadScene Corridor CorridorSpawn");
                Assert.True(TestGame.RunUntil(() => GameObject.Find("QuestionPanel") != null, 20));
                Assert.Equal("De verbinding met het internet is verbroken. Even geduld, we proberen opnieuw.", GameObject.Find("QuestionPanel/Text").GetComponent<Text>().text);

                // The new server takes a fresh free port and points LORNEVEL_HOSTS at it, so the
                // game reaches it there. Disposing it clears LORNEVEL_HOSTS before the outer
                // server's Dispose runs on its already killed process.
                using (new StandInServer(StandInServer.DefaultSeed()))
                {
                    // The game comes back at the login: the Intro scene with the login panel, and
                    // no profile.
                    Assert.True(TestGame.RunUntil(() => SceneManager.GetActiveScene().name == "Intro" && GameObject.Find("LoginPanel") != null, 20));
                    Assert.False(ProfileMan.HasProfile);
                    Assert.Null(GameObject.Find("ConnectionLostPanel"));
                    Assert.Null(GameObject.Find("QuestionPanel"));
                }
            }
        }

        [Fact]
        public void ATakenNameShowsItsTextOnTheNamePopup()
        {
            using (new StandInServer(StandInServer.DefaultSeed()))
            {
                // noah has no name yet: confirming the form asks for one; lotte's is taken.
                FillInLoginForm(2, "peer", "ChooseNamePopup");
                // lotte is already taken by the class 1 child, so the name is refused.
                Run("type NameInput lotte");
                Run("click SaveNameButton");

                Assert.True(TestGame.RunUntil(() => GameObject.Find("ChooseNamePopup/Error") != null, 10));
                Assert.Equal("Deze naam is al gekozen. Kies een andere naam.", GameObject.Find("ChooseNamePopup/Error/Text").GetComponent<Text>().text);
                Assert.False(ProfileMan.HasProfile);
            }
        }

        /// <summary>
        /// Boots as the start program does and types school 1234, class "Klas 1A", the number and the
        /// password into a new profile on the login panel, until the object shown next is there.
        /// </summary>
        private static void FillInLoginForm(int classNumber, string password, string shownNext = "LoginButton")
        {
            StartScenes.Boot();
            Assert.True(TestGame.RunUntil(() => GameObject.Find("NewProfileButton") != null, 10));
            Run("click NewProfileButton");
            Run("type SchoolCode 1234");
            // The Group dropdown fills only after the school code is typed, so typing the class
            // name before it has more than one option would find nothing to choose.
            Assert.True(TestGame.RunUntil(() => GameObject.Find("Group").GetComponent<Dropdown>().options.Count > 1, 10));
            Run("type Group Klas 1A");
            Run("type ClassNumber " + classNumber);
            Run("type Password " + password);
            Run("click ConfirmButton");
            // The wait target differs by case: the login button, a name popup for a child without
            // a name, or a message popup for an error.
            Assert.True(TestGame.RunUntil(() => GameObject.Find(shownNext) != null, 10));
        }

        /// <summary>
        /// Pages the tutorial, opened by itself at a first login, to its end and closes it there.
        /// </summary>
        private static void ReadTheTutorial()
        {
            Assert.True(TestGame.RunUntil(() => GameObject.Find("Tutorial/NextButton") != null, 10));
            Run("click Tutorial/NextButton");
            Run("click Tutorial/NextButton");
            Run("click Tutorial/NextButton");
            Run("click Tutorial/OkButton");
            // Checked without waiting, because Run already ran the frames the OK click needs.
            Assert.False(UIController.Instance.IsPanelActive("Tutorial"));
        }

        private static void Run(string line)
        {
            // Commands.Run returns how many frames the command needs, and running them here lets
            // its effect land before the next line.
            EngineStandIn.RunFrames(Commands.Run(line));
        }
    }
}
