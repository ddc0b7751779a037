using Lornevel;
using Lornevel.Networking;

/// <summary>
/// One purchase with coins, made on the server with PUT child/purchase {"type":..,"id":..}. The
/// server checks and charges the coins; the caller polls IsCompleted and then reads Result.
/// </summary>
public class Purchase
{
    private const string PurchasePath = "child/purchase";

    public static Purchase PurchaseClothing(string partId)
    {
        return new Purchase("cloth", partId);
    }

    public static Purchase PurchaseGameObject(int objectId)
    {
        return new Purchase("gameobject", objectId);
    }

    public static Purchase PurchaseExternalGame(string gameId)
    {
        return new Purchase("externalgame", gameId);
    }

    public static Purchase PurchaseStory(string storyId)
    {
        return new Purchase("story", storyId);
    }

    public static Purchase PurchaseTimelock(string timelockId)
    {
        return new Purchase("timelock", timelockId);
    }

    public bool IsCompleted { get; private set; }

    /// <summary>
    /// Unknown until the purchase is completed.
    /// </summary>
    public PurchaseResult Result { get; private set; }

    private Purchase(string type, string id)
    {
        var jsonObj = new JSONObject();
        jsonObj.Add("type", type);
        jsonObj.Add("id", id);
        Send(jsonObj);
    }

    private Purchase(string type, int id)
    {
        var jsonObj = new JSONObject();
        jsonObj.Add("type", type);
        jsonObj.Add("id", id);
        Send(jsonObj);
    }

    private void Send(JSONObject jsonObj)
    {
        Result = PurchaseResult.Unknown;
        ProfileMan.Instance.PutData(PurchasePath, jsonObj.ToString(), OnPurchaseReply);
    }

    /// <summary>
    /// A reply without error is a success. A refusal carries {"error":..} in the reply: an error
    /// that names money or coins means too few coins, one that names "already" means the item
    /// was bought before. A reply that never arrived means no connection.
    /// </summary>
    private void OnPurchaseReply(ProfileRequestData data)
    {
        if (data.Error == ProfileErrors.None)
        {
            Result = PurchaseResult.Success;
        }
        else if (data.JSON != null && data.JSON.ContainsKey("error"))
        {
            string error = data.JSON.GetString("error") ?? string.Empty;
            if (error.Contains("money") || error.Contains("coins"))
            {
                Result = PurchaseResult.OutOfMoney;
            }
            else if (error.Contains("already"))
            {
                Result = PurchaseResult.AlreadyPurchased;
            }
            else
            {
                Result = PurchaseResult.Unknown;
            }
        }
        else if (data.Error == ProfileErrors.UnknownError || data.Error == ProfileErrors.ConnectionFailed)
        {
            Result = PurchaseResult.NoConnection;
        }
        else
        {
            Result = PurchaseResult.Unknown;
        }
        IsCompleted = true;
    }
}
