// Stands in for the game's data host: serves the files under the repo's data/ folder by path.
using System;
using System.IO;
using System.Linq;

namespace LornevelServer
{
    public class DataHost
    {
        readonly string root;

        public DataHost(string root)
        {
            this.root = Path.GetFullPath(root);
        }

        /// <summary>
        /// The file for a request path, or null when there is none. The game lower-cases its
        /// asset-bundle urls, so a path that is not found as written is matched ignoring case.
        /// </summary>
        public string Find(string path)
        {
            string relative = Uri.UnescapeDataString(path).Replace('\\', '/').Trim('/');
            if (relative.Length == 0 || relative.Split('/').Any(part => part == ".." || part == "."))
            {
                return null;
            }

            string exact = Path.Combine(root, relative);
            if (File.Exists(exact))
            {
                return exact;
            }

            string current = root;
            foreach (string part in relative.Split('/'))
            {
                if (!Directory.Exists(current))
                {
                    return null;
                }
                string match = Directory.EnumerateFileSystemEntries(current)
                    .FirstOrDefault(entry => string.Equals(Path.GetFileName(entry), part, StringComparison.OrdinalIgnoreCase));
                if (match == null)
                {
                    return null;
                }
                current = match;
            }
            return File.Exists(current) ? current : null;
        }

        public static string ContentType(string file)
        {
            switch (Path.GetExtension(file).ToLowerInvariant())
            {
                case ".png": return "image/png";
                case ".jpg": return "image/jpeg";
                case ".xml": return "application/xml";
                case ".json": return "application/json";
                case ".txt": return "text/plain";
                default: return "application/octet-stream";
            }
        }
    }
}
