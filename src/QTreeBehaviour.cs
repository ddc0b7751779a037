/*
 * Clicking the tree drops an apple. It duplicates the story's Apple actor at a random spawn point
 * in the Q office scene, waits for its scene instance to exist, and adds a Rigidbody so it falls
 * under physics. If twig sounds are set, each click also plays one with random volume and pitch.
 */
using System;
using UnityEngine;
using System.Collections;
using Lornevel;
using Lornevel.Story;

public class QTreeBehaviour : MonoBehaviour,UnityEngine.EventSystems.IPointerClickHandler{

    public Transform[] appleSpawnpoints;
    public AudioClip[] twigSounds;

    int Amount;

    public float DeviationDist = 2f;
    public int MaxAmount = 15;

    SoundEffect effect;

	// Use this for initialization
	void Start () {
        if (twigSounds != null && twigSounds.Length > 0)
        {
            gameObject.AddComponent<AudioSource>();
            effect = gameObject.AddComponent<SoundEffect>();
        }
            
	}
	
	void OnClick () {
        // Checked before incrementing, so with MaxAmount 15, clicks at counts 0 through 15 all
        // pass: 16 apples in total.
        if (Amount > MaxAmount) return; 
        Amount++;
        StartCoroutine(InstantiateApple());

        // The source is only added when twigSounds has entries, so without them the click stays
        // silent.
        if (GetComponent<AudioSource>() == null) return;
        GetComponent<AudioSource>().clip = twigSounds[UnityEngine.Random.Range(0, twigSounds.Length)];
        effect.SetLocalVolume(UnityEngine.Random.Range(0.5f, 1f),GetComponent<AudioSource>());
        // Pitch ranges from 0.5 to 1.0.
        GetComponent<AudioSource>().pitch = UnityEngine.Random.value * 0.5f + 0.5f;
        GetComponent<AudioSource>().Play();
	}

    IEnumerator InstantiateApple()
    {
        Transform randomPosition = appleSpawnpoints[UnityEngine.Random.Range(0, appleSpawnpoints.Length)];

        ActorManager actorMan = GameController.Story.ActorMan;
        Actor actor = actorMan.FindActorByObjectId(ActorId.Apple);

        // Passes the chosen spawn point's name along with the actor's id and the Q office scene
        // name.
        Actor clone = actorMan.CreateDuplicate(actor.Id, typeof(CollectibleItem).ToString(), randomPosition.name, GlobalNames.QOfficeSceneName);
        clone.Init(GlobalNames.QOfficeSceneName);

        // Add physics
        while (clone.ActorInstance == null)
        { 
            yield return null;
        }
        clone.ActorInstance.gameObject.AddComponent<Rigidbody>();

    }

    public void OnPointerClick(UnityEngine.EventSystems.PointerEventData eventData)
    {
        OnClick();
        eventData.Use();
    }
}
