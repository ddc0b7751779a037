/*
 * Flips an indicator to show a new sprite or text. UpdateSprite and UpdateText cancel any pending
 * refresh, then DoRefreshIcon flips a visible indicator up, applies the change while it is turned
 * away, and lets it fall back down with a random show clip. Both flips run as iTween value tweens
 * that call UpdateRotation by name to set the X rotation.
 */
using Lornevel;
using Lornevel.Story;
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class PinMachineIndicator : MonoBehaviour
{
    private static readonly float RotateUpTime = 0.3f;
    private static readonly float FallDownTime = 2f;

    public Image iconImage;
    public Text textfield;

    public AudioClip[] showClips;
    [Range(0, 1)]
    public float showVolume;

    public AudioClip[] hideClips;
    [Range(0, 1)]
    public float hideVolume;

    private AudioSource source;

    private bool isShowing;

    public void UpdateSprite(Sprite sprite)
    {
        // Cancelling here means only the most recent update is applied when updates arrive
        // quickly.
        this.StopAllCoroutines();

        StartCoroutine(this.DoRefreshIcon(() => iconImage.sprite = sprite));
    }

    public void UpdateText(string text)
    {
        this.StopAllCoroutines();

        StartCoroutine(this.DoRefreshIcon(() => textfield.text = text));
    }

    private IEnumerator DoRefreshIcon(System.Action updateAction)
    {
        if (this.isShowing)
        {
            this.Hide();

            // Waiting the full flip-up time means the new content is swapped in while the
            // indicator is turned away.
            yield return new WaitForSeconds(RotateUpTime);
        }

        this.isShowing = true;

        updateAction();

        yield return null;

        this.PlayClip(this.showClips[Random.Range(0,this.showClips.Length)], this.showVolume);

        iTween.ValueTo(gameObject, iTween.Hash(iTweenX.from, 180f, iTweenX.to, 0f, iTweenX.time, FallDownTime,
            iTweenX.easeType, iTween.EaseType.easeOutElastic,
            iTweenX.onUpdate, "UpdateRotation"));
    }

    public void Hide()
    {
        this.PlayClip(this.hideClips[Random.Range(0, this.hideClips.Length)], this.hideVolume);

        // Stopping this object's tweens first keeps a running fall-down from competing with the
        // flip-up.
        iTween.Stop(gameObject);

        iTween.ValueTo(gameObject, iTween.Hash(iTweenX.from, 0f, iTweenX.to, 180f, iTweenX.time, RotateUpTime,
            iTweenX.easeType, iTween.EaseType.easeInCubic,
            iTweenX.onUpdate, "UpdateRotation"));
    }

    private void PlayClip(AudioClip clip, float volume)
    {
        // The AudioSource is added on first use.
        if (this.source == null)
        {
            this.source = gameObject.AddComponent<AudioSource>();
        }

        this.source.clip = clip;
        // Pitch varies between 0.9 and 1.1.
        this.source.pitch = 0.9f + Random.value*0.2f;
        this.source.volume = MonoSingleton<GameController>.Instance.SoundEffectsMan.Volume*volume;
        this.source.Play();
    }

    private void UpdateRotation(float x)
    {
        transform.rotation = Quaternion.Euler(x, 0, 0);
    }
}
