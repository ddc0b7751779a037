namespace Lornevel.Materials
{
    /// <summary>
    /// The outline drawn around a character material.
    /// </summary>
    public enum OutlineMode
    {
        None,
        HardOutline,
        SoftOutline
    }
}
