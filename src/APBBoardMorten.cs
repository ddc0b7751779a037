/*
 * Switches a board between a paste-only look and a poster-over-paste look, optionally playing a
 * matching clip at a slightly varied pitch. Awake hides both objects, so the board starts bare
 * until one of the public methods is called.
 */
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class APBBoardMorten : MonoBehaviour
{
    public GameObject apbPoster;
    public GameObject wallpaperPaste;
    public AudioClip applyPasteClip;
    public AudioClip applyAPBClip;

    private void Awake()
    {
        apbPoster.SetActive(false);
        wallpaperPaste.SetActive(false);
    }

    public void ShowWallpaperPaste(bool playAudio)
    {
        apbPoster.SetActive(false);
        wallpaperPaste.SetActive(true);

        if (playAudio)
        {
            var audioSource = GetComponent<AudioSource>();
            audioSource.clip = applyPasteClip;
            audioSource.loop = false;
            audioSource.pitch = 0.9f + Random.value * 0.2f; //random between 0.9 and 1.1

            audioSource.Play();
        }
    }

    public void ShowApbPoster(bool playAudio)
    {
        apbPoster.SetActive(true);
        // The paste stays visible under the poster, so showing the poster never leaves a bare
        // board behind it.
        wallpaperPaste.SetActive(true);

        if (playAudio)
        {
            var audioSource = GetComponent<AudioSource>();
            audioSource.clip = applyAPBClip;
            audioSource.loop = false;
            audioSource.pitch = 0.9f + Random.value * 0.2f; //random between 0.9 and 1.1

            audioSource.Play();
        }
    }
}
