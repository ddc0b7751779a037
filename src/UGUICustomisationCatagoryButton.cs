/*
 * Category button that swaps its sprite between on and off images, with girl and boy variants.
 */
using UnityEngine;
using UnityEngine.UI;

public class UGUICustomisationCatagoryButton : MonoBehaviour
{
    public Sprite enabledImage;
    public Sprite disabledImage;
    public Sprite enabledBoyImage;
    public Sprite disabledBoyImage;    
    
    private bool isOn;

    public bool IsGirlExclusive;
    public bool IsGirlMode { get; set; }

    public bool IsOn
    {
        get { return isOn; }
        // The sprite is picked from IsGirlMode at the moment IsOn is set, so a later IsGirlMode
        // change takes effect only on the next IsOn assignment.
        set
        {
            isOn = value;
            Sprite sprite;
            if (value)
            {
                sprite = IsGirlMode ? enabledImage : enabledBoyImage;
            }
            else
            {
                sprite = IsGirlMode ? disabledImage : disabledBoyImage;
            }

            GetComponent<Image>().sprite = sprite;
        }
    }
}
