/*
 * Reveals the terminal and opens the vault, either with animation and sound or by jumping straight
 * to the final pose. Start adds the AudioSource and SoundEffect that the sounds play through, so
 * the animated paths need Start to have run. The animated reveal rotates the portrait, then plays
 * the wall animation while shaking its parent, then slides the terminal forward.
 */
using Lornevel;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class KnightsRoomVault : MonoBehaviour
{

    /// <summary>
    /// Distance in world units that the terminal moves along world forward.
    /// </summary>
    static readonly float TerminalForeward = 1.255f;
    static readonly float TerminalMoveTime = 2f;
    static readonly float PortraitOpenAngle = -146f;
    static readonly float PortraitOpenTime = 1.2f;
    static readonly string WallPartAnimName = "KnightsRoomVaultWallMove";
    static readonly string VaultAnimName = "KnightsRoomVaultOpen2";
    static readonly float ShakeStrength = 0.025f;

    public Animation wallpart;
    public Animation vault;
    public GameObject terminal;
    public GameObject portrait;
    public AudioClip revealSound;
    [Range(0f, 1f)]
    public float revealVolume;
    public AudioClip openSound;
    [Range(0f, 1f)]
    public float openVolume;
    AudioSource source;
    SoundEffect effect;

    void Start()
    {
        source = gameObject.AddComponent<AudioSource>();
        // A full 3D spatial blend makes the sounds come from the vault's position.
        source.spatialBlend = 1f;
        effect = gameObject.AddComponent<SoundEffect>();
    }

    public void RevealTerminal(bool animate)
    {
        StartCoroutine(DoRevealTerminal(animate));
    }

    public void OpenVault(bool animate)
    {
        if(animate)
        {
            vault.Play(VaultAnimName);
            source.clip = openSound;
            effect.SetLocalVolume(openVolume, source);
            source.Play();
        }
        else
        {            
            vault[VaultAnimName].time = vault[VaultAnimName].length - 0.001f;//Don't ask me why, but we just need to cut the last millisecond away for it to work.
            // Speed 0 holds the clip at its end, so the vault shows as open without playing
            // through.
            vault[VaultAnimName].speed = 0f;
            vault.Play(VaultAnimName);
        }
    }

    IEnumerator DoRevealTerminal(bool animate)
    {
        if (!animate)
        {
            // Sets the same Y angle that the animated path tweens to, as a world rotation.
            portrait.transform.rotation = Quaternion.Euler(0f, PortraitOpenAngle, 0f);

            wallpart[WallPartAnimName].time = wallpart.clip.length - 0.001f;//Don't ask me why, but we just need to cut the last millisecond away for it to work.
            wallpart[WallPartAnimName].speed = 0f;
            wallpart.Play(WallPartAnimName);

            // Applies the same offset the animated path tweens to, but instantly.
            terminal.transform.position += Vector3.forward * TerminalForeward;

            yield break;
        }

        source.clip = revealSound;
        effect.SetLocalVolume(revealVolume, source);
        source.Play();

        iTween.RotateTo(portrait, iTween.Hash(
            iTweenX.y, PortraitOpenAngle,
            iTweenX.time, PortraitOpenTime,
            iTweenX.easeType, iTween.EaseType.easeInOutQuint
        ));

        // Waits for the portrait tween to finish before the wall starts moving.
        yield return new WaitForSeconds(PortraitOpenTime);

        wallpart.Play(WallPartAnimName);
        

        Transform rumbeler = wallpart.transform.parent;
        // The start position is captured so each frame's jitter is taken from it and does not
        // build up.
        Vector3 defaultRumbelerPosition = rumbeler.position;

        // The shake lasts exactly as long as the wall clip.
        float end = Time.time + wallpart.clip.length;
        while(Time.time < end)
        {
            // Each axis gets a random offset between -ShakeStrength/2 and +ShakeStrength/2, which
            // is ±0.0125 here.
            rumbeler.position = defaultRumbelerPosition +
                Vector3.right * (Random.value * ShakeStrength - ShakeStrength / 2f) +
                Vector3.forward * (Random.value * ShakeStrength - ShakeStrength / 2f);
            yield return null;
        }

        // The target is the terminal's current position plus TerminalForeward along world forward.
        iTween.MoveTo(terminal, iTween.Hash(
            iTweenX.position, terminal.transform.position + Vector3.forward * TerminalForeward,
            iTweenX.time, TerminalMoveTime,
            iTweenX.easeType, iTween.EaseType.easeOutBounce
        ));
    }
}
