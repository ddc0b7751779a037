/*
 * Holds a customisation category button's on/off state, girl mode, girl-exclusive flag, its Image
 * and the names of its enabled and disabled images, with boy versions.
 */
using UnityEngine;
using UnityEngine.UI;

public class CustomisationCatagoryButton : MonoBehaviour
{
	public bool IsGirlExclusive = false;

    public string enabledImage;
    public string disabledImage;
    public string enabledBoyImage;
    public string disabledBoyImage;

    public Image mySprite;

	private bool isOn;
	public bool IsOn
	{
		get{ return this.isOn; }
		set{ this.isOn = value; }
	}

	public bool IsGirlMode 
	{
		get; set;
	}
}
