using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Lornevel.Story;
using Lornevel;

/// <summary>
/// This behavour will move the Dirt to the right position
/// Makes the windows complete
/// </summary>

public class DirtBehaviour : MonoBehaviour, IClonableBehaviour
{
	// Name of the object the brush is placed at
	public string animPosition;
	// The brush we need to instantiate
	public GameObject scrubbingBrush;
	// The bubbles we need to instantiate
	public GameObject bubbles;
	// workbench sound
	public AudioClip brushingSound;
	[Range(0, 1)] public float brushingVolume; 

	// Checks if we are already dragging and blocks the onmouse down
	private bool playing;
	// Color to fade
	private Color resultColor = new Color(1, 1, 1, 0);
	private float fadeTime = 3;
	private int particlesDecreaseRate = 10;
	// Story related
	private Actor actor;
	private GameObject brushPosition;
	private GameObject brush;
	private AudioSource source;
	private SoundEffect effect;
	/// <summary>
	/// IEnumerator to make sure everything from the story is loaded.
	/// </summary>
	private IEnumerator Start()
	{
		// Actor state is read below, so setup waits until the story state is loaded and all actors
		// have started.
		while(!(GameController.Story.IsStoryStateLoaded && GameController.Story.ActorMan.AreActorsStarted))
		{
			yield return null;
		}

		source = gameObject.AddComponent<AudioSource>();
		source.spatialBlend = 1;
		effect = gameObject.AddComponent<SoundEffect>();

		// Get the actorinfo (just like every other npc, speakables etc)
		actor = gameObject.GetComponent<ActorInfo>().Actor;

        // This is called in scenario: QA5_LiesjeUseIconScrubbingBrush
        if (actor.State.GetBool("notdirty"))
        {
            // The dirt already counts as cleaned, so it starts fully transparent instead of fading
            // again.
            gameObject.GetComponentInChildren<MeshRenderer>().material.SetColor("_Color", resultColor);
        }
    }

	/// <summary>
	/// Click on the 'dirt'
	/// </summary>
	private void OnMouseDown()
	{
        // Scrubbing is only allowed once this dialog has finished, so earlier clicks do nothing.
        if (!GameController.Story.DialogMan.IsDialogFinished(DialogNames.QA5_LiesjeUseIconScrubbingBrush))
        {
            return;
        }

        // prevent misuzed caused by spamming
        if (playing || actor == null || actor.State.GetBool("notdirty"))
		{
			return;
		}

		// Mark the dirt GONE
		StateSaveRequest save = new StateSaveRequest();
		// The flag and the quest step are added to one save request, so both are stored by the
		// single Execute call.
		actor.State.SetBool("notdirty", true);
		save.Add(actor.State, false);

		// Proceed a quest
		Quest quest = GameController.Story.QuestMan.GetQuest(QuestId.QA5_CleanThrone);
		quest.CompleteNextCondition(save);

		save.Execute();

		// Both coroutines run side by side; the particle one reads brushPosition and brush, which
		// PlayBrushAnim sets on its first frame.
		StartCoroutine(PlayBrushAnim());
		StartCoroutine(PlayParticleEffect());
	}

	private IEnumerator PlayBrushAnim()
	{
		// Set before the fade starts so clicks during the animation are blocked; it is never
		// reset, but the "notdirty" flag blocks repeats anyway.
		playing = true;
		source.clip = brushingSound;
		effect.SetLocalVolume(brushingVolume, source);
		source.Play();

		// Load the anim object id
		brushPosition = GameObject.Find(animPosition);
		// Throws if no object named animPosition exists in the scene.
		brush = Instantiate(scrubbingBrush, brushPosition.transform.position, Quaternion.Euler(brushPosition.transform.localEulerAngles));
		brush.GetComponentInChildren<Animation>().Play();

		// Fade the dirt alpha
		// This looks kinda nice! 
		Hashtable fadeHash = iTween.Hash("color", resultColor,
		"time", fadeTime);

		// Find the dirt child
		GameObject dirt = gameObject.GetComponentInChildren<MeshRenderer>().gameObject;

		iTween.ColorTo(dirt, fadeHash);
		// Waits the same fadeTime the tween uses, so the collider is switched off once the fade
		// ends.
		yield return new WaitForSeconds(fadeTime);

		// Disable the collider on the brush
		brush.GetComponent<CapsuleCollider>().enabled = false;
	}


	private IEnumerator PlayParticleEffect()
	{
        // Wait till the brush is positioned on the window
        yield return new WaitForSeconds(0.5f/3f);

        // The 270 degree turn around X points the bubble emitter in a fixed direction, whatever
        // the brush rotation is.
        GameObject bubble = Instantiate(bubbles, brushPosition.transform.position, Quaternion.Euler(new Vector3(270, 0, 0)));

        // Set the bubbles to the anim, so that it moves with the anim
        // We can cast to gameobject and have the intellisence for it, since the name is ofcourse the same (capital letter issue)
        bubble.transform.SetParent(brush.GetComponentInChildren<Animation>().gameObject.transform);

        // We need to set the max manually, otherwise we cant reset it properly
        ParticleSystem particlesystem = bubble.GetComponent<ParticleSystem>();
        ParticleSystem.MainModule main = particlesystem.main;
        // A known starting cap lets the loop below count down from it in fixed steps.
        main.maxParticles = 1000;

        // Wait for the it to finish
        yield return new WaitForSeconds(2);

        // Lowers the cap by 10 per frame, so 1000 reaches 10 after 99 frames; the bubbles thin out
        // instead of vanishing at once.
        while (main.maxParticles > particlesDecreaseRate)
        {
            main.maxParticles -= particlesDecreaseRate;

            yield return null;
        }

        // just to triple sure we empty the particle system
        main.maxParticles = 0;

        Destroy(bubble);

    }

    /// <summary>
    /// Copies only the inspector fields; runtime state is rebuilt by Start on the copy.
    /// </summary>
    public MonoBehaviour CopyTo(GameObject obj)
    {
        DirtBehaviour copy = obj.AddComponent<DirtBehaviour>();

        copy.animPosition = animPosition;
        copy.scrubbingBrush = scrubbingBrush;
        copy.bubbles = bubbles;
        copy.brushingSound = brushingSound;
        copy.brushingVolume = brushingVolume;

        return copy;
    }
}
