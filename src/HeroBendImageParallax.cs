/*
 * Scrolls a renderer's main texture as a parallax backdrop. The horizontal offset drifts at a
 * fixed rate, while the vertical offset follows the player camera's travel along z and its change
 * in height. Start caches the material and tiling, then waits frame by frame for a player before
 * recording the camera's starting z and height; LateUpdate does nothing until then.
 */
using UnityEngine;
using System.Collections;
using Lornevel;

public class HeroBendImageParallax : MonoBehaviour {
    public Vector2 scrollingRate = new Vector2(1, 0.05f);
    public float offset = 0;
    
    public bool randomOffset = true;
    private Vector2 uvOffset = Vector2.zero;
    private float cameraOffset;
    private Vector2 uvTilingValues;
    private float camHeight;
    private SPPlayerCamera gamecam;
    private bool inited;
    private Material uvMaterial;

    // Use this for initialization
    IEnumerator Start() {
        if (randomOffset) uvOffset = new Vector2(Random.value, Random.value);

        uvTilingValues = GetComponent<Renderer>().material.mainTextureScale;
        uvMaterial = GetComponent<Renderer>().material;

        while (!MonoSingleton<GameController>.Instance.HasPlayer) yield return null;


        gamecam = (SPPlayerCamera)MonoSingleton<GameController>.Instance.PlayerCamera;
        camHeight = gamecam.height;
        cameraOffset = gamecam.transform.position.z;

        inited = true;
    }

    void LateUpdate() {
        if (!inited || !GetComponent<Renderer>().enabled) return;
        uvOffset.x += scrollingRate.x * Time.deltaTime * uvTilingValues.x;
        // With scrollingRate.y at 0.05, 1/0.05 is 20. A camera move of 20 units along z, with
        // offset 0 and no height change, gives (20/20) × uvTilingValues.y, which is one full tile.
        uvOffset.y = (((gamecam.transform.position.z - cameraOffset) - offset + ((camHeight - gamecam.height) * (1/scrollingRate.y) / 10.0f)) / (1/scrollingRate.y)) * uvTilingValues.y;
        uvMaterial.SetTextureOffset("_MainTex", uvOffset);
    }

}
