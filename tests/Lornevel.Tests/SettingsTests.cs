/*
 * Tests of GameController's volume, keyboard layout and pause settings. Each test boots a fresh
 * game and checks the stored values through PlayerPrefs keys. The profile case also starts a
 * StandInServer, logs a child in and moves a slider on the settings panel.
 */
using Lornevel;
using Lornevel.Networking;
using Lornevel.Story;
using UnityEngine;
using Xunit;

namespace Lornevel.Tests
{
    /// <summary>
    /// The settings: volumes, keyboard layout, and pausing and resuming the game.
    /// </summary>
    public class SettingsTests
    {
        /// <summary>
        /// xUnit makes a new instance for each test, so TestEnvironment.Prepare runs again before
        /// every test here.
        /// </summary>
        public SettingsTests()
        {
            TestEnvironment.Prepare();
        }

        [Fact]
        public void WithoutAProfileTheVolumesAreSavedUnderTheBareKeys()
        {
            GameController game = TestGame.Boot();

            game.MusicVolume = 0.3f;
            game.EffectsVolume = 0.25f;
            game.VoicesVolume = 0.6f;

            // No one is logged in, so each volume lands under its bare key with no name in front.
            Assert.Equal(0.3f, PlayerPrefs.GetFloat("musicvolume"));
            Assert.Equal(0.25f, PlayerPrefs.GetFloat("effectsvolume"));
            Assert.Equal(0.6f, PlayerPrefs.GetFloat("voicesvolume"));
            // Reading the property back gives the value just set.
            Assert.Equal(0.25f, game.EffectsVolume);
        }

        [Fact]
        public void ALoggedInChildGetsTheVolumesSavedUnderHisNameAndTheSettingsPanelSavesThere()
        {
            // The child's key holds 0.2 and the bare key holds 0.9, so reading 0.2 after login
            // shows that the child's key wins over the bare one.
            PlayerPrefs.SetFloat("lottemusicvolume", 0.2f);
            PlayerPrefs.SetFloat("musicvolume", 0.9f);
            using (new StandInServer(StandInServer.DefaultSeed()))
            {
                GameController game = TestGame.Boot();
                // Set before login so that the 0.8 read afterwards proves login replaced it.
                game.EffectsVolume = 0.1f;
                StandInServer.Login(1, "appel");

                // At login the child's own volumes are loaded; one never saved falls back to its default.
                Assert.Equal(0.2f, game.MusicVolume);
                Assert.Equal(0.8f, game.EffectsVolume);

                Assert.True(UIController.Instance.OpenPanel("SettingsPanel"));
                Assert.True(EngineStandIn.RunUntil(() => UIController.Instance.IsPanelActive("SettingsPanel"), 100));
                EngineStandIn.RunFrames(5);
                var settings = UIController.Instance.GetPanel("SettingsPanel").GetComponent<UGUISettingsPanelController>();
                // The slider runs at ten times the volume: 0.2 shows as 2.
                Assert.Equal(2f, settings.musicSlider.value, 3);

                settings.voicesSlider.value = 4f;
                // The test sets the slider value and then calls the handler itself.
                settings.OnVoicesSliderChange();

                // A slider value of 4 is saved as 0.4, under the child's name prefix.
                Assert.Equal(0.4f, PlayerPrefs.GetFloat("lottevoicesvolume"), 3);
                Assert.Equal(0.4f, game.VoicesVolume, 3);
                // While a child is logged in, the bare key is never written.
                Assert.False(PlayerPrefs.HasKey("voicesvolume"));
            }
        }

        [Fact]
        public void TheKeyboardLayoutIsAzertyUntilQwertyIsChosenAndTheChoiceIsSaved()
        {
            GameController game = TestGame.Boot();
            Assert.False(game.IsQuerty);

            game.IsQuerty = true;
            // The choice is stored as an int, 1 for qwerty and 0 for azerty.
            Assert.Equal(1, PlayerPrefs.GetInt("isQuerty"));
            Assert.True(game.IsQuerty);

            game.IsQuerty = false;
            Assert.Equal(0, PlayerPrefs.GetInt("isQuerty"));
            Assert.False(game.IsQuerty);
        }

        [Fact]
        public void PausingHidesTheHudSuspendsTheActorsAndNestsUntilTheLastResume()
        {
            GameController game = TestGame.Boot();
            // Adds an actor with state id flip-1 so there is something to suspend and check.
            GameController.Story.ActorMan.AddActor(JSONObject.Parse("{\"id\":\"flip-1\",\"name\":\"Flip\"}"), JSONObject.Parse("{}"));
            Actor actor = GameController.Story.ActorMan.GetActorByStateId("flip-1");
            UIController.Instance.ShowHUD();
            // Cleared first so the later assertion proves that pausing set it.
            AudioListener.pause = false;

            game.PauseGame(true);
            // Pauses are counted whatever the argument is, so this second call needs a second
            // resume.
            game.PauseGame(false);
            Assert.True(actor.IsSuspended);
            Assert.False(UIController.Instance.IsHUDShowing);
            Assert.True(AudioListener.pause);

            // One resume for two pauses leaves the game paused.
            game.ResumeGame();
            Assert.True(actor.IsSuspended);
            Assert.True(AudioListener.pause);

            // The last resume undoes everything: the actor runs, the HUD shows and the audio
            // plays.
            game.ResumeGame();
            Assert.False(actor.IsSuspended);
            Assert.True(UIController.Instance.IsHUDShowing);
            Assert.False(AudioListener.pause);
        }
    }
}
