using System;
using System.IO;
using UnityEngine;

namespace Helpers
{
    /// <summary>
    /// Reads objects from XML text with the framework's XML serializer.
    /// </summary>
    public static class XmlSerializer
    {
        /// <summary>
        /// The object in the XML text, or the type's default (with an error logged) when the text
        /// does not hold one.
        /// </summary>
        public static T DeserializeXml<T>(string xml)
        {
            if (string.IsNullOrEmpty(xml))
            {
                Debug.LogErrorFormat("DeserializeXml<{0}>: no XML text", typeof(T).Name);
                return default(T);
            }
            try
            {
                var serializer = new System.Xml.Serialization.XmlSerializer(typeof(T));
                using (var reader = new StringReader(xml))
                {
                    return (T)serializer.Deserialize(reader);
                }
            }
            catch (InvalidOperationException e)
            {
                Debug.LogErrorFormat("DeserializeXml<{0}>: {1} {2}", typeof(T).Name, e.Message,
                    e.InnerException != null ? e.InnerException.Message : string.Empty);
                return default(T);
            }
        }
    }
}
