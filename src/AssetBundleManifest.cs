using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Xml;
using System.Xml.Linq;
using UnityEngine;

/// <summary>
/// The game's own list of the asset bundles on the data server and their versions (not the
/// engine's AssetBundleManifest). It is filled from one or more manifest XML files:
/// <code>
/// &lt;assetbundles&gt;
///   &lt;assetbundle name="shaders.assetbundle" version="12" /&gt;
/// &lt;/assetbundles&gt;
/// </code>
/// Every element with a name and a version attribute is a bundle, wherever it is in the file.
/// Bundles are known by their lowercase file name; a later file overrides an earlier one.
/// </summary>
public class AssetBundleManifest
{
    /// <summary>
    /// One bundle of the manifest.
    /// </summary>
    public class AssetBundleInfo
    {
        public AssetBundleInfo(string name, int version)
        {
            Name = name;
            Version = version;
        }

        public string Name { get; private set; }

        public int Version { get; private set; }
    }

    /// <summary>
    /// The bundles by lowercase file name.
    /// </summary>
    public readonly Dictionary<string, AssetBundleInfo> infos = new Dictionary<string, AssetBundleInfo>();

    /// <summary>
    /// Adds the bundles of a manifest file. A file that is not valid XML adds nothing and logs an
    /// error; an entry with a version that is not a whole number is skipped with a warning.
    /// </summary>
    public void AddFromXml(string xml)
    {
        XDocument document;
        try
        {
            document = XDocument.Parse(xml);
        }
        catch (XmlException e)
        {
            Debug.LogErrorFormat("Asset bundle manifest is not valid XML: {0}", e.Message);
            return;
        }

        foreach (XElement element in document.Descendants())
        {
            XAttribute nameAttribute = element.Attribute("name");
            XAttribute versionAttribute = element.Attribute("version");
            if (nameAttribute == null || versionAttribute == null)
            {
                continue;
            }
            int version;
            if (!int.TryParse(versionAttribute.Value.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out version))
            {
                Debug.LogWarningFormat("Asset bundle manifest: version \"{0}\" of {1} is not a whole number",
                    versionAttribute.Value, nameAttribute.Value);
                continue;
            }
            string fname = Path.GetFileName(nameAttribute.Value.Trim()).ToLower();
            infos[fname] = new AssetBundleInfo(fname, version);
        }
    }

    /// <summary>
    /// The version of the bundle with this file name (any case), or -1 when it is not listed.
    /// </summary>
    public int GetVersion(string fname)
    {
        AssetBundleInfo info;
        if (infos.TryGetValue(Path.GetFileName(fname).ToLower(), out info))
        {
            return info.Version;
        }
        return -1;
    }
}
