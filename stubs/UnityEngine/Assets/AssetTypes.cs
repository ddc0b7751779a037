// Stand-in for the Unity engine: finds a class by name across the loaded assemblies (for the plain data form).
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// No public Unity class matches this. It turns the class names in the plain data form into
    /// types, caching only the names it finds, and for a dot-free name it prefers a game class
    /// deriving from Object, then an engine class, then any other class.
    /// </summary>
    internal static class AssetTypes
    {
        private static readonly Dictionary<string, Type> s_Cache = new Dictionary<string, Type>();

        /// <summary>
        /// A type by full name ("Lornevel.UI.Foo", "UnityEngine.UI.Image"), assembly-qualified name or
        /// simple name ("Image"). For a simple name the game's own classes come before the engine's.
        /// Null when no loaded assembly has it.
        /// </summary>
        public static Type Resolve(string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                return null;
            }
            Type found;
            lock (s_Cache)
            {
                if (s_Cache.TryGetValue(name, out found) && found != null)
                {
                    return found;
                }
            }
            found = Type.GetType(name, false);
            Assembly[] assemblies = AppDomain.CurrentDomain.GetAssemblies();
            if (found == null)
            {
                foreach (Assembly assembly in assemblies)
                {
                    try
                    {
                        found = assembly.GetType(name, false);
                    }
                    catch (Exception)
                    {
                        found = null;
                    }
                    if (found != null)
                    {
                        break;
                    }
                }
            }
            if (found == null && name.IndexOf('.') < 0)
            {
                Type engineMatch = null;
                foreach (Assembly assembly in assemblies)
                {
                    if (assembly.IsDynamic)
                    {
                        continue;
                    }
                    Type[] types;
                    try
                    {
                        types = assembly.GetTypes();
                    }
                    catch (ReflectionTypeLoadException e)
                    {
                        types = e.Types;
                    }
                    catch (Exception)
                    {
                        continue;
                    }
                    foreach (Type type in types)
                    {
                        if (type == null || type.Name != name || type.IsGenericTypeDefinition)
                        {
                            continue;
                        }
                        if (assembly == typeof(Object).Assembly)
                        {
                            if (engineMatch == null)
                            {
                                engineMatch = type;
                            }
                            continue;
                        }
                        if (!typeof(Object).IsAssignableFrom(type) && found != null)
                        {
                            continue;
                        }
                        if (found == null || (typeof(Object).IsAssignableFrom(type) && !typeof(Object).IsAssignableFrom(found)))
                        {
                            found = type;
                        }
                    }
                }
                // An engine class beats a same-named class of an outside library that is no engine object.
                if (found == null || (engineMatch != null && !typeof(Object).IsAssignableFrom(found)))
                {
                    found = engineMatch;
                }
            }
            if (found != null)
            {
                lock (s_Cache)
                {
                    s_Cache[name] = found;
                }
            }
            return found;
        }
    }
}
