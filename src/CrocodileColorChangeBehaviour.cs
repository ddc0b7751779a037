/*
 * Sets the crocodile material's _Emission colour to one of two inspector colours, either at once
 * or blended over 0.25 seconds in a coroutine. Awake caches the shader property id and applies the
 * default colour instantly. A new request stops any running blend first, so only the latest target
 * is pursued.
 */
using System;
using System.Collections;
using UnityEngine;

public class CrocodileColorChangeBehaviour : MonoBehaviour
{
    public enum CrocodileColors
    {
        Default,
        White
    }

    /// <summary>
    /// Property id shared by all instances; -1 until the first Awake sets it.
    /// </summary>
    private static int colorId = -1;
    private const string ColorIdName = "_Emission";

    [SerializeField] private SkinnedMeshRenderer crocodileRenderer;
    public Color defaultColor = Color.black;
    public Color whiteColor = Color.white;

    private Coroutine _colorCoroutine;
    private const float TimeForColorChange = 0.25f;

    private void Awake()
    {
        colorId = Shader.PropertyToID(ColorIdName);
        SetColorCrocodile(CrocodileColors.Default, true);
    }

    public void SetColorCrocodile(CrocodileColors color, bool instant)
    {
        // Stopping the old blend keeps two coroutines from writing the colour in the same frame.
        if (_colorCoroutine != null)
        {
            StopCoroutine(_colorCoroutine);
            _colorCoroutine = null;
        }
        Color colorById = GetColorFromEnum(color);

        if (instant)
        {
            crocodileRenderer.material.SetColor(colorId, colorById);
        }
        else
        {
            _colorCoroutine = StartCoroutine(UpdateColorOverTime(colorById));
        }
    }

    private IEnumerator UpdateColorOverTime(Color color)
    {
        var startColor = crocodileRenderer.material.GetColor(colorId);
        float time = 0f;
        
        while (time < TimeForColorChange)
        {
            time += Time.deltaTime;
            // time/0.25 is the blend fraction, e.g. 0.125 s gives halfway; Lerp clamps values past
            // 1.
            crocodileRenderer.material.SetColor(colorId, Color.Lerp(startColor, color, time / TimeForColorChange));
            yield return null;
        }
        
        crocodileRenderer.material.SetColor(colorId, color);
        _colorCoroutine = null;
    }

    private Color GetColorFromEnum(CrocodileColors color)
    {
        switch (color)
        {
            case CrocodileColors.Default:
                return defaultColor;

            case CrocodileColors.White:
                return whiteColor;

            default:
                throw new ArgumentOutOfRangeException("color", color, null);
        }
    }
}
