/*
 * A clickable plant that grows through stages when watered and yields a fruit item at its last
 * stage. The stage lives in the attached actor's "plantStage" state number. A click within reach
 * either spends one watering-can charge to raise it (below 3) or, at 3 or more, puts a new fruit
 * actor in the backpack and resets the stage to 0. Both paths save the changed states. Every
 * visual change uses the same iTween chain: shrink phasesParent, show the child named after the
 * stage, then grow it back.
 */
using System.Collections;
using System.Globalization;

using Lornevel;
using Lornevel.Story;
using UnityEngine;
using UnityEngine.EventSystems;

public class PlantBehaviour : MonoBehaviour, IPointerClickHandler
{
	public float interactionDistance = 2;
	/// <summary>
	/// Each value is the object id of the template actor that harvesting copies into the backpack.
	/// </summary>
	public enum FruitType
	{
		Strawberry = 122,
		Pumpkin = 123,
		ExoticFruit = 124,
		Sunflower = 125,
		Lilly = 276,
		Rose = 277,
		Tulip = 278,
		Corn = 880,
		Pea = 881,
		Potato = 882,
		Leek = 883,
		Chicory = 884,
		Mint = 888,
		Jasmin = 1139,
		VlamboeStick = 1411,
		Wakame = 2097
	}
	public FruitType fruitType = FruitType.Strawberry;
	public Transform phasesParent;
	public GameObject fruitObject;
	public GameObject wateringCanPrefab;
	public AudioClip wateringAudio;
	public AudioClip harvestAudio;
	private GameObject wateringCanInstance;
	private Animation wateringCanAnim;
	/// <summary>
	/// True while the watering coroutine runs; OnClick ignores clicks meanwhile, so one pour cannot
	/// raise the stage twice.
	/// </summary>
	private bool animatingGrow;
	private static readonly float scaleOutTime = 0.2f;
	private static readonly float scaleInTime = 0.5f;
	private static readonly float dissapearTime = 5;
	private static readonly float bucketPourDelay = 3.0f;

	private Actor Actor
	{
		get { return GetComponent<ActorInfo>().Actor; }
	}

	private int PlantStage
	{
		get { return (int)Actor.State.GetNumber("plantStage"); }
		set { Actor.State.SetNumber("plantStage", value); }
	}

	/// <summary>
	/// An AudioSource is added when absent because watering and harvesting play sounds through
	/// GetComponent&lt;AudioSource&gt;().
	/// </summary>
	void Start()
	{
		if (GetComponent<AudioSource>() == null)
			gameObject.AddComponent<AudioSource>();

		if (GetComponent<SoundEffect>() == null)
			gameObject.AddComponent<SoundEffect>();

		SetHighlight(true);
		AnimateModelSwitch();
	}

	private void SetHighlight(bool highlightenabled)
	{
		if (highlightenabled)
		{
			// Only plants that can still be watered get a highlight; stage 3 or more is ready to
			// harvest.
			if (PlantStage < 3)
			{
				gameObject.AddComponent<ActorHighlight>();
			}
		}
		else if (gameObject.GetComponent<ActorHighlight>() != null)
		{
			Destroy(gameObject.GetComponent<ActorHighlight>());
		}
	}

	public void OnClick()
	{
		if (animatingGrow || Vector3.Distance(GameController.Instance.Player.transform.position, transform.position) > interactionDistance)
			return;

		if (PlantStage < 3)
			GrowPlant();
		else
			PickFruit();
	}

	private void GrowPlant()
	{
		Actor waterCan = GameController.Story.BackPack.GetFirstActorByObjectId(ActorId.WateringCan);
		if (waterCan == null)
		{
			PlayerOneliners.SpeakOneliner(OnelinerCatagory.HasNoWateringcan);
			return;
		}

		// Example: a can with 2 charges is left with 1 and the plant moves from stage 1 to 2, and
		// both states go into one save request.
		int charges = (int)waterCan.State.GetNumber("charges");
		if (charges == 0)
		{
			PlayerOneliners.SpeakOneliner(OnelinerCatagory.EmptyWateringcan);
			return;
		}

		// grow
		PlantStage++;
		waterCan.State.SetNumber("charges", charges - 1);
		Messenger.Broadcast(Messages.ItemUncharged, waterCan);

		StateSaveRequest saveRequest = new StateSaveRequest(Actor.State);
		saveRequest.Add(waterCan.State);
		saveRequest.Add(Actor.State);
		saveRequest.Execute();

		StartCoroutine(AnimateGrowingPlant());
	}

	IEnumerator AnimateGrowingPlant()
	{
		animatingGrow = true;
		if (wateringCanInstance == null)
		{
			wateringCanInstance = Instantiate(wateringCanPrefab);
			wateringCanInstance.transform.parent = gameObject.transform;
			wateringCanInstance.transform.localPosition = Vector3.zero;
			wateringCanAnim = wateringCanInstance.GetComponentInChildren<Animation>();
		}
		wateringCanInstance.gameObject.SetActive(true);
		GetComponent<AudioSource>().PlayOneShot(wateringAudio);
		// The new stage appears only after bucketPourDelay (3 s), and the can stays visible until
		// its own animation stops playing.
		yield return new WaitForSeconds(bucketPourDelay);
		AnimateModelSwitch();
		while (wateringCanAnim.isPlaying)
		{
			yield return null;
		}

		wateringCanInstance.gameObject.SetActive(false);
		animatingGrow = false;
	}

	private void PickFruit()
	{
		StateSaveRequest saveRequest = new StateSaveRequest();

		// Create a new that has to be gathered
		ActorManager actormanager = GameController.Story.ActorMan;
		// The fruit's object id is the fruitType value, so Pumpkin looks up template 123.
		Actor template = actormanager.FindActorByObjectId((int)fruitType);
		Actor actor = actormanager.CreateNewActor(template);
		actor.AddToBackPack(saveRequest, AddToBackpackAcquireOption.WhenNew);

		GetComponent<AudioSource>().PlayOneShot(harvestAudio);
		fruitObject.SetActive(false);
		PlantStage = 0;
		saveRequest.Add(Actor.State);
		saveRequest.Execute();
		// Only six of the fruit types report a harvest action; the others are harvested without
		// one.
		switch (fruitType)
		{
			case FruitType.Pumpkin: Actions.HarvestAction("pumpkin"); break;
			case FruitType.Strawberry: Actions.HarvestAction("strawberry"); break;
			case FruitType.Sunflower: Actions.HarvestAction("sunflower"); break;
			case FruitType.ExoticFruit: Actions.HarvestAction("gourd"); break;
			case FruitType.VlamboeStick: Actions.HarvestAction("vlamboe"); break;
			case FruitType.Wakame: Actions.HarvestAction("wakame"); break;
		}

		// Over dissapearTime (5 s) the plant shrinks almost to nothing; ResetPlant then restores
		// the fruit and runs the model switch, which shows stage 0.
		iTween.ScaleTo(phasesParent.gameObject, iTween.Hash(
			iTweenX.scale, Vector3.one * 0.0001f,
			iTweenX.time, dissapearTime,
			iTweenX.easeType, iTween.EaseType.easeInQuad,
			iTweenX.onComplete, "ResetPlant",
			iTweenX.onCompleteTarget, gameObject));

		SetHighlight(false);
	}

	void ResetPlant()
	{
		fruitObject.SetActive(true);
		AnimateModelSwitch();
	}

	private void AnimateModelSwitch()
	{
		ScaleOut();
	}

	private void ScaleOut()
	{
		iTween.ScaleTo(phasesParent.gameObject, iTween.Hash(
			iTweenX.scale, Vector3.one * 0.00001f,
			iTweenX.easeType, iTween.EaseType.easeOutSine,
			iTweenX.time, scaleOutTime,
			iTweenX.onComplete, "SwitchModels",
			iTweenX.onCompleteTarget, gameObject
		));
	}

	/// <summary>
	/// Called by name as the ScaleOut onComplete callback. It activates only the phase child whose
	/// name equals the stage as an invariant-culture string, for example "2", then grows
	/// phasesParent back to full scale.
	/// </summary>
	private void SwitchModels()
	{
		foreach (Transform phase in phasesParent)
		{
			phase.gameObject.SetActive(phase.name == PlantStage.ToString(CultureInfo.InvariantCulture));
		}
		ScaleIn();
	}

	private void ScaleIn()
	{
		iTween.ScaleTo(phasesParent.gameObject, iTween.Hash(
			iTweenX.scale, Vector3.one,
			iTweenX.time, scaleInTime));
	}

	public void OnPointerClick(PointerEventData eventData)
	{
		OnClick();
	}
}
