/*
 * Writes to standard output what changed on screen since the previous Update, by keeping a
 * snapshot of the last frame's panels, texts, player, FPS display, console and music and comparing
 * the current state with it. Attach empties the snapshot and hooks the scene load and unload
 * events, so the first Update after it reports everything visible as shown. Program calls Update
 * once after each frame has run. PathOf gives the path that text lines print and that
 * Commands.FindActive matches typed names against.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace Lornevel.Start
{
    /// <summary>
    /// What a player would see, written to standard output as it changes: scenes that load and
    /// unload, panels that open and close, the texts that appear on them, the player, the FPS display, the console and the music that plays.
    /// </summary>
    public static class ScreenLog
    {
        /// <summary>
        /// Keyed by instance ID, so two panels or texts with the same name are tracked apart; the
        /// value is what was last written.
        /// </summary>
        private static readonly Dictionary<int, string> shownPanels = new Dictionary<int, string>();
        private static readonly Dictionary<int, string> shownTexts = new Dictionary<int, string>();
        private static string shownPlayer;
        private static bool shownFps;
        private static bool shownConsole;
        private static string shownMusic;

        public static void Attach()
        {
            shownPanels.Clear();
            shownTexts.Clear();
            shownPlayer = null;
            shownFps = false;
            shownConsole = false;
            shownMusic = null;
            SceneManager.sceneLoaded += (scene, mode) => System.Console.WriteLine("[screen] scene " + scene.name + " loaded (" + mode + ")");
            SceneManager.sceneUnloaded += scene => System.Console.WriteLine("[screen] scene " + scene.name + " unloaded");
        }

        /// <summary>
        /// Compares the screen with the last frame's and writes what changed.
        /// </summary>
        public static void Update()
        {
            // Rebuilt every frame. An object counts as a panel if any active, enabled behaviour on
            // it implements IPanelController, and several such behaviours on one object still give
            // one entry.
            var panels = new Dictionary<int, string>();
            foreach (MonoBehaviour behaviour in Object.FindObjectsOfType<MonoBehaviour>())
            {
                if (behaviour is IPanelController && behaviour.isActiveAndEnabled)
                {
                    panels[behaviour.gameObject.GetInstanceID()] = behaviour.gameObject.name;
                }
            }
            foreach (KeyValuePair<int, string> panel in panels)
            {
                if (!shownPanels.ContainsKey(panel.Key))
                {
                    System.Console.WriteLine("[screen] panel " + panel.Value + " shown");
                }
            }
            // Runs over the old snapshot before it is replaced, so panels that vanished since the
            // last frame are reported as hidden.
            foreach (KeyValuePair<int, string> panel in shownPanels)
            {
                if (!panels.ContainsKey(panel.Key))
                {
                    System.Console.WriteLine("[screen] panel " + panel.Value + " hidden");
                }
            }
            // Replaced only after both comparisons, since each needs the old and the new set.
            shownPanels.Clear();
            foreach (KeyValuePair<int, string> panel in panels)
            {
                shownPanels[panel.Key] = panel.Value;
            }

            PlayerController player = Object.FindObjectOfType<PlayerController>();
            // Compared by name only, so the position is written only when the name changes; a
            // different player object with the same name writes nothing.
            string playerNow = player != null ? player.name : null;
            if (playerNow != shownPlayer)
            {
                System.Console.WriteLine(playerNow != null ? "[screen] player " + player.name + " shown at " + player.transform.position : "[screen] player hidden");
                shownPlayer = playerNow;
            }

            HUDFPS fps = Object.FindObjectOfType<HUDFPS>();
            // The stored flag takes the returned current state.
            shownFps = ShownOrHidden("FPS display", fps != null && fps.isActiveAndEnabled, shownFps);
            shownConsole = ShownOrHidden("console", DebugConsole.IsOpen, shownConsole);
            // MusicManager plays on the AudioSource it adds to the GameController's object.
            MusicManager music = Object.FindObjectOfType<MusicManager>();
            AudioSource musicSource = music != null ? music.GetComponent<AudioSource>() : null;
            // Null when there is no manager, no source, no clip or nothing playing. A switch from
            // clip A to clip B writes "music B playing" with no "stopped" line between.
            string musicNow = musicSource != null && musicSource.isPlaying && musicSource.clip != null ? musicSource.clip.name : null;
            if (musicNow != shownMusic)
            {
                System.Console.WriteLine(musicNow != null ? "[screen] music " + musicNow + " playing" : "[screen] music stopped");
                shownMusic = musicNow;
            }

            var texts = new Dictionary<int, string>();
            foreach (Text text in Object.FindObjectsOfType<Text>())
            {
                // Inactive or empty texts stay out of the new snapshot, so the same text showing
                // again later is written again.
                if (text.isActiveAndEnabled && !string.IsNullOrEmpty(text.text))
                {
                    texts[text.GetInstanceID()] = text.text;
                    string before;
                    if (!shownTexts.TryGetValue(text.GetInstanceID(), out before) || before != text.text)
                    {
                        System.Console.WriteLine("[screen] " + PathOf(text.transform) + ": " + text.text);
                    }
                }
            }
            shownTexts.Clear();
            foreach (KeyValuePair<int, string> text in texts)
            {
                shownTexts[text.Key] = text.Value;
            }
        }

        /// <summary>
        /// Writes a line only when the state changed, and returns the new state for the caller to
        /// keep.
        /// </summary>
        private static bool ShownOrHidden(string what, bool now, bool before)
        {
            if (now != before)
            {
                System.Console.WriteLine("[screen] " + what + (now ? " shown" : " hidden"));
            }
            return now;
        }

        /// <summary>The object's path below its canvas, as the screen shows it and typed lines name it.</summary>
        internal static string PathOf(Transform t)
        {
            string path = t.name;
            // Stops below the first ancestor holding a Canvas, leaving the canvas's own name out:
            // Canvas/Panel/Button gives "Panel/Button". With no canvas above, the path runs up to
            // the root.
            for (Transform p = t.parent; p != null && p.GetComponent<Canvas>() == null; p = p.parent)
            {
                path = p.name + "/" + path;
            }
            return path;
        }
    }
}
