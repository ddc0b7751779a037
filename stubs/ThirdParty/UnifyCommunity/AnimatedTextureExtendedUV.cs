// Stand-in for the Unify Community AnimatedTextureExtendedUV script: steps a renderer's texture through the cells of a sprite sheet.
using UnityEngine;

public class AnimatedTextureExtendedUV : MonoBehaviour
{
    public int colCount = 4;
    public int rowCount = 4;
    public int rowNumber;
    public int colNumber;
    public int totalCells = 4;
    public int fps = 10;

    private void Update()
    {
        Renderer r = GetComponent<Renderer>();
        if (r == null || r.material == null || colCount <= 0 || rowCount <= 0 || totalCells <= 0)
        {
            return;
        }
        int index = (int)(Time.time * fps) % totalCells;
        Vector2 size = new Vector2(1f / colCount, 1f / rowCount);
        int u = index % colCount;
        int v = index / colCount;
        // UV origin is bottom-left, so rows count down from the top.
        Vector2 offset = new Vector2((u + colNumber) * size.x, (1f - size.y) - (v + rowNumber) * size.y);
        r.material.SetTextureOffset("_MainTex", offset);
        r.material.SetTextureScale("_MainTex", size);
    }
}
