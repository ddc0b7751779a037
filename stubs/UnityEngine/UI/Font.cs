// Stand-in for the Unity engine: Font and the text layout enums.
namespace UnityEngine
{
    public sealed class Font : Object
    {
        public Font() { }
        public Font(string name) { this.name = name; }

        public Material material { get; set; }
        public int fontSize { get; set; } = 14;
        public bool dynamic { get { return true; } }
        public int lineHeight { get { return fontSize; } }
    }

    public enum FontStyle { Normal = 0, Bold = 1, Italic = 2, BoldAndItalic = 3 }
    public enum HorizontalWrapMode { Wrap = 0, Overflow = 1 }
    public enum VerticalWrapMode { Truncate = 0, Overflow = 1 }
}
