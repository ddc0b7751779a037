namespace Lornevel.Materials
{
    /// <summary>
    /// How a character material blends with what is behind it.
    /// </summary>
    public enum BlendMode
    {
        /// <summary>Opaque.</summary>
        Default,
        /// <summary>Opaque with cut-out: pixels below half alpha are dropped.</summary>
        HardAlpha,
        /// <summary>Alpha blended, still writing depth.</summary>
        Semitransparent
    }
}
