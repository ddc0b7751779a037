// Stand-in for the Unity engine: the rendering enums (shadows, clear flags, fog, lights).
namespace UnityEngine.Rendering
{
    public enum CullMode { Off = 0, Front = 1, Back = 2 }
}

namespace UnityEngine
{
    public enum CameraClearFlags { Skybox = 1, Color = 2, SolidColor = 2, Depth = 3, Nothing = 4 }
    public enum FogMode { Linear = 1, Exponential = 2, ExponentialSquared = 3 }
    public enum LightType { Spot = 0, Directional = 1, Point = 2, Area = 3, Rectangle = 3, Disc = 4 }
}
