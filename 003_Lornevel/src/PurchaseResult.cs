using UnityEngine;

namespace Lornevel
{
    /// <summary>
    /// Possible outcomes of a purchase attempt. Unknown is the default value.
    /// </summary>
    public enum PurchaseResult
    {
        Unknown,
        Success,
        OutOfMoney,
        AlreadyPurchased
    }
}
