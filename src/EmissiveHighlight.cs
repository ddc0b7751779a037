/*
 * Drives `_Emission` on the materials of every child renderer. While pulsing, a tween named
 * "emission" runs from black to white and back over `time` seconds each way, with GoToWhite and
 * GoToBlack starting each other on completion. When not pulsing, emission is held at
 * `targetColor`.
 */
using UnityEngine;
using System.Linq;
using System.Collections;
using System.Collections.Generic;

public class EmissiveHighlight : MonoBehaviour {
	public Color targetColor = Color.white;
	public float time = 1f;
	bool pulse = true;
	List<Material> materials;
	
	IEnumerable<Material> Materials{
		get{
			// The material list is built once on first use and then reused, so renderers added
			// later are not included. `Renderer.materials` returns per-renderer material
			// instances.
			return materials ?? (materials = GetComponentsInChildren<Renderer>().SelectMany(r => r.materials).ToList());
		}
	}
	
	public bool Pulse{
		get{
			return pulse;
		}
		set{
			// Setting the same value returns early, so an active pulse is not restarted.
			if(value == pulse){
				return;
			}
			pulse = value;
			if(pulse){
				GoToWhite();
			}
			else{
				// The named tween must stop first, or its next update would overwrite the fixed
				// color.
				iTween.StopByName(gameObject, "emission");
				OnEmissionChange(targetColor);
			}
		}
	}
	
	void OnEnable(){
		if(pulse){
			GoToWhite();
		}
		else{
			OnEmissionChange(targetColor);
		}
	}
	
	void GoToWhite(){
		iTween.ValueTo(gameObject, iTween.Hash(
			"name", "emission", 
			"from", Color.black, 
			"to", Color.white, 
			"time", time, 
			"onupdate", "OnEmissionChange",
			"oncomplete", "GoToBlack"
		));
	}
	
	void GoToBlack(){
		iTween.ValueTo(gameObject, iTween.Hash(
			"name", "emission", 
			"from", Color.white, 
			"to", Color.black, 
			"time", time, 
			"onupdate", "OnEmissionChange",
			"oncomplete", "GoToWhite"
		));
	}
	
	void OnEmissionChange(Color v){
		foreach(var m in Materials){
			m.SetColor("_Emission", v);	
		}
	}
	
	void OnDisable(){
		iTween.StopByName(gameObject, "emission");
		// Disabling stops the pulse and leaves emission black.
		OnEmissionChange(Color.black);
	}
}
