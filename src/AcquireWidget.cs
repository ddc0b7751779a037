/*
 * Plays an acquire presentation for a displayed item: once the item is positioned, a sound
 * coroutine and an animation coroutine start side by side. SetDisplayObject must run first,
 * because it fills the texts and creates the AudioSource components that PlayAudio uses. The
 * animation scales the item up with a bounce while spinning it, holds it, flies it to a staging
 * point while shrinking it, then moves it onto the backpack icon as it shrinks away, and finally
 * closes the panel.
 */
using Lornevel;
using Lornevel.Loca;
using Lornevel.Story;
using UnityEngine;
using UnityEngine.UI;

public class AcquireWidget : Widget
{
	private static readonly string FlavourTextKey = "acquiretext";
	
	/// <summary>
	/// Durations in seconds for the phases of AnimateAcquire.
	/// </summary>
	private static readonly float ScaleUpTime               = 1.0f;
    private static readonly float RotateTime                = 1.5f;
    private static readonly float HoldTime                  = 0.2f;
    private static readonly float DissapearInBackpackIconTime = 0.5f;
    private static readonly float ToBackpackTime            = 0.4f;

	public Text flavorText;
	public Text actorTitle;
	
	public RectTransform ToBackpackLocation;
	public RectTransform BackpackIcon;
	
	public AudioClip soundEffect;
	[Range(0.0f, 1.0f)]
	public float soundVolume;
	
	public bool playerVoice;
	
	private AudioSource effectSource;
	private AudioSource voiceSource;
	
	public override void SetDisplayObject (WidgetDisplay display)
	{
		flavorText.text = TextLocalization.Get(FlavourTextKey);
		actorTitle.text = display.Title;
		
		effectSource = gameObject.AddComponent<AudioSource>();
		// The effect volume is the global sound-effects volume scaled by this widget's soundVolume
		// (0 to 1), e.g. 0.8 * 0.5 = 0.4.
		effectSource.volume = MonoSingleton<GameController>.Instance.SoundEffectsMan.Volume * soundVolume;
		effectSource.clip = soundEffect;
		
		if (playerVoice)
		{
			voiceSource = gameObject.AddComponent<AudioSource>();
			voiceSource.volume = MonoSingleton<GameController>.Instance.VoicesVolume;
		}
	}
	
	public override void OnDisplayItemPositioned(WidgetDisplay display)
	{
		StartCoroutine(PlayAudio());
		StartCoroutine(AnimateAcquire(display));
	}
	
	private System.Collections.IEnumerator PlayAudio()
	{
		effectSource.Play();
		if (playerVoice)
		{
			// The one-liner starts one second after the effect sound begins.
			yield return new WaitForSeconds(1);
			PlayerOneliners.SpeakOneliner(OnelinerCatagory.Awesome);
		}
	}
	
	private System.Collections.IEnumerator AnimateAcquire(WidgetDisplay display)
	{
        // ScaleFrom animates from this near-zero scale up to the object's current scale.
        Vector3 oooohSoSmall = Vector3.one * 0.00001f;
		
		iTween.ScaleFrom(display.gameObject, iTween.Hash(
            iTweenX.scale, oooohSoSmall,
            iTweenX.time, ScaleUpTime,
            iTweenX.easeType, iTween.EaseType.easeOutBounce));
		
		// iTween's RotateBy amount counts full turns, so 2 on the Y axis spins the item twice.
		iTween.RotateBy(display.gameObject, iTween.Hash(
            iTweenX.amount, Vector3.up * 2.0f,
            iTweenX.time, RotateTime,
            iTweenX.easeType, iTween.EaseType.easeOutCubic));
		
		// The rotation (1.5 s) outlasts the scale-up (1.0 s), so waiting RotateTime covers both;
		// the item then holds still for HoldTime (0.2 s).
		yield return new WaitForSeconds(RotateTime);
		
		yield return new WaitForSeconds(HoldTime); 
		
        Vector3 toBackpackIconSize = Vector3.one * 0.3f;
		
        // The rect center is in local space; TransformPoint turns it into the world position that
        // MoveTo needs.
        Vector3 moveTo = ToBackpackLocation.transform.TransformPoint(ToBackpackLocation.rect.center);
        
		iTween.MoveTo(display.gameObject, iTween.Hash(
            iTweenX.position, moveTo,
            iTweenX.time, ToBackpackTime,
            iTweenX.easeType, iTween.EaseType.easeInOutCubic));
		
		iTween.ScaleTo(display.gameObject, iTween.Hash(
            iTweenX.scale, toBackpackIconSize,
            iTweenX.time, ToBackpackTime,
            iTweenX.easeType, iTween.EaseType.easeInCubic));
		
		// The wait is 0.4 - 0.2 = 0.2 s into the 0.4 s flight, so the 0.5 s shrink below overlaps
		// the rest of the move.
		yield return new WaitForSeconds(ToBackpackTime - 0.2f);
		
		iTween.ScaleTo(display.gameObject, iTween.Hash(
            iTweenX.scale, oooohSoSmall,
            iTweenX.time, DissapearInBackpackIconTime,
            iTweenX.easeType, iTween.EaseType.easeInCubic));
		
		yield return new WaitForSeconds(0.2f);

        // After this second 0.2 s wait the staging flight (0.4 s) is done, and the item moves on
        // to the backpack icon while it keeps shrinking.
        moveTo = BackpackIcon.transform.TransformPoint(BackpackIcon.rect.center);

        iTween.MoveTo(display.gameObject, iTween.Hash(
            iTweenX.position, moveTo,
            iTweenX.time, ToBackpackTime,
           iTweenX.easeType, iTween.EaseType.easeInOutCubic));

		// The wait is 0.5 + 0.2 = 0.7 s. The shrink started 0.9 s earlier and the last move 0.7 s
		// earlier, so both have finished before the panel closes.
		yield return new WaitForSeconds(DissapearInBackpackIconTime + 0.2f);

		DisplayPanel.OnExitClicked();
	}
}
