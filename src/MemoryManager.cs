using System;
using UnityEngine;

/// <summary>
/// Frees memory when the device runs low: unused assets are unloaded and the garbage collector
/// runs.
/// </summary>
public class MemoryManager : MonoBehaviour
{
    private void OnEnable()
    {
        Application.lowMemory += OnLowMemory;
    }

    private void OnDisable()
    {
        Application.lowMemory -= OnLowMemory;
    }

    private void OnLowMemory()
    {
        Resources.UnloadUnusedAssets();
        GC.Collect();
    }
}
