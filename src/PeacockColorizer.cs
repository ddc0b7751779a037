/*
 * Swaps material slots on skinned mesh renderers to one of three inspector-configured sets: gray,
 * colorful or default. Each public setter passes its array to Apply. For every container, Apply
 * copies the renderer's materials array, overwrites only the listed slot indices, and assigns the
 * array back. Slots that are not listed keep their current material.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

public class PeacockColorizer : MonoBehaviour
{
  public PeacockMaterialContainer[] colorfullPeacockMaterials;
  public PeacockMaterialContainer[] defaultPeacockMaterials;
  public PeacockMaterialContainer[] grayPeacockMaterials;

  public void SetGray()
  {
    Apply(grayPeacockMaterials);
  }

  public void SetColorfull()
  {
    Apply(colorfullPeacockMaterials);
  }

  public void SetDefault()
  {
    Apply(defaultPeacockMaterials);
  }

  private static void Apply(IEnumerable<PeacockMaterialContainer> peacockMaterials)
  {
    foreach (var peacockMaterial in peacockMaterials)
    {
      var materials = peacockMaterial.renderer.materials;
      foreach (var peacockMaterialMaterial in peacockMaterial.materials)
      {
        materials[peacockMaterialMaterial.materialIndex] = peacockMaterialMaterial.material;
      }
      // The edited array must be assigned back for the renderer to use the new materials.
      peacockMaterial.renderer.materials = materials;
    }
  }
}

[Serializable]
public class PeacockMaterialContainer
{
  public SkinnedMeshRenderer renderer;
  public PeacockMaterialItem[] materials;
}

[Serializable]
public class PeacockMaterialItem
{
  public int materialIndex;
  public Material material;
}
