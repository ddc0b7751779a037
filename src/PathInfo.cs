/*
 * Provides server addresses and the environment through one PathSettings, whose Location setter
 * saves the choice to PlayerPrefs and replaces the API name, API URL and data URL with that
 * environment's set. Most getters call Init on first use, which restores the saved location or
 * falls back to PublicTest. Asset paths are built from the data URL plus platform and version
 * strings that are worked out once and then cached.
 */
using UnityEngine;
using Lornevel.Loca;
using System;
using System.Xml;
using System.Xml.Serialization;
using System.Net;
using Pathfinding.Util;

public static class PathInfo
{
    /// <summary>
    /// Starts with the field defaults of PathSettings; Init replaces them through the Location
    /// setter.
    /// </summary>
    private static PathSettings currentSettings = new PathSettings();
    
    static readonly System.Globalization.CultureInfo cultureInfo = new System.Globalization.CultureInfo("nl-be");
    public static System.Globalization.CultureInfo CurrentCulture { get { return cultureInfo; } }
    
    static string updateUrl = null;
    public static string UpdateUrl
    {
        get
        {
            // A null or empty value falls back to DataURL plus "speel", and reading DataURL runs
            // Init if needed.
            if(string.IsNullOrEmpty(updateUrl))
                return DataURL + "speel";
            return updateUrl;
        }
        set
        {
            updateUrl = value;
        }
    }

    static bool initialized = false;

    public static string ApiName { 
        get { 
            if (!initialized)
                Init();
            return currentSettings.ApiName; 
        }
    }
    public static string ApiURL { 
        get {
            if (!initialized)
                Init();
            return currentSettings.ApiUrl; 
        }
    }
    public static string DataURL { 
        get {
            if (!initialized)
                Init();
            return currentSettings.DataUrl; 
        } 
    }
    public static string PolicyAddress { 
        get {
            if (!initialized)
                Init();
            Debug.LogFormat("Trying to get ip address of {0}", ApiName);
            // Resolves the host name through DNS on every read, blocking until the lookup returns,
            // and takes the first address.
            return GetIP(ApiName); 
        } 
    }
    public static int PolicyPort { 
        get {
            if (!initialized)
                Init();
            // The Local location gives 3001; every other location gives 443.
            return IsLocal ? 3001 : 443;
        }
    }
    public static bool IsLive    { 
        get {
            if (!initialized)
                Init();
            return currentSettings.Location == ApiLocation.Live; 
        }
    }
    public static bool IsStaging { 
        get {
            if (!initialized)
                Init();
            return currentSettings.Location == ApiLocation.Staging; 
        }
    }
    public static bool IsDev     { 
        get {
            if (!initialized)
                Init();
            return currentSettings.Location == ApiLocation.Dev; 
        }
    }
    public static bool IsLocal   { 
        get {
            if (!initialized)
                Init();
            return currentSettings.Location == ApiLocation.Local; 
        }
    }
    public static bool IsPublicTest { 
        get { 
            if (!initialized)
                Init();
            return currentSettings.Location == ApiLocation.PublicTest; 
        }
    }

    static string platform;
    static string version;

    static string Platform
    {
        get
        {
            if (string.IsNullOrEmpty(platform))
			{
				// The default covers every platform not matched below, including the Windows
				// editor.
				platform = "standalonewindows64";
				if(Application.platform == RuntimePlatform.Android)
					platform = "android";
				else if(Application.platform == RuntimePlatform.IPhonePlayer)
					platform = "ios";
				else if(Application.platform == RuntimePlatform.OSXPlayer || Application.platform == RuntimePlatform.OSXEditor)
					platform = "standaloneosx";
            }
            return platform;
        }
    }

    static string Version
    {
        get
        {
            if (string.IsNullOrEmpty(version))
            {
                version = VersionInfo.Version.ToString();
            }
            return version;
        }
    }

    public static string DataBaseURL
    {
        get
        {
            // With DataUrl D, Android and version V this gives D + "unity/android/V/". The DataUrl
            // setter's trailing slash keeps the parts separate.
            return string.Format("{0}unity/{1}/{2}/", currentSettings.DataUrl, Platform, Version);
        }
    }

    public static string AssetbundleBaseURL
    {
        get
        {
            return string.Format("{0}assetbundles/", DataBaseURL);
        }
    }

    public static ApiLocation Location
    {
        get { return currentSettings.Location; }
        set { currentSettings.Location = value; }
    }

    public static void Init()
    {
        // Assigning through the setter also writes the value back to PlayerPrefs. A stored int
        // that matches no listed location still casts and reaches the setter's default branch.
        currentSettings.Location = PlayerPrefs.HasKey("apilocation") ? (ApiLocation)PlayerPrefs.GetInt("apilocation") : ApiLocation.PublicTest;
        initialized = true;
    }
    
    private static string GetIP(string host)
    {
        // Uses the first address returned for the host.
        return Dns.GetHostAddresses(host)[0].ToString();
    }
}

[XmlRoot("settings")]
public class PathSettings
{
    string apiName = "staging.api.learngame.example";
    string apiUrl = "http://staging.api.learngame.example/";
    string dataUrl = "http://staging.learngame.example/";
    ApiLocation location = ApiLocation.Staging;

    [XmlElement("apiname")]
    public string ApiName
    {
        get { return apiName; }
        set { apiName = value; }
    }
    [XmlElement("apiurl")]
    public string ApiUrl
    {
        get { return apiUrl; }
        set
        {
            apiUrl = value;
            // Adds a missing trailing slash, so that paths can be appended directly.
            if ( !apiUrl.EndsWith( "/" ) )
            {
                apiUrl += "/";
            }
        }
    }
    [XmlElement("dataurl")]
    public string DataUrl
    {
        get { return dataUrl; }
        set
        {
            dataUrl = value;
            if ( !dataUrl.EndsWith( "/" ) )
            {
                dataUrl += "/";
            }
        }
    }
    [XmlElement("location")]
    public ApiLocation Location
    {
        get { return location; }
        set
        {
            // Every branch below overwrites all three address fields, so any ApiName, ApiUrl or
            // DataUrl set earlier is lost when Location is set.
            Debug.LogFormat("Setting API Location to {0}", value);
            location = value;
            PlayerPrefs.SetInt("apilocation", (int)value);
            
            switch ( location )
            {
            case ApiLocation.Local :
                apiName = "api.learngame-local.example";
                apiUrl = "http://api.learngame-local.example:3018/";
                dataUrl = "https://dev.learngame.example/";
                break;
            case ApiLocation.Live :
                apiName = "api.learngame.example";
                apiUrl = "https://api.learngame.example/";
                dataUrl = "https://www.learngame.example/";
                break;
            case ApiLocation.PublicTest :
                apiName = "staging.api.learngame.example";
                apiUrl = "https://staging.api.learngame.example/";
                dataUrl = "https://www.learngame.example/";
                    Debug.Log("Public Test set");
                break;
            case ApiLocation.Dev :
                apiName = "dev.api.learngame.example";
                apiUrl = "https://dev.api.learngame.example/";
                dataUrl = "https://dev.learngame.example/";
                break;
            // Staging and any value without its own case end up here.
            default :
                apiName = "staging.api.learngame.example";
                apiUrl = "https://staging.api.learngame.example/";
                dataUrl = "https://staging.learngame.example/";
                break;
            }
        }
    }

    [XmlElement("schoolcode")]
    public int SchoolCode { get; set; }
    [XmlElement("groupid")]
    public int GroupId { get; set; }
    [XmlElement("classnumber")]
    public int ClassNumber { get; set; }
    [XmlElement("password")]
    public string Password { get; set; }
}
