// Stand-in for the community ObjectPool script: pools of inactive copies of a prefab, handed out by Spawn and taken back by Recycle.
using System.Collections.Generic;
using UnityEngine;

public static class ObjectPoolExtensions
{
    /// <summary>Waiting copies, by prefab.</summary>
    private static readonly Dictionary<GameObject, List<GameObject>> pooledObjects = new Dictionary<GameObject, List<GameObject>>();

    /// <summary>Prefab of each copy handed out by Spawn.</summary>
    private static readonly Dictionary<GameObject, GameObject> spawnedObjects = new Dictionary<GameObject, GameObject>();

    // ---- CreatePool ------------------------------------------------------------------------

    public static void CreatePool(this GameObject prefab)
    {
        CreatePool(prefab, 0);
    }

    /// <summary>Starts a pool for prefab with initialPoolSize copies waiting (no-op when it has one).</summary>
    public static void CreatePool(this GameObject prefab, int initialPoolSize)
    {
        if (prefab == null || pooledObjects.ContainsKey(prefab))
        {
            return;
        }
        List<GameObject> list = new List<GameObject>();
        pooledObjects.Add(prefab, list);
        for (int i = 0; i < initialPoolSize; i++)
        {
            GameObject copy = Object.Instantiate(prefab);
            copy.SetActive(false);
            list.Add(copy);
        }
    }

    public static void CreatePool<T>(this T prefab) where T : Component
    {
        CreatePool(prefab.gameObject, 0);
    }

    // ---- Spawn -----------------------------------------------------------------------------

    /// <summary>
    /// Hands out a waiting copy of prefab, or a new one when none waits, active, under parent at
    /// local position and rotation. Without a pool for prefab, the copy is a plain instance.
    /// </summary>
    public static GameObject Spawn(this GameObject prefab, Transform parent, Vector3 position, Quaternion rotation)
    {
        List<GameObject> list;
        GameObject obj = null;
        if (pooledObjects.TryGetValue(prefab, out list))
        {
            // Copies destroyed with their scene are dropped from the pool.
            list.RemoveAll(o => o == null);
            if (list.Count > 0)
            {
                obj = list[0];
                list.RemoveAt(0);
            }
            else
            {
                obj = Object.Instantiate(prefab);
            }
            spawnedObjects[obj] = prefab;
        }
        else
        {
            obj = Object.Instantiate(prefab);
        }
        Transform t = obj.transform;
        t.SetParent(parent, false);
        t.localPosition = position;
        t.localRotation = rotation;
        obj.SetActive(true);
        return obj;
    }

    public static GameObject Spawn(this GameObject prefab)
    {
        return Spawn(prefab, null, prefab.transform.localPosition, prefab.transform.localRotation);
    }

    public static GameObject Spawn(this GameObject prefab, Transform parent)
    {
        return Spawn(prefab, parent, prefab.transform.localPosition, prefab.transform.localRotation);
    }

    public static GameObject Spawn(this GameObject prefab, Vector3 position)
    {
        return Spawn(prefab, null, position, prefab.transform.localRotation);
    }

    public static GameObject Spawn(this GameObject prefab, Transform parent, Vector3 position)
    {
        return Spawn(prefab, parent, position, prefab.transform.localRotation);
    }

    public static T Spawn<T>(this T prefab) where T : Component
    {
        return Spawn(prefab.gameObject).GetComponent<T>();
    }

    public static T Spawn<T>(this T prefab, Transform parent) where T : Component
    {
        return Spawn(prefab.gameObject, parent).GetComponent<T>();
    }

    public static T Spawn<T>(this T prefab, Vector3 position) where T : Component
    {
        return Spawn(prefab.gameObject, position).GetComponent<T>();
    }

    public static T Spawn<T>(this T prefab, Transform parent, Vector3 position) where T : Component
    {
        return Spawn(prefab.gameObject, parent, position).GetComponent<T>();
    }

    // ---- Recycle ---------------------------------------------------------------------------

    /// <summary>Puts a spawned copy back in its pool, inactive; an object from no pool is destroyed.</summary>
    public static void Recycle(this GameObject obj)
    {
        if (obj == null)
        {
            return;
        }
        GameObject prefab;
        List<GameObject> list;
        if (spawnedObjects.TryGetValue(obj, out prefab) && pooledObjects.TryGetValue(prefab, out list))
        {
            spawnedObjects.Remove(obj);
            obj.SetActive(false);
            obj.transform.SetParent(null, false);
            list.Add(obj);
        }
        else
        {
            Object.Destroy(obj);
        }
    }

    public static void Recycle<T>(this T obj) where T : Component
    {
        if (obj != null)
        {
            Recycle(obj.gameObject);
        }
    }

    // ---- GetPooled -------------------------------------------------------------------------

    /// <summary>The copies of prefab now waiting in its pool.</summary>
    public static List<GameObject> GetPooled(this GameObject prefab)
    {
        List<GameObject> list;
        List<GameObject> result = new List<GameObject>();
        if (prefab != null && pooledObjects.TryGetValue(prefab, out list))
        {
            foreach (GameObject obj in list)
            {
                if (obj != null)
                {
                    result.Add(obj);
                }
            }
        }
        return result;
    }
}
