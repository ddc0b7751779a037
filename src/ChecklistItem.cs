/*
 * One checklist row: Initialize sets the label, check mark, background and icon, and shows the
 * sound button only when a clip is given. PlaySound plays that clip at the volume that
 * SyncWithGameVolume copies from the game's effects volume.
 */
using Lornevel;
using UnityEngine;
using UnityEngine.UI;

public class ChecklistItem : MonoBehaviour, ISoundEffect {

	public GameObject Check;
	public GameObject DarkerBackground;
	public GameObject SoundButton;
	public RawImage Icon;
	public Text Name;

	public AudioSource AudioSource;

	public void Initialize(string name, bool isChecked, bool darkerBackground, Texture icon, AudioClip audio, int amount)
	{
		// The amount prefix is added only when the amount is positive: 3 and "Key" give "3X Key",
		// while 0 leaves the name as it is.
		if (amount > 0)
		{
			name = string.Format("{0}X {1}", amount, name);
		}
		Name.text = name; 
		Check.SetActive(isChecked);
		DarkerBackground.SetActive(darkerBackground);
		SetIcon(icon);

		if (audio == null)
		{
			SoundButton.SetActive(false);
		}
		else
		{
			SoundButton.SetActive(true);
			AudioSource.clip = audio;
		}
	}

	public void SetIcon(Texture icon)
	{
		// A null texture hides the icon object instead of showing an empty image.
		if (icon == null)
		{
			Icon.gameObject.SetActive(false);
		}
		else
		{
			Icon.gameObject.SetActive(true);
			Icon.texture = icon;
		}
	}

	public void PlaySound()
	{
		AudioSource.Play();
	}

    public void SyncWithGameVolume()
    {
        AudioSource.volume = MonoSingleton<GameController>.Instance.SoundEffectsMan.Volume;
    }
}
