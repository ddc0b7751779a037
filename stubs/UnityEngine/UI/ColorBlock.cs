// Stand-in for the Unity engine: ColorBlock (the colours of a Selectable's states).
namespace UnityEngine.UI
{
    /// <summary>
    /// Holds the colours for a Selectable's states; unlike Unity's ColorBlock, no == or != operator
    /// is declared.
    /// </summary>
    public struct ColorBlock
    {
        public Color normalColor { get; set; }
        public Color highlightedColor { get; set; }
        public Color pressedColor { get; set; }
        public Color selectedColor { get; set; }
        public Color disabledColor { get; set; }
        public float colorMultiplier { get; set; }
        public float fadeDuration { get; set; }

        public static ColorBlock defaultColorBlock
        {
            get
            {
                ColorBlock c = new ColorBlock();
                c.normalColor = new Color32(255, 255, 255, 255);
                c.highlightedColor = new Color32(245, 245, 245, 255);
                c.pressedColor = new Color32(200, 200, 200, 255);
                c.selectedColor = new Color32(245, 245, 245, 255);
                c.disabledColor = new Color32(200, 200, 200, 128);
                c.colorMultiplier = 1.0f;
                c.fadeDuration = 0.1f;
                return c;
            }
        }
    }
}
