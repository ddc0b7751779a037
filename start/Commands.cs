using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace Lornevel.Start
{
    /// <summary>
    /// The typed lines of the start program: what a player does with mouse and keyboard.
    ///   click &lt;object&gt;         a click on the named active object (a name or a path "Panel/Button";
    ///                           "Name#2" the second of several of that name)
    ///   type &lt;object&gt; &lt;text&gt;   the text typed into the object's InputField, then its end of edit;
    ///                           on a Dropdown the option with that text (or that number) is chosen
    ///   drag &lt;object&gt; &lt;target&gt; the object dragged with the mouse and dropped on the target
    ///   slide &lt;object&gt; &lt;value&gt;  the object's Slider moved to that value
    ///   key &lt;KeyCode&gt;           the key held for one frame
    ///   frames &lt;n&gt;             let n frames run before the next line
    ///   quit                    quit the game
    /// Every other line is typed into the game's debug console (opened with its key first).
    /// </summary>
    public static class Commands
    {
        /// <summary>
        /// Runs one line; returns how many frames must run before the next line.
        /// </summary>
        public static int Run(string line)
        {
            string trimmed = (line ?? string.Empty).Trim();
            if (trimmed.Length == 0)
            {
                return 0;
            }
            string word = FirstWord(trimmed, out string rest);
            switch (word.ToLowerInvariant())
            {
                case "click":
                    Click(rest);
                    return 1;
                case "type":
                    string objectName = FirstWord(rest, out string text);
                    TypeInto(objectName, text);
                    return 1;
                case "drag":
                    Drag(rest);
                    return 1;
                case "slide":
                    Slide(rest);
                    return 1;
                case "key":
                    KeyCode key;
                    if (!Enum.TryParse(rest, true, out key) || !Enum.IsDefined(typeof(KeyCode), key))
                    {
                        System.Console.WriteLine("[start] key takes a KeyCode name (Y, F, W, LeftArrow, Escape...)");
                        return 0;
                    }
                    EngineStandIn.PressKey(key);
                    System.Console.WriteLine("[start] key " + key);
                    return 1;
                case "frames":
                    int frames;
                    if (!int.TryParse(rest, NumberStyles.Integer, CultureInfo.InvariantCulture, out frames) || frames < 0)
                    {
                        System.Console.WriteLine("[start] frames takes a number of frames");
                        return 0;
                    }
                    return frames;
                case "quit":
                    System.Console.WriteLine("[start] quit");
                    EngineStandIn.Quit();
                    return 0;
                default:
                    return ToConsole(trimmed);
            }
        }

        private static void Click(string objectName)
        {
            GameObject target = FindActive(objectName);
            if (target == null)
            {
                System.Console.WriteLine("[start] click: no active object " + objectName);
                return;
            }
            bool taken = EngineStandIn.Click(target);
            System.Console.WriteLine("[start] click " + objectName + (taken ? string.Empty : " (nothing took the click)"));
        }

        private static void Drag(string objectAndTarget)
        {
            string objectName = FirstWord(objectAndTarget, out string targetName);
            GameObject dragged = FindActive(objectName);
            GameObject target = FindActive(targetName);
            if (dragged == null || target == null)
            {
                System.Console.WriteLine("[start] drag: no active object " + (dragged == null ? objectName : targetName));
                return;
            }
            bool dropped;
            bool taken = EngineStandIn.Drag(dragged, target, out dropped);
            System.Console.WriteLine("[start] drag " + objectName + " to " + targetName
                + (taken ? (dropped ? string.Empty : " (nothing took the drop)") : " (nothing took the drag)"));
        }

        private static void Slide(string objectAndValue)
        {
            string objectName = FirstWord(objectAndValue, out string text);
            GameObject target = FindActive(objectName);
            Slider slider = target != null ? target.GetComponentInChildren<Slider>() : null;
            float value;
            if (slider == null)
            {
                System.Console.WriteLine("[start] slide: no active slider " + objectName);
                return;
            }
            if (!float.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out value))
            {
                System.Console.WriteLine("[start] slide takes a number (" + slider.minValue.ToString(CultureInfo.InvariantCulture)
                    + " to " + slider.maxValue.ToString(CultureInfo.InvariantCulture) + ")");
                return;
            }
            if (!slider.IsInteractable())
            {
                System.Console.WriteLine("[start] slide: " + objectName + " is not interactable");
                return;
            }
            slider.value = value;
            System.Console.WriteLine("[start] slid " + objectName + " to " + slider.value.ToString(CultureInfo.InvariantCulture));
        }

        private static void TypeInto(string objectName, string text)
        {
            GameObject target = FindActive(objectName);
            if (target == null)
            {
                System.Console.WriteLine("[start] type: no active object " + objectName);
                return;
            }
            Dropdown dropdown = target.GetComponent<Dropdown>();
            if (dropdown != null)
            {
                int index = dropdown.options.FindIndex(o => string.Equals(o.text, text, StringComparison.OrdinalIgnoreCase));
                if (index < 0 && !int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out index))
                {
                    index = -1;
                }
                if (index < 0 || index >= dropdown.options.Count)
                {
                    System.Console.WriteLine("[start] type: " + objectName + " has no option " + text);
                    return;
                }
                dropdown.value = index;
                System.Console.WriteLine("[start] chose " + dropdown.options[index].text + " in " + objectName);
                return;
            }
            if (!EngineStandIn.Type(target, text))
            {
                System.Console.WriteLine("[start] type: " + objectName + " has no input field");
                return;
            }
            System.Console.WriteLine("[start] typed into " + objectName);
        }

        /// <summary>
        /// A line for the debug console. The console takes lines only while it is open; it opens
        /// with its key (the game decides whether that key works).
        /// </summary>
        private static int ToConsole(string line)
        {
            if (!DebugConsole.IsOpen)
            {
                EngineStandIn.PressKey(KeyCode.Y);
                EngineStandIn.RunFrames(2);
            }
            DebugConsole.Execute(line);
            return 1;
        }

        /// <summary>
        /// The active object of that name or path; a name that matches none exactly is matched
        /// ignoring case. "Name#2" (or "Panel/Name#2") is the second of the active objects of that
        /// name or path, in the order of the hierarchy (e.g. the second backpack slot).
        /// </summary>
        public static GameObject FindActive(string objectName)
        {
            if (string.IsNullOrEmpty(objectName))
            {
                return null;
            }
            int hash = objectName.LastIndexOf('#');
            int nth;
            if (hash > 0 && int.TryParse(objectName.Substring(hash + 1), NumberStyles.None, CultureInfo.InvariantCulture, out nth) && nth > 0)
            {
                string path = "/" + objectName.Substring(0, hash);
                return UnityEngine.Object.FindObjectsOfType<Transform>()
                    .Where(t => ("/" + ScreenLog.PathOf(t)).EndsWith(path, StringComparison.Ordinal))
                    .OrderBy(HierarchyOrder, StringComparer.Ordinal)
                    .Select(t => t.gameObject).ElementAtOrDefault(nth - 1);
            }
            GameObject found = GameObject.Find(objectName);
            if (found != null || objectName.IndexOf('/') >= 0)
            {
                return found;
            }
            foreach (Transform t in UnityEngine.Object.FindObjectsOfType<Transform>())
            {
                if (string.Equals(t.name, objectName, StringComparison.OrdinalIgnoreCase))
                {
                    return t.gameObject;
                }
            }
            return null;
        }

        private static string HierarchyOrder(Transform t)
        {
            string index = t.GetSiblingIndex().ToString("D6", CultureInfo.InvariantCulture);
            return t.parent == null ? index : HierarchyOrder(t.parent) + "." + index;
        }

        private static string FirstWord(string text, out string rest)
        {
            text = text.Trim();
            int space = text.IndexOfAny(new[] { ' ', '\t' });
            if (space < 0)
            {
                rest = string.Empty;
                return text;
            }
            rest = text.Substring(space + 1).Trim();
            return text.Substring(0, space);
        }
    }
}
