/*
 * Base story behaviour for a fountain that is recoloured when the player uses a bucket on it.
 * Subclasses supply the colour, the name of the use-target child, the quest, the bucket actor and
 * the closing dialog. On init, an active quest adds a bucket target. A completed quest paints the
 * water at once and runs the fountain transition. Otherwise the flowers get a near-zero scale
 * vector. A QuestAssigned message for this quest adds the target later. When OnItemPicked runs, it
 * removes the target and the bucket, paints the water, plays the transitions and starts the dialog
 * after transitionTime.
 */
using System.Collections;
using Lornevel;
using Lornevel.Story;
using UnityEngine;

public abstract class DierieFountainBehaviour : StoryBehaviour
{
	/// <summary>
	/// iTween arguments built in DoInit from FountainColor and transitionTime and consumed by
	/// TweenFountainColor.
	/// </summary>
	private Hashtable fadeHash;
    /// <summary>
    /// Seconds used both as the tween duration and as the wait in PlayTransition before the dialog
    /// starts.
    /// </summary>
    private float transitionTime = 2.5f;

	protected abstract Color FountainColor { get; }
	protected abstract string TargetName { get; }
	protected abstract QuestId FountainQuest { get; }
	protected abstract ActorId Bucket { get; }
	protected abstract string DialogName { get; }

	protected override void DoInit()
	{
		if (GameController.Story.QuestMan.IsActive(FountainQuest))
		{
			InitTarget();
		}

		// Built after the quest check but before painting, so FountainColor is read once here per
		// init.
		fadeHash = iTween.Hash("color", FountainColor, "time", transitionTime);

		if (GameController.Story.QuestMan.IsCompleted(FountainQuest))
		{
			PaintFountain();
			gameObject.GetComponent<ColoredFountainBehaviour>().Transition();
        }
        else
        {
            // While the quest is not completed, the flowers get a vector of 0.0001 on every axis.
            gameObject.GetComponent<ColoredFountainBehaviour>().TransitionFlowers(Vector3.one * 0.0001f);
        }
    }

	private void PaintFountain()
	{
        // Sets _Color directly on the materials of four named children, with no tween, so the
        // colour appears immediately.
        gameObject.FindChild("waterfall").GetComponent<Renderer>().material.SetColor("_Color", FountainColor);
        gameObject.FindChild("water").GetComponent<Renderer>().material.SetColor("_Color", FountainColor);
		gameObject.FindChild("water_pool").GetComponent<Renderer>().material.SetColor("_Color", FountainColor);
		gameObject.FindChild("waterFromMouth").GetComponent<Renderer>().material.SetColor("_Color", FountainColor);
	}

	private void TweenFountainColor()
	{
		iTween.ColorTo(transform.Find("waterfall").gameObject, fadeHash);
		iTween.ColorTo(transform.Find("water").gameObject, fadeHash);
		iTween.ColorTo(transform.Find("water_pool").gameObject, fadeHash);
		iTween.ColorTo(transform.Find("waterFromMouth").gameObject, fadeHash);
	}

	private void InitTarget()
	{
		BackpackItemTarget target = gameObject.AddComponent<BackpackItemTarget>();
		target.showIconDistance = 5f;
		target.Init(gameObject.FindChild(TargetName).transform, Bucket);
	}

	private void DestroyTarget()
	{
		BackpackItemTarget target = gameObject.GetComponent<BackpackItemTarget>();
		if (target != null)
		{
			Destroy(target);
		}
	}

	private void OnItemPicked(ItemPickedParams ipp)
	{
		DestroyTarget();

		PaintFountain();

		// The bucket leaves the backpack through the same save request carried by the pick
		// parameters.
		GameController.Story.BackPack.Remove(ipp.pickedItem.Id, ipp.ssr);

		StartCoroutine(PlayTransition());
	}

    private IEnumerator PlayTransition()
	{
        GetComponent<ColoredFountainBehaviour>().Transition();
        gameObject.GetComponent<ColoredFountainBehaviour>().TransitionFlowers();

        // With the default 2.5 seconds, the dialog starts 2.5 seconds after both transitions
        // begin.
        yield return new WaitForSeconds(transitionTime);

		GameController.Story.DialogMan.StartDialog(DialogName);
	}

    private void Awake()
	{
		Messenger.AddListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
	}

	private void OnDestroy()
	{
		Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
	}

	private void OnQuestAssigned(QuestMessageArgs args)
	{
		// QuestId is cast to int to match the numeric id carried by the message; other quests are
		// ignored.
		if (args.quest.Id == (int) FountainQuest)
		{
			InitTarget();
		}
	}
}
