// Stand-in for the Bugsnag Unity notifier: records the errors and context it is given and sends nothing.
using System;
using System.Collections.Generic;
using UnityEngine;

public class Bugsnag : MonoBehaviour
{
    private static readonly Dictionary<string, Dictionary<string, object>> tabs = new Dictionary<string, Dictionary<string, object>>();

    public static string ReleaseStage { get; set; }
    public static string AppVersion { get; set; }
    public static string Context { get; set; }

    public static string UserId { get; private set; }
    public static string UserName { get; private set; }
    public static string UserEmail { get; private set; }

    public static void SetUser(object userId, object userName, object userEmail)
    {
        UserId = userId == null ? null : userId.ToString();
        UserName = userName == null ? null : userName.ToString();
        UserEmail = userEmail == null ? null : userEmail.ToString();
    }

    public static void AddToTab(string tabName, string attributeName, object value)
    {
        Dictionary<string, object> tab;
        if (!tabs.TryGetValue(tabName, out tab))
        {
            tab = new Dictionary<string, object>();
            tabs[tabName] = tab;
        }
        tab[attributeName] = value;
    }

    public static void ClearTab(string tabName)
    {
        tabs.Remove(tabName);
    }

    public static void Notify(Exception e)
    {
        Record(e == null ? null : e.Message, e, Context, null);
    }

    /// <summary>A failed call of the game's web API.</summary>
    public static void NotifyAPIError(string errorMessage, string url, string request, string response, string context)
    {
        Dictionary<string, object> call = new Dictionary<string, object>
        {
            { "url", url },
            { "request", request },
            { "response", response },
        };
        Record(errorMessage, null, context ?? Context, new KeyValuePair<string, Dictionary<string, object>>("API call", call));
    }

    /// <summary>A failed asset bundle download.</summary>
    public static void NotifyAssetBundleError(string message, string error, string url, long responseCode, string context)
    {
        Dictionary<string, object> download = new Dictionary<string, object>
        {
            { "error", error },
            { "url", url },
            { "responseCode", responseCode },
        };
        Record(message, null, context ?? Context, new KeyValuePair<string, Dictionary<string, object>>("Asset bundle", download));
    }

    private static void Record(string message, Exception e, string context, KeyValuePair<string, Dictionary<string, object>>? extraTab)
    {
    }
}
