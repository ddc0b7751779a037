/*
 * Pops the colour buttons in one after another each time the picker is enabled.
 */
using UnityEngine;

public class UGUIColorPickerOpenAnimation : MonoBehaviour
{
    public GameObject[] colorButtons;
    private static readonly float buttonScaleTime = 0.1f;

    void OnEnable()
    {
        ScaleButtons();
    }

    private void ScaleButtons()
    {
        float scale = 0.00001f;
        for (int i = 0; i < colorButtons.Length; i++)
        {
            // Each button grows from almost zero to its current scale over 0.1 seconds with an
            // elastic ease, starting 0.05 seconds after the previous one, so button 3 starts at
            // 0.15 seconds.
            iTween.ScaleFrom(colorButtons[i], iTween.Hash(
                "scale", new Vector3(scale, scale, scale),
                "time", buttonScaleTime,
                "delay", buttonScaleTime / 2 * i,
                "easetype", iTween.EaseType.easeOutElastic
            ));
        }
    }
}
