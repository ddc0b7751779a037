/*
 * Tracks swing construction from the applied lianas and kahatsjoe. Once every liana and the
 * kahatsjoe are in place, it swaps the broken planks for the animated swing. Activating that
 * object is what marks construction as done, and after that both setters ignore further calls.
 */
using UnityEngine;
using System.Linq;

public class SquirrelSwingset : MonoBehaviour {

	public GameObject[] lianas;
	public GameObject withKahatsjoe;
	public GameObject withoutKahatsjoe;
	public GameObject animatingSwingParts;
	public GameObject brokenPlanks;

	public bool ConstructionCompelted { get { return animatingSwingParts.activeSelf; } }

	/// <summary>
	/// Hiding the animated parts at start makes ConstructionCompelted start out false.
	/// </summary>
	public void Awake()
	{
		animatingSwingParts.SetActive(false);
	}

	public void SetAppliedLianas(int nbApplied)
	{
		if (ConstructionCompelted)
			return;

		for (int i = 0; i < lianas.Length; i++)
		{
			// Shows the first nbApplied lianas; for 4 lianas and nbApplied 2, indices 0 and 1 show
			// while 2 and 3 hide.
			lianas[i].SetActive(i < nbApplied);
		}
		
		CheckConstructionComplete();
	}
	
	public void SetAppliedKahatsjoe(bool didApply)
	{
		if (ConstructionCompelted)
			return;

		withKahatsjoe.SetActive(didApply);
		withoutKahatsjoe.SetActive(!didApply);
		
		CheckConstructionComplete();
	}
	
	public void CheckConstructionComplete()
	{
		// All is true for an empty array, so with no lianas only the kahatsjoe check applies.
		if (!lianas.All(l => l.activeSelf))
			return;

		if (!withKahatsjoe.activeSelf)
			return;

		//Remove the lianas that are still above the swings
		for (int i = 2; i < lianas.Length; i++)
			lianas[i].SetActive(false);
			
		brokenPlanks.SetActive(false);
		animatingSwingParts.SetActive(true);
	}
	
	public void PlaySwingsetAnimation(bool play)
	{
		//check animation in animatingSwingParts and play it
		GameObject swingsetAnimated = animatingSwingParts.FindChild("SwingSetAnimated");
		if (swingsetAnimated == null)
			return;

		Animation swingsetAnimation = swingsetAnimated.GetComponent<Animation>();
		if (swingsetAnimation == null)
			return;

		if (play) {
			swingsetAnimation.Play();
		} else {
			swingsetAnimation.Stop();
		}
	}

	public void PlayIdleAnim (bool play)
	{
		animatingSwingParts.FindChild("SwingSetAnimated").GetComponent<Animation>().Play("SwingsetIdle");
	}
}
