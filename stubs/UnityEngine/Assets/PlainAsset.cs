// Stand-in for the Unity engine: the plain JSON form of assets (prefabs, text, textures, clips, data objects) that Resources and asset bundles read.
//
// THE DATA FOLDER
//   The environment variable LORNEVEL_DATA names it; otherwise it is the "data" folder beside Lornevel.sln, found
//   by walking up from the program's folder (AppContext.BaseDirectory), then from the working directory.
//   Resources.Load("A/B") reads data/Resources/A/B.<ext>; folder and file names match ignoring case.
//
// FILES UNDER data/Resources (path "A/B" without extension)
//   A/B.prefab.json                         a prefab (form below)
//   A/B.asset.json                          any asset object (form below)
//   A/B.txt .json .xml .bytes .csv .html .htm .yaml .fnt   a TextAsset (text = the file as UTF-8, bytes = the file)
//   A/B.png (.jpg .jpeg)                    a Texture2D (PNG decoded; other images become 2x2), or a Sprite of it
//   A/B.wav (.ogg .mp3)                     an AudioClip (a WAV's length is read from its header; others: length 0)
//   Which file is taken depends on the asked type: GameObject/components: prefab, asset; TextAsset: text, asset;
//   Texture/Sprite: image, asset; AudioClip: audio, asset; anything else (Object): prefab, asset, text, image, audio.
//
// A PREFAB (a GameObject and its children)
//   {"name":"Panel", "active":true, "tag":"Untagged", "layer":0 (or a layer name), "static":false,
//    "localPosition":[x,y,z], "localEulerAngles":[x,y,z], "localScale":[x,y,z],
//    "components":[{"type":"<class name>", "enabled":true, "fields":{"<field>":<value>, ...}}, ...],
//    "children":[<prefab object> | {"asset":"<Resources path of a prefab>", "name":..., ...}, ...]}
//   "type" is a class name, full ("Lornevel.UI.Foo", "UnityEngine.UI.Image") or simple ("Image"; the game's own
//   classes come first), found across the loaded assemblies. A "Transform" or "RectTransform" entry sets the
//   object's own transform (RectTransform replaces the Transform). Missing keys keep their defaults; "name"
//   defaults to the file name. Load gives the prefab as an inactive template (an asset: in no scene, no messages);
//   Object.Instantiate makes live copies.
//
// FIELD VALUES ("fields" of a component or of a data object)
//   Keys name public fields, [SerializeField] private fields (inherited too), public settable properties, or
//   m_<Key> fields. Values: numbers, strings, booleans; enums by name ("A, B" for flags) or number; arrays for
//   arrays and List<T>; objects for dictionaries (string keys) and for structs/serializable classes (their fields:
//   Vector3 {"x":..,"y":..,"z":..} or [x,y,z]; Color {"r":..,"g":..,"b":..,"a":..} (a defaults to 1), [r,g,b,a] or
//   "#RRGGBB[AA]"; Rect {"x","y","width","height"}); a number for types with an implicit conversion (LayerMask,
//   ParticleSystem.MinMaxCurve). For engine objects (GameObject, components, assets):
//     {"ref":"Child/Path"}                  an object inside the same prefab ("" or "." is the prefab's root); for a
//                                           component field, that object's component of the field's type
//                                           ({"ref":"Path","type":"ClassName"} picks another component type)
//     {"asset":"Resources/path"} or "path"  another asset, loaded as the field's type (in a bundle: the bundle's
//                                           assets first)
//     {<asset object>}                      an asset written in place
//   UnityEvent fields (Button "onClick", EventTrigger "triggers":[{"eventID":"PointerClick","callback":{...}}], ...)
//   take the calls wired in the editor: {"calls":[{"target":{"ref":"Path","type":"ClassName"}, "method":"OnClicked",
//   "argument":<number|string|bool> (optional), "objectArgument":{...} (optional)}]}; they run before the runtime
//   listeners. An Animator's controller is an asset {"type":"RuntimeAnimatorController","fields":{"states":[{"name":..,
//   "clip":{...},"length":1,"speed":1,"loop":true,"tag":"","behaviours":["StateMachineBehaviour class"]}],
//   "parameters":[{"name":..,"type":"Trigger|Bool|Float|Int","defaultFloat":..}], "transitions":[{"from":"State|Any",
//   "to":..,"conditions":[{"mode":"If|IfNot|Greater|Less|Equals|NotEqual","parameter":..,"threshold":..}],
//   "hasExitTime":false,"exitTime":1}], "defaultState":".."}}.
//
// AN ASSET OBJECT (.asset.json files, bundle entries, values written in place)
//   {"components":[...]...}  or {"children":[...]}      a prefab
//   {"text":"..."}                                      a TextAsset
//   {"file":"path/under/data/file.ext"}                 the file read as under Resources (by its extension:
//                                                       text, .prefab.json, .asset.json, image, audio)
//   {"base64":"..."}                                    a TextAsset of those bytes
//   {"png":"<base64 PNG>"} or {"width":w,"height":h}    a Texture2D (a Sprite when one is asked: the whole texture,
//                                                       pivot at the centre, "pixelsPerUnit" default 100)
//   {"audio":{"length":seconds,"frequency":44100,"channels":1}}   a silent AudioClip of that length
//   {"type":"<class name>","fields":{...}}              an object of that class (a ScriptableObject gets Awake and
//                                                       OnEnable after its fields are set), e.g. Material
//                                                       {"type":"Material","fields":{"shader":"Standard","color":[1,0,0,1]}}
//   {"<field>":<value>, ...}                            an object of the asked type with those fields/properties,
//                                                       e.g. an AnimationClip {"name":"Walk","length":1.2}
//   Every form takes an optional "name".
//
// A MISSING ASSET is null when a prefab, a component or a text asset is asked (as in the engine); missing art gives a
// blank placeholder of the asked type: a 2x2 Texture2D (or its Sprite), a silent AudioClip (length 0), a Material,
// a new ScriptableObject; null only when the type can't be made.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;
using System.Text.Json;

namespace UnityEngine
{
    internal static class PlainAsset
    {
        internal delegate Object AssetLoader(string path, Type wanted);

        private sealed class Context
        {
            public GameObject root;
            public AssetLoader loader;
        }

        private static readonly JsonDocumentOptions s_JsonOptions = new JsonDocumentOptions { AllowTrailingCommas = true, CommentHandling = JsonCommentHandling.Skip };

        internal static readonly string[] PrefabExtensions = { ".prefab.json" };
        internal static readonly string[] AssetExtensions = { ".asset.json" };
        internal static readonly string[] TextExtensions = { ".txt", ".json", ".xml", ".bytes", ".csv", ".html", ".htm", ".yaml", ".fnt" };
        internal static readonly string[] ImageExtensions = { ".png", ".jpg", ".jpeg" };
        internal static readonly string[] AudioExtensions = { ".wav", ".ogg", ".mp3" };

        // ---- The data folder ----

        private static string s_DataFolder;
        private static bool s_DataFolderSearched;

        /// <summary>LORNEVEL_DATA, else the "data" folder beside Lornevel.sln above the program or the working directory; null if none.</summary>
        internal static string DataFolder
        {
            get
            {
                if (!s_DataFolderSearched)
                {
                    s_DataFolderSearched = true;
                    string fromEnv = Environment.GetEnvironmentVariable("LORNEVEL_DATA");
                    if (!string.IsNullOrEmpty(fromEnv))
                    {
                        s_DataFolder = Path.GetFullPath(fromEnv);
                    }
                    else
                    {
                        s_DataFolder = FindBesideSolution(AppContext.BaseDirectory) ?? FindBesideSolution(Directory.GetCurrentDirectory());
                    }
                }
                return s_DataFolder;
            }
        }

        private static string FindBesideSolution(string start)
        {
            try
            {
                for (DirectoryInfo dir = new DirectoryInfo(start); dir != null; dir = dir.Parent)
                {
                    if (File.Exists(Path.Combine(dir.FullName, "Lornevel.sln")))
                    {
                        return Path.Combine(dir.FullName, "data");
                    }
                }
            }
            catch (Exception)
            {
            }
            return null;
        }

        internal static string ResourcesFolder
        {
            get { return DataFolder != null ? Path.Combine(DataFolder, "Resources") : null; }
        }

        internal static void ResetDataFolder()
        {
            s_DataFolderSearched = false;
            s_DataFolder = null;
        }

        /// <summary>The file for a Unity-style path (no extension, '/' separators) under folder, names matched ignoring case.</summary>
        internal static string FindFile(string folder, string path, string[] extensions)
        {
            if (folder == null || path == null || !Directory.Exists(folder))
            {
                return null;
            }
            string[] parts = path.Replace('\\', '/').Trim('/').Split('/');
            string dir = folder;
            for (int i = 0; i < parts.Length - 1; i++)
            {
                dir = MatchEntry(Directory.GetDirectories(dir), parts[i]);
                if (dir == null)
                {
                    return null;
                }
            }
            string[] files = Directory.GetFiles(dir);
            foreach (string extension in extensions)
            {
                string match = MatchEntry(files, parts[parts.Length - 1] + extension);
                if (match != null)
                {
                    return match;
                }
            }
            return null;
        }

        private static string MatchEntry(string[] entries, string name)
        {
            string insensitive = null;
            foreach (string entry in entries)
            {
                string entryName = Path.GetFileName(entry);
                if (entryName == name)
                {
                    return entry;
                }
                if (insensitive == null && string.Equals(entryName, name, StringComparison.OrdinalIgnoreCase))
                {
                    insensitive = entry;
                }
            }
            return insensitive;
        }

        internal static string[] ExtensionsFor(Type wanted)
        {
            List<string> list = new List<string>();
            if (typeof(GameObject).IsAssignableFrom(wanted) || typeof(Component).IsAssignableFrom(wanted))
            {
                list.AddRange(PrefabExtensions);
                list.AddRange(AssetExtensions);
            }
            else if (typeof(TextAsset).IsAssignableFrom(wanted))
            {
                list.AddRange(TextExtensions);
                list.AddRange(AssetExtensions);
            }
            else if (typeof(Texture).IsAssignableFrom(wanted) || typeof(Sprite).IsAssignableFrom(wanted))
            {
                list.AddRange(ImageExtensions);
                list.AddRange(AssetExtensions);
            }
            else if (typeof(AudioClip).IsAssignableFrom(wanted))
            {
                list.AddRange(AudioExtensions);
                list.AddRange(AssetExtensions);
            }
            else if (wanted == typeof(Object))
            {
                list.AddRange(PrefabExtensions);
                list.AddRange(AssetExtensions);
                list.AddRange(TextExtensions);
                list.AddRange(ImageExtensions);
                list.AddRange(AudioExtensions);
            }
            else
            {
                list.AddRange(AssetExtensions);
            }
            return list.ToArray();
        }

        // ---- Files ----

        private static bool EndsWith(string file, string[] extensions)
        {
            foreach (string extension in extensions)
            {
                if (file.EndsWith(extension, StringComparison.OrdinalIgnoreCase))
                {
                    return true;
                }
            }
            return false;
        }

        internal static string StripExtension(string fileName)
        {
            foreach (string[] group in new[] { PrefabExtensions, AssetExtensions, TextExtensions, ImageExtensions, AudioExtensions })
            {
                foreach (string extension in group)
                {
                    if (fileName.EndsWith(extension, StringComparison.OrdinalIgnoreCase))
                    {
                        return fileName.Substring(0, fileName.Length - extension.Length);
                    }
                }
            }
            return Path.GetFileNameWithoutExtension(fileName);
        }

        /// <summary>Reads one asset file (the kind follows its extension).</summary>
        internal static Object LoadFile(string file, Type wanted, AssetLoader loader)
        {
            string name = StripExtension(Path.GetFileName(file));
            byte[] bytes = File.ReadAllBytes(file);
            if (EndsWith(file, PrefabExtensions) || EndsWith(file, AssetExtensions))
            {
                using (JsonDocument doc = JsonDocument.Parse(bytes, s_JsonOptions))
                {
                    return BuildAsset(doc.RootElement, name, wanted, loader);
                }
            }
            if (EndsWith(file, TextExtensions))
            {
                return new TextAsset(name, bytes);
            }
            if (EndsWith(file, ImageExtensions))
            {
                Texture2D texture = new Texture2D(2, 2);
                texture.name = name;
                texture.LoadImage(bytes);
                return texture;
            }
            if (EndsWith(file, AudioExtensions))
            {
                // OGG and MP3 files, and any WAV that FromWav does not read, become a silent clip
                // of length 0, where Unity imports such audio with its real length.
                return AudioClip.FromWav(name, bytes) ?? AudioClip.CreateSilent(name, 0f, 1, 44100);
            }
            return new TextAsset(name, bytes);
        }

        internal static JsonDocument ParseDocument(byte[] bytes)
        {
            return JsonDocument.Parse(bytes, s_JsonOptions);
        }

        // ---- Placeholders and adapting to the asked type ----

        /// <summary>A blank object of the asked type, named after the path; null when the type can't be made.</summary>
        internal static Object Placeholder(string path, Type wanted)
        {
            // Where Unity's Resources.Load gives null for a missing asset, callers here can get
            // this blank object instead. For a concrete component type, that is a new GameObject
            // holding the component; for Shader, it is whatever Shader.Find returns for the path.
            string name = path != null ? path.Replace('\\', '/').TrimEnd('/') : string.Empty;
            int slash = name.LastIndexOf('/');
            if (slash >= 0)
            {
                name = name.Substring(slash + 1);
            }
            if (wanted == null || wanted == typeof(Object) || typeof(GameObject).IsAssignableFrom(wanted) || typeof(Component).IsAssignableFrom(wanted))
            {
                GameObject go;
                using (EngineStandIn.BeginAssetCreation())
                {
                    go = new GameObject(name);
                    if (wanted != null && typeof(Component).IsAssignableFrom(wanted) && !wanted.IsAbstract)
                    {
                        return go.AddComponent(wanted);
                    }
                }
                return go;
            }
            if (typeof(TextAsset).IsAssignableFrom(wanted))
            {
                return new TextAsset(name, new byte[0]);
            }
            if (wanted == typeof(Texture) || wanted == typeof(Texture2D))
            {
                Texture2D texture = new Texture2D(2, 2);
                texture.name = name;
                return texture;
            }
            if (wanted == typeof(Sprite))
            {
                Texture2D texture = new Texture2D(2, 2);
                texture.name = name;
                return Sprite.Create(texture, new Rect(0f, 0f, 2f, 2f), new Vector2(0.5f, 0.5f));
            }
            if (wanted == typeof(AudioClip))
            {
                return AudioClip.CreateSilent(name, 0f, 1, 44100);
            }
            if (wanted == typeof(Material))
            {
                Material material = new Material(Shader.Find("Standard"));
                material.name = name;
                return material;
            }
            if (wanted == typeof(Shader))
            {
                return Shader.Find(path);
            }
            if (wanted == typeof(AnimationClip))
            {
                return new AnimationClip(name, 1f);
            }
            if (typeof(ScriptableObject).IsAssignableFrom(wanted))
            {
                ScriptableObject so = ScriptableObject.CreateInstance(wanted);
                if (so != null)
                {
                    so.name = name;
                }
                return so;
            }
            Object made = CreateObject(wanted);
            if (made != null)
            {
                made.name = name;
            }
            return made;
        }

        private static Object CreateObject(Type type)
        {
            if (type == null || type.IsAbstract || !typeof(Object).IsAssignableFrom(type) || typeof(Component).IsAssignableFrom(type) || type == typeof(GameObject))
            {
                return null;
            }
            try
            {
                return (Object)Activator.CreateInstance(type, true);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>The loaded object as the asked type: a prefab's component, a texture's sprite...; null when it is not of that type.</summary>
        internal static Object Adapt(Object obj, Type wanted)
        {
            if ((object)obj == null || wanted == null || wanted.IsInstanceOfType(obj))
            {
                return obj;
            }
            GameObject go = obj as GameObject;
            if ((object)go != null && typeof(Component).IsAssignableFrom(wanted))
            {
                return go.GetComponent(wanted);
            }
            Component component = obj as Component;
            if ((object)component != null && wanted == typeof(GameObject))
            {
                return component.gameObject;
            }
            Texture2D texture = obj as Texture2D;
            if ((object)texture != null && wanted == typeof(Sprite))
            {
                // Each call makes a new Sprite over the whole texture, so two loads give two
                // different Sprite objects. Unity returns the one sprite its importer made and
                // gives null for a texture not imported as a sprite.
                Sprite sprite = Sprite.Create(texture, new Rect(0f, 0f, texture.width, texture.height), new Vector2(0.5f, 0.5f));
                sprite.name = texture.name;
                return sprite;
            }
            TextAsset text = obj as TextAsset;
            if ((object)text != null && (wanted == typeof(Texture2D) || wanted == typeof(Texture)))
            {
                // Unity gives null when a TextAsset is asked for as a texture; here the text's
                // bytes are decoded as an image.
                Texture2D image = new Texture2D(2, 2);
                image.name = text.name;
                image.LoadImage(text.bytes);
                return image;
            }
            return null;
        }

        // ---- Asset objects ----

        private static bool Has(JsonElement e, string key)
        {
            JsonElement unused;
            return e.ValueKind == JsonValueKind.Object && e.TryGetProperty(key, out unused);
        }

        private static string GetString(JsonElement e, string key)
        {
            JsonElement value;
            if (e.ValueKind == JsonValueKind.Object && e.TryGetProperty(key, out value))
            {
                return value.ValueKind == JsonValueKind.String ? value.GetString() : value.ToString();
            }
            return null;
        }

        private static float GetFloat(JsonElement e, string key, float fallback)
        {
            JsonElement value;
            double d;
            if (e.ValueKind == JsonValueKind.Object && e.TryGetProperty(key, out value) && value.ValueKind == JsonValueKind.Number && value.TryGetDouble(out d))
            {
                return (float)d;
            }
            return fallback;
        }

        internal static bool IsPrefab(JsonElement e)
        {
            return Has(e, "components") || Has(e, "children");
        }

        /// <summary>Builds an asset object (see the form at the top of this file) and adapts it to the asked type.</summary>
        internal static Object BuildAsset(JsonElement e, string name, Type wanted, AssetLoader loader)
        {
            if (wanted == null)
            {
                wanted = typeof(Object);
            }
            string ownName = GetString(e, "name") ?? name ?? string.Empty;
            Object result;
            if (e.ValueKind == JsonValueKind.String)
            {
                result = new TextAsset(ownName, Encoding.UTF8.GetBytes(e.GetString()));
            }
            else if (e.ValueKind != JsonValueKind.Object)
            {
                return null;
            }
            else if (IsPrefab(e))
            {
                result = BuildPrefab(e, ownName, loader);
            }
            else if (Has(e, "file") && !Has(e, "type"))
            {
                string relative = GetString(e, "file");
                string full = DataFolder != null && relative != null ? Path.Combine(DataFolder, relative) : null;
                if (full == null || !File.Exists(full))
                {
                    Debug.LogWarning("Plain asset '" + ownName + "': no file " + relative + " under " + (DataFolder ?? "(no data folder)"));
                    return Placeholder(ownName, wanted);
                }
                result = LoadFile(full, wanted, loader);
                if (result != null && GetString(e, "name") != null)
                {
                    result.name = ownName;
                }
            }
            else if (Has(e, "text") && !Has(e, "type"))
            {
                result = new TextAsset(ownName, Encoding.UTF8.GetBytes(GetString(e, "text") ?? string.Empty));
            }
            else if (Has(e, "base64") && !Has(e, "type"))
            {
                result = new TextAsset(ownName, DecodeBase64(GetString(e, "base64")));
            }
            else if ((Has(e, "png") || (Has(e, "width") && Has(e, "height"))) && !Has(e, "type"))
            {
                Texture2D texture = new Texture2D(Math.Max(1, (int)GetFloat(e, "width", 2f)), Math.Max(1, (int)GetFloat(e, "height", 2f)));
                texture.name = ownName;
                if (Has(e, "png"))
                {
                    texture.LoadImage(DecodeBase64(GetString(e, "png")));
                }
                if (wanted == typeof(Sprite))
                {
                    Sprite sprite = Sprite.Create(texture, new Rect(0f, 0f, texture.width, texture.height), new Vector2(0.5f, 0.5f), GetFloat(e, "pixelsPerUnit", 100f));
                    sprite.name = ownName;
                    return sprite;
                }
                result = texture;
            }
            else if (Has(e, "audio") && !Has(e, "type"))
            {
                JsonElement audio = e.GetProperty("audio");
                result = AudioClip.CreateSilent(ownName, GetFloat(audio, "length", 0f), (int)GetFloat(audio, "channels", 1f), (int)GetFloat(audio, "frequency", 44100f));
            }
            else if (Has(e, "type"))
            {
                Type type = AssetTypes.Resolve(GetString(e, "type"));
                if (type == null)
                {
                    Debug.LogWarning("Plain asset '" + ownName + "': unknown type " + GetString(e, "type"));
                    return Placeholder(ownName, wanted);
                }
                JsonElement fields;
                if (!e.TryGetProperty("fields", out fields))
                {
                    fields = default(JsonElement);
                }
                result = BuildDataObject(type, ownName, fields, loader);
            }
            else
            {
                Type type = wanted == typeof(Object) ? typeof(TextAsset) : wanted;
                if (type == typeof(TextAsset))
                {
                    result = new TextAsset(ownName, Encoding.UTF8.GetBytes(e.GetRawText()));
                }
                else
                {
                    result = BuildDataObject(type, ownName, e, loader);
                }
            }
            return Adapt(result, wanted);
        }

        private static byte[] DecodeBase64(string text)
        {
            try
            {
                return Convert.FromBase64String(text ?? string.Empty);
            }
            catch (FormatException)
            {
                return new byte[0];
            }
        }

        /// <summary>An object of the type with the fields set (a ScriptableObject gets Awake/OnEnable afterwards).</summary>
        private static Object BuildDataObject(Type type, string name, JsonElement fields, AssetLoader loader)
        {
            if (typeof(GameObject).IsAssignableFrom(type) || typeof(Component).IsAssignableFrom(type))
            {
                Object placeholder = Placeholder(name, type);
                if (fields.ValueKind == JsonValueKind.Object && placeholder is Component)
                {
                    ApplyFields(placeholder, fields, new Context { root = ((Component)placeholder).gameObject, loader = loader });
                }
                return placeholder;
            }
            Object obj;
            if (type == typeof(Material))
            {
                obj = new Material(Shader.Find("Standard"));
            }
            else
            {
                obj = CreateObject(type);
            }
            if (obj == null)
            {
                Debug.LogWarning("Plain asset '" + name + "': can't make a " + type.FullName);
                return null;
            }
            obj.name = name;
            if (fields.ValueKind == JsonValueKind.Object)
            {
                ApplyFields(obj, fields, new Context { loader = loader });
            }
            if (!string.IsNullOrEmpty(name) && string.IsNullOrEmpty(obj.name))
            {
                obj.name = name;
            }
            if (obj is ScriptableObject)
            {
                EngineStandIn.CallMessage(obj, "Awake");
                EngineStandIn.CallMessage(obj, "OnEnable");
            }
            return obj;
        }

        // ---- Prefabs ----

        /// <summary>Builds a prefab as an asset (no scene, no messages): objects and components first, then the fields, so refs reach the whole prefab.</summary>
        internal static GameObject BuildPrefab(JsonElement e, string name, AssetLoader loader)
        {
            List<KeyValuePair<Component, JsonElement>> pending = new List<KeyValuePair<Component, JsonElement>>();
            GameObject root;
            using (EngineStandIn.BeginAssetCreation())
            {
                root = BuildObject(e, name, null, loader, pending);
                Context context = new Context { root = root, loader = loader };
                foreach (KeyValuePair<Component, JsonElement> entry in pending)
                {
                    try
                    {
                        ApplyFields(entry.Key, entry.Value, context);
                    }
                    catch (Exception ex)
                    {
                        Debug.LogWarning("Prefab '" + name + "': fields of " + entry.Key.GetType().Name + ": " + ex.Message);
                    }
                }
            }
            return root;
        }

        private static GameObject BuildObject(JsonElement e, string defaultName, Transform parent, AssetLoader loader, List<KeyValuePair<Component, JsonElement>> pending)
        {
            string name = GetString(e, "name") ?? defaultName ?? "GameObject";
            GameObject go = null;
            string assetPath = GetString(e, "asset");
            if (assetPath != null && (object)parent != null)
            {
                GameObject template = loader(assetPath, typeof(GameObject)) as GameObject;
                if (template != null)
                {
                    go = (GameObject)Object.Instantiate(template, parent, false);
                    go.name = GetString(e, "name") ?? template.name;
                }
            }
            if (go == null)
            {
                go = new GameObject(name);
                if ((object)parent != null)
                {
                    go.transform.SetParent(parent, false);
                }
            }

            JsonElement value;
            if (e.TryGetProperty("tag", out value) && value.ValueKind == JsonValueKind.String)
            {
                go.tag = value.GetString();
            }
            if (e.TryGetProperty("layer", out value))
            {
                go.layer = value.ValueKind == JsonValueKind.String ? Math.Max(0, LayerMask.NameToLayer(value.GetString())) : (int)GetFloat(e, "layer", 0f);
            }
            if (e.TryGetProperty("static", out value) && (value.ValueKind == JsonValueKind.True || value.ValueKind == JsonValueKind.False))
            {
                go.isStatic = value.GetBoolean();
            }

            if (e.TryGetProperty("components", out value) && value.ValueKind == JsonValueKind.Array)
            {
                foreach (JsonElement entry in value.EnumerateArray())
                {
                    string typeName = GetString(entry, "type");
                    Type type = AssetTypes.Resolve(typeName);
                    if (type == null || !typeof(Component).IsAssignableFrom(type))
                    {
                        Debug.LogWarning("Prefab '" + name + "': unknown component type " + typeName);
                        continue;
                    }
                    Component component = typeof(Transform).IsAssignableFrom(type) && type.IsInstanceOfType(go.transform) ? go.transform : go.AddComponent(type);
                    if (component == null)
                    {
                        continue;
                    }
                    JsonElement enabled;
                    if (entry.TryGetProperty("enabled", out enabled) && (enabled.ValueKind == JsonValueKind.False || enabled.ValueKind == JsonValueKind.True))
                    {
                        SetEnabled(component, enabled.GetBoolean());
                    }
                    JsonElement fields;
                    if (entry.TryGetProperty("fields", out fields) && fields.ValueKind == JsonValueKind.Object)
                    {
                        pending.Add(new KeyValuePair<Component, JsonElement>(component, fields.Clone()));
                    }
                }
            }

            Context local = new Context { root = go, loader = loader };
            if (e.TryGetProperty("localPosition", out value))
            {
                go.transform.localPosition = (Vector3)ConvertValue(value, typeof(Vector3), local);
            }
            if (e.TryGetProperty("localEulerAngles", out value))
            {
                go.transform.localEulerAngles = (Vector3)ConvertValue(value, typeof(Vector3), local);
            }
            if (e.TryGetProperty("localScale", out value))
            {
                go.transform.localScale = (Vector3)ConvertValue(value, typeof(Vector3), local);
            }

            if (e.TryGetProperty("children", out value) && value.ValueKind == JsonValueKind.Array)
            {
                int index = 0;
                foreach (JsonElement child in value.EnumerateArray())
                {
                    if (child.ValueKind == JsonValueKind.Object)
                    {
                        BuildObject(child, "GameObject" + (index == 0 ? string.Empty : " (" + index + ")"), go.transform, loader, pending);
                    }
                    index++;
                }
            }

            if (e.TryGetProperty("active", out value) && value.ValueKind == JsonValueKind.False)
            {
                go.SetActive(false);
            }
            return go;
        }

        private static void SetEnabled(Component component, bool enabled)
        {
            PropertyInfo property = component.GetType().GetProperty("enabled", BindingFlags.Instance | BindingFlags.Public);
            if (property != null && property.CanWrite && property.PropertyType == typeof(bool))
            {
                property.SetValue(component, enabled);
            }
        }

        // ---- Fields ----

        private const BindingFlags kDeclared = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        private static MemberInfo FindMember(Type type, string key)
        {
            MemberInfo member = FindField(type, key);
            if (member != null)
            {
                return member;
            }
            for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
            {
                PropertyInfo property = t.GetProperty(key, kDeclared);
                // Properties count as targets and are set through their setters, so setter code
                // runs; Unity's serializer writes fields only and never calls a setter.
                if (property != null && property.GetIndexParameters().Length == 0 && property.GetSetMethod(true) != null && (property.GetSetMethod(false) != null || t.Assembly == typeof(Object).Assembly))
                {
                    return property;
                }
            }
            if (key.Length > 0)
            {
                member = FindField(type, "m_" + char.ToUpperInvariant(key[0]) + key.Substring(1));
                if (member == null)
                {
                    member = FindField(type, "_" + key);
                }
            }
            return member;
        }

        private static FieldInfo FindField(Type type, string key)
        {
            for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
            {
                FieldInfo field = t.GetField(key, kDeclared);
                if (field != null && !field.IsStatic && !field.IsLiteral && !field.IsInitOnly)
                {
                    // Unity serializes a game class's fields only when they are public or marked
                    // SerializeField. Engine-assembly classes here also take their private fields.
                    if (field.IsPublic || field.IsDefined(typeof(SerializeField), true) || t.Assembly == typeof(Object).Assembly)
                    {
                        return field;
                    }
                }
            }
            return null;
        }

        private static void ApplyFields(object target, JsonElement fields, Context context)
        {
            Type type = target.GetType();
            foreach (JsonProperty property in fields.EnumerateObject())
            {
                MemberInfo member = FindMember(type, property.Name);
                if (member == null)
                {
                    if (property.Name != "name" || !(target is Object))
                    {
                        // Unity silently skips serialized data with no matching field; here each
                        // unknown key logs a warning, except "name" on an Object, which sets the
                        // object's name.
                        Debug.LogWarning("Plain data: " + type.Name + " has no field '" + property.Name + "'");
                    }
                    else
                    {
                        ((Object)target).name = property.Value.ValueKind == JsonValueKind.String ? property.Value.GetString() : property.Value.ToString();
                    }
                    continue;
                }
                try
                {
                    FieldInfo field = member as FieldInfo;
                    if (field != null)
                    {
                        field.SetValue(target, ConvertValue(property.Value, field.FieldType, context));
                    }
                    else
                    {
                        PropertyInfo prop = (PropertyInfo)member;
                        prop.SetValue(target, ConvertValue(property.Value, prop.PropertyType, context));
                    }
                }
                catch (Exception ex)
                {
                    Exception inner = ex is TargetInvocationException && ex.InnerException != null ? ex.InnerException : ex;
                    Debug.LogWarning("Plain data: " + type.Name + "." + property.Name + ": " + inner.Message);
                }
            }
        }

        private static object Default(Type type)
        {
            return type.IsValueType ? Activator.CreateInstance(type) : null;
        }

        private static bool IsNumeric(Type t)
        {
            switch (Type.GetTypeCode(t))
            {
                case TypeCode.Byte:
                case TypeCode.SByte:
                case TypeCode.Int16:
                case TypeCode.UInt16:
                case TypeCode.Int32:
                case TypeCode.UInt32:
                case TypeCode.Int64:
                case TypeCode.UInt64:
                case TypeCode.Single:
                case TypeCode.Double:
                case TypeCode.Decimal:
                    return true;
            }
            return false;
        }

        private static object ConvertValue(JsonElement v, Type t, Context context)
        {
            if (v.ValueKind == JsonValueKind.Null || v.ValueKind == JsonValueKind.Undefined)
            {
                return Default(t);
            }
            Type underlying = Nullable.GetUnderlyingType(t);
            // Nullable members are filled here, though Unity does not serialize them.
            if (underlying != null)
            {
                return ConvertValue(v, underlying, context);
            }
            if (t == typeof(string))
            {
                return v.ValueKind == JsonValueKind.String ? v.GetString() : v.GetRawText();
            }
            if (t == typeof(bool))
            {
                switch (v.ValueKind)
                {
                    case JsonValueKind.True: return true;
                    case JsonValueKind.False: return false;
                    case JsonValueKind.Number: return v.GetDouble() != 0.0;
                    case JsonValueKind.String: return string.Equals(v.GetString(), "true", StringComparison.OrdinalIgnoreCase);
                }
                return false;
            }
            if (t.IsEnum)
            {
                if (v.ValueKind == JsonValueKind.Number)
                {
                    return Enum.ToObject(t, v.GetInt64());
                }
                return Enum.Parse(t, v.GetString(), true);
            }
            if (IsNumeric(t))
            {
                double d = v.ValueKind == JsonValueKind.Number ? v.GetDouble() : v.ValueKind == JsonValueKind.True ? 1.0 : v.ValueKind == JsonValueKind.False ? 0.0 : double.Parse(v.GetString(), CultureInfo.InvariantCulture);
                if (t == typeof(float))
                {
                    return (float)d;
                }
                if (t == typeof(double))
                {
                    return d;
                }
                return Convert.ChangeType(Math.Round(d), t, CultureInfo.InvariantCulture);
            }
            if (t == typeof(char))
            {
                string s = v.ValueKind == JsonValueKind.String ? v.GetString() : v.GetRawText();
                return s.Length > 0 ? s[0] : '\0';
            }
            if (t == typeof(object))
            {
                switch (v.ValueKind)
                {
                    case JsonValueKind.String: return v.GetString();
                    case JsonValueKind.Number: return v.GetDouble();
                    case JsonValueKind.True: return true;
                    case JsonValueKind.False: return false;
                }
                return v.GetRawText();
            }
            if (t == typeof(Type))
            {
                return AssetTypes.Resolve(v.GetString());
            }
            if (typeof(Object).IsAssignableFrom(t))
            {
                return ConvertObjectReference(v, t, context);
            }
            if (t == typeof(Color) || t == typeof(Color32))
            {
                return ConvertColor(v, t, context);
            }
            if (t == typeof(LayerMask) && v.ValueKind == JsonValueKind.String)
            {
                return (LayerMask)LayerMask.GetMask(v.GetString().Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries));
            }
            if (t.IsArray)
            {
                Type elementType = t.GetElementType();
                if (v.ValueKind != JsonValueKind.Array)
                {
                    Array single = Array.CreateInstance(elementType, 1);
                    single.SetValue(ConvertValue(v, elementType, context), 0);
                    return single;
                }
                Array array = Array.CreateInstance(elementType, v.GetArrayLength());
                int i = 0;
                foreach (JsonElement item in v.EnumerateArray())
                {
                    array.SetValue(ConvertValue(item, elementType, context), i++);
                }
                return array;
            }
            if (t.IsGenericType && v.ValueKind == JsonValueKind.Array && typeof(IList).IsAssignableFrom(t))
            {
                Type elementType = t.GetGenericArguments()[0];
                IList list = (IList)Activator.CreateInstance(t);
                foreach (JsonElement item in v.EnumerateArray())
                {
                    list.Add(ConvertValue(item, elementType, context));
                }
                return list;
            }
            // Unity's serializer does not store dictionaries. Here a JSON object fills one, and a
            // key that is not a string is converted from the property name written as a JSON
            // string.
            if (t.IsGenericType && v.ValueKind == JsonValueKind.Object && typeof(IDictionary).IsAssignableFrom(t))
            {
                Type[] args = t.GetGenericArguments();
                IDictionary dictionary = (IDictionary)Activator.CreateInstance(t);
                foreach (JsonProperty property in v.EnumerateObject())
                {
                    object key = args[0] == typeof(string) ? property.Name : ConvertValue(JsonDocument.Parse(JsonSerializer.Serialize(property.Name)).RootElement, args[0], context);
                    dictionary[key] = ConvertValue(property.Value, args[1], context);
                }
                return dictionary;
            }
            if (v.ValueKind == JsonValueKind.Array && (t == typeof(Vector2) || t == typeof(Vector3) || t == typeof(Vector4) || t == typeof(Quaternion)))
            {
                float[] parts = new float[4];
                int i = 0;
                foreach (JsonElement item in v.EnumerateArray())
                {
                    if (i < 4 && item.ValueKind == JsonValueKind.Number)
                    {
                        parts[i] = (float)item.GetDouble();
                    }
                    i++;
                }
                if (t == typeof(Vector2))
                {
                    return new Vector2(parts[0], parts[1]);
                }
                if (t == typeof(Vector3))
                {
                    return new Vector3(parts[0], parts[1], parts[2]);
                }
                if (t == typeof(Vector4))
                {
                    return new Vector4(parts[0], parts[1], parts[2], parts[3]);
                }
                return new Quaternion(parts[0], parts[1], parts[2], i >= 4 ? parts[3] : 1f);
            }
            if (v.ValueKind != JsonValueKind.Object)
            {
                object converted;
                if (TryImplicit(v, t, out converted))
                {
                    return converted;
                }
                Debug.LogWarning("Plain data: can't read " + v.GetRawText() + " as " + t.Name);
                return Default(t);
            }
            object instance = NewInstance(t);
            if (instance == null)
            {
                return Default(t);
            }
            ApplyFields(instance, v, context);
            return instance;
        }

        private static object NewInstance(Type t)
        {
            if (t.IsAbstract || t.IsInterface)
            {
                return null;
            }
            if (t == typeof(Quaternion))
            {
                return Quaternion.identity;
            }
            try
            {
                return t.IsValueType ? Activator.CreateInstance(t) : Activator.CreateInstance(t, true);
            }
            catch (Exception)
            {
                return System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(t);
            }
        }

        private static bool TryImplicit(JsonElement v, Type t, out object result)
        {
            result = null;
            foreach (MethodInfo method in t.GetMethods(BindingFlags.Public | BindingFlags.Static))
            {
                if ((method.Name != "op_Implicit" && method.Name != "op_Explicit") || method.ReturnType != t)
                {
                    continue;
                }
                ParameterInfo[] parameters = method.GetParameters();
                if (parameters.Length != 1)
                {
                    continue;
                }
                Type from = parameters[0].ParameterType;
                bool fits = (v.ValueKind == JsonValueKind.Number && IsNumeric(from)) || (v.ValueKind == JsonValueKind.String && from == typeof(string)) || ((v.ValueKind == JsonValueKind.True || v.ValueKind == JsonValueKind.False) && from == typeof(bool));
                if (!fits)
                {
                    continue;
                }
                result = method.Invoke(null, new[] { ConvertValue(v, from, new Context()) });
                return true;
            }
            return false;
        }

        private static object ConvertColor(JsonElement v, Type t, Context context)
        {
            Color color = new Color(0f, 0f, 0f, 1f);
            if (v.ValueKind == JsonValueKind.String)
            {
                string s = v.GetString().TrimStart('#');
                uint hex;
                if ((s.Length == 6 || s.Length == 8) && uint.TryParse(s, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out hex))
                {
                    if (s.Length == 6)
                    {
                        hex = (hex << 8) | 0xFF;
                    }
                    color = new Color32((byte)(hex >> 24), (byte)(hex >> 16), (byte)(hex >> 8), (byte)hex);
                }
            }
            else if (v.ValueKind == JsonValueKind.Array)
            {
                float[] parts = { 0f, 0f, 0f, t == typeof(Color32) ? 255f : 1f };
                int i = 0;
                foreach (JsonElement item in v.EnumerateArray())
                {
                    if (i < 4 && item.ValueKind == JsonValueKind.Number)
                    {
                        parts[i] = (float)item.GetDouble();
                    }
                    i++;
                }
                if (t == typeof(Color32))
                {
                    return new Color32((byte)parts[0], (byte)parts[1], (byte)parts[2], (byte)parts[3]);
                }
                color = new Color(parts[0], parts[1], parts[2], parts[3]);
            }
            else if (v.ValueKind == JsonValueKind.Object)
            {
                if (t == typeof(Color32))
                {
                    object boxed32 = new Color32(0, 0, 0, 255);
                    ApplyFields(boxed32, v, context);
                    return boxed32;
                }
                object boxed = color;
                ApplyFields(boxed, v, context);
                return boxed;
            }
            if (t == typeof(Color32))
            {
                return (Color32)color;
            }
            return color;
        }

        private static Object ConvertObjectReference(JsonElement v, Type t, Context context)
        {
            if (v.ValueKind == JsonValueKind.String)
            {
                if (t == typeof(Shader))
                {
                    return Shader.Find(v.GetString());
                }
                return LoadReferenced(v.GetString(), t, context);
            }
            if (v.ValueKind != JsonValueKind.Object)
            {
                return null;
            }
            string path = GetString(v, "ref");
            if (path != null)
            {
                return ResolveRef(path, t, GetString(v, "type"), context);
            }
            path = GetString(v, "asset");
            if (path != null)
            {
                return LoadReferenced(path, t, context);
            }
            return BuildAsset(v, null, t, context.loader);
        }

        private static Object LoadReferenced(string path, Type t, Context context)
        {
            Object loaded = context.loader != null ? context.loader(path, t) : Resources.Load(path, t);
            return Adapt(loaded, t);
        }

        private static Object ResolveRef(string path, Type t, string componentType, Context context)
        {
            GameObject root = context.root;
            if (root == null)
            {
                return null;
            }
            path = path.Trim('/');
            Transform target;
            if (path.Length == 0 || path == ".")
            {
                target = root.transform;
            }
            else
            {
                target = root.transform.Find(path);
                if (target == null && path.StartsWith(root.name + "/", StringComparison.Ordinal))
                {
                    target = root.transform.Find(path.Substring(root.name.Length + 1));
                }
                if (target == null && path == root.name)
                {
                    target = root.transform;
                }
            }
            if (target == null)
            {
                Debug.LogWarning("Prefab '" + root.name + "': no object at '" + path + "'");
                return null;
            }
            if (componentType != null)
            {
                Type type = AssetTypes.Resolve(componentType);
                return type != null ? target.GetComponent(type) : null;
            }
            if (t == typeof(GameObject) || t == typeof(Object))
            {
                return target.gameObject;
            }
            if (typeof(Component).IsAssignableFrom(t))
            {
                return target.GetComponent(t);
            }
            return null;
        }
    }
}
