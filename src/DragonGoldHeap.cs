/*
 * Plays a random gold clip at a random pitch and restarts the gold particle effect at a point on
 * the heap, either where the pointer clicked or below a player who is moving. Start adds its own
 * AudioSource and SoundEffect at half local volume. WalkCheck polls once a second until a player
 * exists. After that, every 0.25 to 1.25 seconds, it casts a ray straight down from a non-idle
 * player against this heap's MeshCollider.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using System.Collections;
using Lornevel;
using System.Collections.Generic;

public class DragonGoldHeap : MonoBehaviour, IPointerClickHandler {
	public ParticleSystem goldParticles;
	public AudioClip[] goldClips;
	
	AudioSource source;
	SoundEffect effect;
	
	void Start(){
		source = gameObject.AddComponent<AudioSource>();
		effect = gameObject.AddComponent<SoundEffect>();
		effect.SetLocalVolume(0.5f, source);
		
		var main = goldParticles.main;
		main.playOnAwake = true;
		StartCoroutine(WalkCheck());
	}
	
	public void OnPointerClick(PointerEventData eventData) {
		Actions.PressedButtonAction("Goldpile");
		GOLD(eventData.pointerPressRaycast.worldPosition);
	}
	
	IEnumerator WalkCheck(){
		while(!MonoSingleton<GameController>.Instance.HasPlayer){
			yield return new WaitForSeconds(1f);
		}
		while(true){
			PlayerController p = MonoSingleton<GameController>.Instance.PlayerController;
			if(!p.IsIdle){
				Ray r = new Ray(p.transform.position, -Vector3.up);
				RaycastHit hit;
				if(GetComponent<MeshCollider>().Raycast(r, out hit, float.MaxValue)){
					GOLD(hit.point);
				}
			}
			yield return new WaitForSeconds(0.25f + Random.value);
		}	
	}
	
	void GOLD(Vector3 position){
		source.clip = goldClips[Random.Range(0, goldClips.Length)];
		// The pitch falls between 0.8 and 1.2.
		source.pitch = 0.8f + Random.value * 0.4f;
		source.Play();
		goldParticles.transform.position = position;
		// Turning the particle object off and on restarts the effect from the new position,
		// because Start set playOnAwake.
		goldParticles.gameObject.SetActive(false);
		goldParticles.gameObject.SetActive(true);
	}
}
