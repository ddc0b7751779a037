using UnityEngine;
using UnityEngine.Rendering;

namespace Lornevel.Materials
{
    /// <summary>
    /// Sets up the render state of materials of the character shader: culling, blending, depth and
    /// outline, as the shader's material properties.
    /// </summary>
    public static class Helper
    {
        // Render queues and the engine's blend factor and depth test values.
        private const int OpaqueQueue = 2000;
        private const int AlphaTestQueue = 2450;
        private const int TransparentQueue = 3000;
        private const float BlendZero = 0f;
        private const float BlendOne = 1f;
        private const float BlendSrcAlpha = 5f;
        private const float BlendOneMinusSrcAlpha = 10f;
        private const float ZTestLessEqual = 4f;
        private const float ZTestAlways = 8f;

        /// <summary>
        /// Back faces culled, depth written and tested; a hard outline when outline is true.
        /// </summary>
        public static void SetupMaterial(Material material, BlendMode blendMode, bool outline)
        {
            SetupMaterial(material, CullMode.Back, blendMode, outline ? OutlineMode.HardOutline : OutlineMode.None, false, false);
        }

        public static void SetupMaterial(Material material, CullMode cullMode, BlendMode blendMode, OutlineMode outlineMode,
            bool noZWrite, bool noZTest)
        {
            material.SetFloat("_Cull", (float)cullMode);
            switch (blendMode)
            {
                case BlendMode.HardAlpha:
                    material.SetFloat("_SrcBlend", BlendOne);
                    material.SetFloat("_DstBlend", BlendZero);
                    material.SetFloat("_Cutoff", 0.5f);
                    material.renderQueue = AlphaTestQueue;
                    break;
                case BlendMode.Semitransparent:
                    material.SetFloat("_SrcBlend", BlendSrcAlpha);
                    material.SetFloat("_DstBlend", BlendOneMinusSrcAlpha);
                    material.SetFloat("_Cutoff", 0f);
                    material.renderQueue = TransparentQueue;
                    break;
                default:
                    material.SetFloat("_SrcBlend", BlendOne);
                    material.SetFloat("_DstBlend", BlendZero);
                    material.SetFloat("_Cutoff", 0f);
                    material.renderQueue = OpaqueQueue;
                    break;
            }
            material.SetFloat("_ZWrite", noZWrite ? 0f : 1f);
            material.SetFloat("_ZTest", noZTest ? ZTestAlways : ZTestLessEqual);
            material.SetFloat("_OutlineMode", (float)outlineMode);
        }
    }
}
