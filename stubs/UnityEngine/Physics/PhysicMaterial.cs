// Stand-in for the Unity engine: PhysicMaterial and PhysicsMaterial2D (values kept).
namespace UnityEngine
{
    public class PhysicMaterial : Object
    {
        public PhysicMaterial() { }
        public PhysicMaterial(string name) { this.name = name; }

        public float bounciness { get; set; }
        public float dynamicFriction { get; set; } = 0.6f;
        public float staticFriction { get; set; } = 0.6f;
        public PhysicMaterialCombine frictionCombine { get; set; }
        public PhysicMaterialCombine bounceCombine { get; set; }
    }

    public sealed class PhysicsMaterial2D : Object
    {
        public float bounciness { get; set; }
        public float friction { get; set; } = 0.4f;
    }
}
