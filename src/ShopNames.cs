using Lornevel.Story;

/// <summary>
/// Shop ids by the name of the shop.
/// </summary>
public static class ShopNames
{
    /// <summary>
    /// Esmeralda's shop.
    /// </summary>
    public const int KleinThuishuis = (int)ShopId.Esmeralda;
}
