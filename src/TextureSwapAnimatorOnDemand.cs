/*
 * Plays a flipbook on TargetToAnimate after the player enters this trigger, by swapping the
 * material's main texture in FixedUpdate. When the last frame has passed, it stops, rewinds its
 * counters, shows the light beam renderer and starts the particles. Leaving the trigger stops
 * playback, shows the first frame and turns both effects off.
 */
using UnityEngine;
using Lornevel;

public class TextureSwapAnimatorOnDemand : MonoBehaviour {
	public Texture2D[] frames;	
	public GameObject TargetToAnimate;
	public GameObject Enable_LightBeam;
	public GameObject Enable_Particles;
	
	//Editable Variables
	public int frameDelay = 10;
	
	//Private Stuff
	private bool animating;
	private float currentFrame = 0;
	private float frameCount = 0;
	
	public void Start(){
		Enable_Particles.GetComponent<ParticleSystem>().Stop();
	}
	
	public void FixedUpdate(){
		if(animating){
		TargetToAnimate.GetComponent<Renderer>().material.mainTexture = frames[(int)currentFrame] as Texture;
		frameCount +=1;
			// The frame index advances every frameDelay fixed steps. With frameDelay 10 it moves
			// at counts 10, 20, 30 and 40, so four frames finish after 40 steps.
			if(frameCount % frameDelay == 0)
			{
				currentFrame += 1;
			}
			if(currentFrame >= frames.Length)
			{
				//Stop at 0
					animating = false;
					frameCount = 0;
					currentFrame = 0;
					if(Enable_LightBeam != null){
					Enable_LightBeam.GetComponent<Renderer>().enabled = true;	
					}
					if(Enable_Particles != null)
					{
					// Simulating one second before Play makes the particles appear already under
					// way.
					Enable_Particles.GetComponent<ParticleSystem>().Simulate(1.0f);
					Enable_Particles.GetComponent<ParticleSystem>().Play();
					}
				return;
			}
		}
	}
	void OnTriggerEnter(Collider other){
		// Start Animating
		if(other.gameObject == MonoSingleton<GameController>.Instance.Player){
					animating = true;	
			
		}
	}
	
	void OnTriggerExit(Collider other){
		//Stop Animating Reset
		if(other.gameObject == MonoSingleton<GameController>.Instance.Player){
					animating = false;	
					TargetToAnimate.GetComponent<Renderer>().material.mainTexture = frames[0] as Texture;
					frameCount = 0;
					currentFrame = 0;
					if(Enable_LightBeam != null){
					Enable_LightBeam.GetComponent<Renderer>().enabled = false;	
					}
					if(Enable_Particles != null){
					Enable_Particles.GetComponent<ParticleSystem>().Stop();
					}
		}
	}
}
