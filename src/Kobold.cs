/*
 * Controls kobold props and sounds. Rake and pickaxe are shown only when passed 1. Awake can pick
 * a random skin material. PlayPickaxeSound plays the clip through a 3D audio source, adding one if
 * absent, with randomized volume and pitch.
 */
using UnityEngine;

public class Kobold : MonoBehaviour
{
    public GameObject mesh;
    public Material[] materials;
    public GameObject rake;
    public GameObject Pickaxe;

    public bool randomizeSkin;
    public AudioClip pickaxeSound;
    [Range(0f, 0.5f)]
    public float pitchRange = 0.1f;
    [Range(0f, 1f)]
    public float axeVolume = 0.5f;
    [Range(0f, 1f)]
    public float axeVolumeRange = 0.5f;

    void ShowRake(int doShow)
    {
        rake.SetActive(doShow == 1);
    }

    void ShowPickaxe(int doShow)
    {
        Pickaxe.SetActive(doShow == 1);
    }

    void Awake()
    {
        if (randomizeSkin)
        {
            // Random.Range with ints excludes the upper bound, so any index from 0 to Length-1 can
            // be picked.
            mesh.GetComponent<SkinnedMeshRenderer>().material = materials[UnityEngine.Random.Range(0, materials.Length)];
        }
    }

    private void OnStoppedMoving()
    {
        WaypointFollower follower = GetComponent<WaypointFollower>();
        // Acts only while a WaypointFollower exists and is traversing.
        if (follower == null || !follower.IsTraversing)
            return;

        // Random.Range(0, 1) with ints always returns 0, so WalkMode is set to 0.
        GetComponent<Animator>().SetInteger("WalkMode", UnityEngine.Random.Range(0, 1));
    }

    void PlayPickaxeSound()
    {
        AudioSource source = GetComponent<AudioSource>();
        if (source == null)
        {
            source = gameObject.AddComponent<AudioSource>();
        }

        SoundEffect effect = GetComponent<SoundEffect>();
        if (effect == null)
        {
            gameObject.AddComponent<SoundEffect>();
        }

        source.spatialBlend = 1f;
        // Linear rolloff out to 11 units.
        source.rolloffMode = AudioRolloffMode.Linear;
        source.maxDistance = 11;

        // Volume spreads around axeVolume by half the range either way, then is clamped. The
        // defaults 0.5 and 0.5 give 0.25 to 0.75.
        source.volume = Mathf.Clamp01(axeVolume - axeVolumeRange * 0.5f + Random.value * axeVolumeRange);
        // With the default pitchRange of 0.1, pitch falls between 0.95 and 1.05.
        source.pitch = 1 - pitchRange * 0.5f + UnityEngine.Random.value * pitchRange;
        source.PlayOneShot(pickaxeSound);
    }
}
