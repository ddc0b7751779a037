// Stand-in for the Unity engine: ScriptableObject, a data object outside the scene (Awake/OnEnable sent on creation).
using System;

namespace UnityEngine
{
    public class ScriptableObject : Object
    {
        public ScriptableObject()
        {
        }

        public static ScriptableObject CreateInstance(string className)
        {
            foreach (System.Reflection.Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                Type type;
                try
                {
                    type = assembly.GetType(className, false);
                    if (type == null)
                    {
                        foreach (Type candidate in assembly.GetTypes())
                        {
                            if (candidate.Name == className && typeof(ScriptableObject).IsAssignableFrom(candidate))
                            {
                                type = candidate;
                                break;
                            }
                        }
                    }
                }
                catch (Exception)
                {
                    continue;
                }
                if (type != null && typeof(ScriptableObject).IsAssignableFrom(type))
                {
                    return CreateInstance(type);
                }
            }
            Debug.LogError("Instance of " + className + " couldn't be created because there is no script with that name.");
            return null;
        }

        public static ScriptableObject CreateInstance(Type type)
        {
            if (type == null || !typeof(ScriptableObject).IsAssignableFrom(type) || type.IsAbstract)
            {
                Debug.LogError("Instance of " + (type != null ? type.Name : "null") + " couldn't be created.");
                return null;
            }
            ScriptableObject instance;
            try
            {
                instance = (ScriptableObject)Activator.CreateInstance(type, true);
            }
            catch (Exception e)
            {
                Debug.LogException(e is System.Reflection.TargetInvocationException && e.InnerException != null ? e.InnerException : e);
                return null;
            }
            instance.name = string.Empty;
            EngineStandIn.CallMessage(instance, "Awake");
            EngineStandIn.CallMessage(instance, "OnEnable");
            return instance;
        }

        public static T CreateInstance<T>() where T : ScriptableObject
        {
            return (T)CreateInstance(typeof(T));
        }
    }
}
