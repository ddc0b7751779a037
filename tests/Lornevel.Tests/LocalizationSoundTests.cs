/*
 * Runs the booted game through TestGame and the EngineStandIn frame loop and checks two things:
 * the localized texts that question panels show, and where sound volumes and clips end up. The
 * sound checks cover the effects volume reaching SoundEffect sources and the UI player, an ambient
 * spawner surviving a disable and enable, the silence during a scene load, and avatar one-liners.
 * Tests that need account data run inside a StandInServer using block. That block bounds the
 * served seed to the one test. Most checks poll with TestGame.RunUntil, which advances the game
 * until its condition holds or its time limit in seconds runs out, and reports which happened.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Lornevel.Story;
using UnityEngine;
using Xunit;

namespace Lornevel.Tests
{
    public class LocalizationSoundTests
    {
        /// <summary>
        /// xUnit creates a new instance for each test, so the environment is prepared again before
        /// every test.
        /// </summary>
        public LocalizationSoundTests()
        {
            TestEnvironment.Prepare();
        }

        /// <summary>
        /// Fails the test unless the question panel becomes active within 5 seconds, and then
        /// returns its UGUIQuestion, whose textLabel the tests read.
        /// </summary>
        static UGUIQuestion OpenedQuestion()
        {
            Assert.True(TestGame.RunUntil(() => UIController.Instance.IsPanelActive(UGUIQuestion.PanelName), 5));
            return UIController.Instance.GetPanel(UGUIQuestion.PanelName).GetComponent<UGUIQuestion>();
        }

        [Fact]
        public void SwitchingUserAsksWithTheLoggedInChildsNameFilledIn()
        {
            using (new StandInServer(StandInServer.DefaultSeed()))
            {
                TestGame.Boot();
                // The expected name in the question belongs to the account with id 1 in the
                // default seed.
                StandInServer.Login(1, "appel");
                Assert.True(UIController.Instance.OpenPanel("SettingsPanel"));
                Assert.True(TestGame.RunUntil(() => UIController.Instance.IsPanelActive("SettingsPanel"), 5));

                // Calls the handler directly instead of clicking, so the question that opens comes
                // only from the switch-user path.
                UIController.Instance.GetPanel("SettingsPanel").GetComponent<UGUISettingsPanelController>().OnSwitchUserClicked();

                // An unfilled name placeholder or a raw text key here would fail the exact
                // comparison.
                Assert.Equal("Wil je afmelden, lotte?", OpenedQuestion().textLabel.text);
            }
        }

        [Fact]
        public void AMessageWhoseKeyIsNotInTheTextTableShowsTheKey()
        {
            // No server is needed: the text table alone decides what the message shows.
            TestGame.Boot();

            UIController.Instance.DisplayMessage("no_such_text");

            // A key that is missing from the table falls back to the key itself as the shown text.
            Assert.Equal("no_such_text", OpenedQuestion().textLabel.text);
        }

        [Fact]
        public void TheEffectsVolumeOfTheGameReachesRegisteredSoundsAndTheUISounds()
        {
            TestGame.Boot();
            var speaker = new GameObject("Speaker");
            AudioSource source = speaker.AddComponent<AudioSource>();
            // Set before SoundEffect is added, so 0.5 is the source's own volume that the effects
            // volume later scales.
            source.volume = 0.5f;
            speaker.AddComponent<SoundEffect>();

            GameController.Instance.EffectsVolume = 0.4f;
            UIController.Instance.OneShot(AudioClip.Create("click", 22050, 1, 44100, false));

            // 0.5 from the source times 0.4 from the game gives 0.2, compared to 4 decimals
            // because of float rounding.
            Assert.Equal(0.2f, source.volume, 4);
            AudioSource uiPlayer = UIController.Instance.GetComponent<AudioSource>();
            // The UI player has no volume of its own to scale, so it takes the effects volume 0.4
            // unchanged, and OneShot leaves it playing.
            Assert.Equal(0.4f, uiPlayer.volume, 4);
            Assert.True(uiPlayer.isPlaying);
        }

        [Fact]
        public void AnAmbientSoundSpawnerSwitchedOffAndOnAgainGoesOnPlayingItsSounds()
        {
            TestGame.Boot();
            var birds = new GameObject("Birds");
            var spawner = birds.AddComponent<AmbientSoundSpawner>();
            // 441000 samples at 44100 Hz make a 10 second clip, longer than the 5 second wait at
            // the end, so a clip that has started is still playing when checked.
            spawner.soundSelection = new[] { AudioClip.Create("tweet", 441000, 1, 44100, false) };
            spawner.maxDelay = 1f;
            // Two frames let the spawner start before it is toggled.
            EngineStandIn.RunFrames(2);

            // Deactivating an object stops the coroutines of its MonoBehaviours in Unity, so the
            // spawner must start again when it is re-enabled.
            birds.SetActive(false);
            birds.SetActive(true);

            // The spawner's sources are searched on the object and all its children.
            Assert.True(TestGame.RunUntil(() => birds.GetComponentsInChildren<AudioSource>().Any(source => source.isPlaying), 5));
        }

        [Fact]
        public void TheSoundsFallSilentWhileASceneLoadsAndComeBackAfterIt()
        {
            using (new StandInServer(StandInServer.DefaultSeed(), TestGame.StoryBundle,
                (TestGame.Bundles + "lobby.unity3d", "{\"scenes\":[\"Lobby\"]}")))
            {
                GameController game = TestGame.Boot();
                StandInServer.Login(1, "appel");
                AudioSource uiPlayer = UIController.Instance.GetComponent<AudioSource>();

                game.LoadScene("Lobby", "Start");

                // The UI player must drop to exactly 0 while the load is still running, as the
                // next line confirms.
                Assert.True(TestGame.RunUntil(() => uiPlayer.volume == 0f, 5));
                Assert.True(game.IsLoadingAScene);
                Assert.True(TestGame.RunUntil(() => !game.IsLoadingAScene, 10));
                // Mathf.Approximately is used because the restored volume is a float computed from
                // EffectsVolume.
                Assert.True(TestGame.RunUntil(() => Mathf.Approximately(uiPlayer.volume, game.EffectsVolume), 5));
            }
        }

        // The one-liners of an avatar come from an audio bundle; one that the data host lacks is skipped,
        // and a second load of it (the next scene's player) must not wait for it forever.
        [Fact]
        public void AOnelinerBundleThatIsNotThereDoesNotKeepALaterLoadOfItWaiting()
        {
            using (new StandInServer(StandInServer.DefaultSeed()))
            {
                TestGame.Boot();
                SoundBundleManager oneliners = SoundBundleManager.Instance;
                bool first = false;
                bool second = false;

                // The test class is not a MonoBehaviour, so the coroutine runs on GameController.
                GameController.Instance.StartCoroutine(Load(oneliners, () => first = true));
                // The second load only starts after the first has finished, so it is a later load
                // of the same missing bundle, not a concurrent one.
                Assert.True(TestGame.RunUntil(() => first, 5));
                GameController.Instance.StartCoroutine(Load(oneliners, () => second = true));

                Assert.True(TestGame.RunUntil(() => second, 5));
            }
        }

        /// <summary>
        /// done is only called once the manager's load coroutine has finished, so a load that never
        /// ends leaves the flag false.
        /// </summary>
        static IEnumerator Load(SoundBundleManager oneliners, Action done)
        {
            yield return oneliners.LoadOnelinerBundle("NoSuchAvatar");
            done();
        }

        // The quest log says a done quest's title (from the quest's audio bundle) between a mission word and a
        // success word (from the general bundle); it waits for each clip, so a missing one would keep it silent.
        [Fact]
        public void ADoneQuestClickedInTheQuestlogSaysItsTitleBetweenAMissionAndASuccessWord()
        {
            var seed = StandInServer.DefaultSeed();
            var quest = seed["quests"].AsArray().First(q => (string)q["name"] == "ExploreLornevel");
            // Edits the seed before the session is created: the quest gets assigned set to 1, and
            // copying its conditions into conditions_completed marks every condition as met.
            quest["assigned"] = 1;
            quest["conditions_completed"] = (string)quest["conditions"];
            using (var session = new GameSession(seed))
            {
                session.Login(1, "appel");
                Assert.True(UIController.Instance.OpenPanel("QuestlogPanel"));
                Assert.True(TestGame.RunUntil(() => UIController.Instance.IsPanelActive("QuestlogPanel"), 5));
                GameObject panel = UIController.Instance.GetPanel("QuestlogPanel");
                // From the act's first page to its list of quests.
                Assert.True(EngineStandIn.Click(panel.GetComponentsInChildren<UnityEngine.UI.Button>().First(button => button.name == "NextButton").gameObject));
                UGUIQuestlogItem item = null;
                Assert.True(TestGame.RunUntil(() => (item = panel.GetComponentInChildren<UGUIQuestlogItem>()) != null, 5));

                Assert.True(EngineStandIn.Click(item.gameObject));

                AudioSource voice = panel.GetComponent<AudioSource>();
                var said = new List<string>();
                Assert.True(TestGame.RunUntil(() =>
                {
                    // Each poll records the voice's clip only when its name differs from the last
                    // recorded one, so a clip held over several frames counts once; three
                    // different clips in a row end the wait.
                    if (voice.clip != null && (said.Count == 0 || said.Last() != voice.clip.name))
                    {
                        said.Add(voice.clip.name);
                    }
                    return said.Count == 3;
                }, 10));
                // Only the start of the system one-liner names is fixed, so StartsWith is used.
                Assert.StartsWith("oneliner_System_MissionWord", said[0]);
                Assert.Equal("title", said[1]);
                Assert.StartsWith("oneliner_System_SuccesWord", said[2]);
            }
        }

        // The player's own one-liners (here: something that can't be used) come as a text from the table and a
        // clip from the avatar's one-liner bundle.
        [Fact]
        public void ThePlayersOnelinerShowsItsTextAndSpeaksItsClip()
        {
            using (new StandInServer(StandInServer.DefaultSeed()))
            {
                GameController game = TestGame.Boot();
                StandInServer.Login(1, "appel");
                game.LoadScene("Initia", "InitiaCenterSpawn");
                Assert.True(TestGame.RunUntil(() => game.CurrentScene == "Initia" && !game.IsLoadingAScene && game.HasPlayer && UIController.Instance.IsHUDShowing, 20));
                // Creates a camera tagged MainCamera when none exists, so code that reads
                // Camera.main finds one.
                if (Camera.main == null)
                {
                    new GameObject("Main Camera") { tag = "MainCamera" }.AddComponent<Camera>();
                }

                PlayerOneliners.SpeakOneliner(OnelinerCatagory.CantUse);

                UGUIBalloonContent shown = null;
                Assert.True(TestGame.RunUntil(() => (shown = UnityEngine.Object.FindObjectsOfType<UGUIBalloonContent>().FirstOrDefault(c => c.gameObject.activeSelf)) != null, 10));
                // The one-liner picks one of several texts, so any of the three is accepted.
                Assert.Contains(shown.GetComponentInChildren<UnityEngine.UI.Text>().text, new[] { "Nee.", "Dat werkt niet.", "Die twee passen niet samen." });
                AudioSource voice = shown.GetComponentInParent<UGUIBalloonController>().GetComponent<AudioSource>();
                Assert.True(TestGame.RunUntil(() => voice.clip != null, 10));
                // The clip comes from the one-liner bundle of the logged-in account's avatar.
                Assert.StartsWith("oneliner_FemaleAvatar_", voice.clip.name);
            }
        }
    }
}
