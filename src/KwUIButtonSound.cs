/*
 * Plays audioClip through the UIController singleton when the UI event picked by trigger happens:
 * hover in, hover out, press, release or click. Each handler checks enabled on its own and fires
 * only when its event matches the configured Trigger.
 */
using UnityEngine;
using Lornevel;

public class KwUIButtonSound : MonoBehaviour {

	public enum Trigger {
		OnClick,
		OnMouseOver,
		OnMouseOut,
		OnPress,
		OnRelease,
	}

	public AudioClip audioClip;
	public Trigger trigger = Trigger.OnClick;
	[Range(-3f, 3f)] public float pitch = 1f;

	void OnHover (bool isOver) { if (enabled) { if (isOver && trigger == Trigger.OnMouseOver || !isOver && trigger == Trigger.OnMouseOut) MonoSingleton<UIController>.Instance.OneShot (audioClip); } }
	void OnPress (bool isPressed) { if (enabled) { if (isPressed && trigger == Trigger.OnPress || !isPressed && trigger == Trigger.OnRelease) MonoSingleton<UIController>.Instance.OneShot (audioClip); } }
	public void OnClick() { if (enabled && trigger == Trigger.OnClick) MonoSingleton<UIController>.Instance.OneShot(audioClip); }
}
