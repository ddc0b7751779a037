// Stand-in for the Unity engine: Navigation (how a Selectable finds its neighbours).
namespace UnityEngine.UI
{
    public struct Navigation
    {
        [System.Flags]
        public enum Mode { None = 0, Horizontal = 1, Vertical = 2, Automatic = 3, Explicit = 4 }

        public Mode mode { get; set; }
        public Selectable selectOnUp { get; set; }
        public Selectable selectOnDown { get; set; }
        public Selectable selectOnLeft { get; set; }
        public Selectable selectOnRight { get; set; }

        public static Navigation defaultNavigation
        {
            get
            {
                Navigation n = new Navigation();
                n.mode = Mode.Automatic;
                return n;
            }
        }
    }
}
