// Stand-in for the Unity engine: Canvas (a UI root; nothing is drawn).
namespace UnityEngine
{
    public enum RenderMode { ScreenSpaceOverlay = 0, ScreenSpaceCamera = 1, WorldSpace = 2 }

    public sealed class Canvas : Behaviour
    {
        public RenderMode renderMode { get; set; }
        public Camera worldCamera { get; set; }
        public float scaleFactor { get; set; } = 1f;
        public float referencePixelsPerUnit { get; set; } = 100f;
        public float planeDistance { get; set; } = 100f;
        public bool overrideSorting { get; set; }
        public bool pixelPerfect { get; set; }
        public int sortingOrder { get; set; }
        public int sortingLayerID { get; set; }
        public string sortingLayerName { get; set; } = "Default";
        public bool isRootCanvas { get { return transform.parent == null || transform.parent.GetComponentInParent<Canvas>() == null; } }
        public Canvas rootCanvas
        {
            get
            {
                Canvas root = this;
                for (Transform t = transform.parent; t != null; t = t.parent)
                {
                    Canvas c = t.GetComponent<Canvas>();
                    if (c != null)
                    {
                        root = c;
                    }
                }
                return root;
            }
        }
        public Rect pixelRect { get { return new Rect(0, 0, Screen.width, Screen.height); } }

        public static void ForceUpdateCanvases() { }
    }
}
