/*
 * A click spawns a copy of a random explosion prefab and plays one of its clips. Each copy grows
 * fourfold while flying off facing the main camera, then is destroyed. QExplosion pairs a prefab
 * with its clips. The component registers with SoundEffectsManager so SyncWithGameVolume can match
 * the emitter to the game volume.
 */
using UnityEngine;
using System;

[Serializable]
public class QExplosion {
    public GameObject Explosion;
    public AudioClip[] audio;
}

public class QLaboExplosions : MonoBehaviour, UnityEngine.EventSystems.IPointerClickHandler, ISoundEffect {

    public QExplosion[] Explosions;
  
    public GameObject soundEmiter;
    public float tweenTime = 1f;

	// Use this for initialization
	void Awake () {
        Lornevel.MonoSingleton<SoundEffectsManager>.Instance.RegisterSoundEffect(this);
	}

    void OnDestroy() {
        // Checks the manager instance before unregistering, since it may be gone during teardown.
        if (Lornevel.MonoSingleton<SoundEffectsManager>.Instance != null) Lornevel.MonoSingleton<SoundEffectsManager>.Instance.UnregisterSoundEffect(this);
    }

	void OnClick () {
        // The float range includes both ends, so the default gives 1 to 2 seconds. Scale and move
        // share it so they end together.
        float rndTime = UnityEngine.Random.Range(tweenTime, tweenTime + 1f);
        // The integer range excludes its upper bound, so the index is valid. Explosions, and each
        // chosen audio array, need at least one entry or the lookup throws.
        int rnd = UnityEngine.Random.Range(0, Explosions.Length);
        GameObject rndEx = Explosions[rnd].Explosion;

        AudioClip clip = Explosions[rnd].audio[UnityEngine.Random.Range(0, Explosions[rnd].audio.Length)];
        soundEmiter.GetComponent<AudioSource>().PlayOneShot(clip, Lornevel.MonoSingleton<SoundEffectsManager>.Instance.Volume);
        
        GameObject go = (GameObject)Instantiate(rndEx, transform.position, transform.rotation);
        go.SetActive(true);
        iTween.ScaleTo(go, iTween.Hash("scale",  go.transform.localScale *4.0f, "time", rndTime, "easetype", iTween.EaseType.easeOutBounce));
        // Moves 1 unit on X, 0.6 to 1.4 up and -1 to 1.3 on Z. On completion, DestroyCopy runs on
        // this object with the copy as its argument.
        iTween.MoveTo(go, iTween.Hash("position", go.transform.position + new Vector3(1f, UnityEngine.Random.Range(0.6f, 1.4f), UnityEngine.Random.Range(-1f, 1.3f)), "time", rndTime, "looktarget", Camera.main.transform.position, "easetype", iTween.EaseType.easeOutQuart, "oncomplete", "DestroyCopy", "oncompletetarget", this.gameObject, "oncompleteparams", go));
	}

    void DestroyCopy(GameObject todestroy) {
        Destroy(todestroy);
    }

    public void OnPointerClick(UnityEngine.EventSystems.PointerEventData eventData)
    {
        OnClick();
        eventData.Use();
    }

    public void SyncWithGameVolume()
    {
        soundEmiter.GetComponent<AudioSource>().volume = Lornevel.MonoSingleton<SoundEffectsManager>.Instance.Volume;
    }
}
