using UnityEngine;

namespace Lornevel
{
    /// <summary>
    /// Possible outcomes of a purchase attempt. Unknown is the default value; NoConnection means the
    /// server was not reached.
    /// </summary>
    public enum PurchaseResult
    {
        Unknown,
        Success,
        OutOfMoney,
        AlreadyPurchased,
        NoConnection
    }
}
