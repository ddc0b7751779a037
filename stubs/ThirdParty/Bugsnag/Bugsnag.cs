// Stand-in for the Bugsnag Unity notifier: takes the errors and context the game gives it, keeps none and sends nothing.
using System;
using UnityEngine;

public class Bugsnag : MonoBehaviour
{
    public static string ReleaseStage { get; set; }
    public static string AppVersion { get; set; }
    public static string Context { get; set; }

    public static void SetUser(object userId, object userName, object userEmail)
    {
    }

    public static void AddToTab(string tabName, string attributeName, object value)
    {
    }

    public static void ClearTab(string tabName)
    {
    }

    public static void Notify(Exception e)
    {
    }

    /// <summary>A failed call of the game's web API.</summary>
    public static void NotifyAPIError(string errorMessage, string url, string request, string response, string context)
    {
    }

    /// <summary>A failed asset bundle download.</summary>
    public static void NotifyAssetBundleError(string message, string error, string url, long responseCode, string context)
    {
    }
}
