/*
 * Each click restarts a short particle burst and gives one itemToGive actor, unless the backpack
 * already holds one with that object id.
 */
using System.Collections;
using Lornevel.Story;
using UnityEngine;
using UnityEngine.EventSystems;

public class RainbowFaucet : MonoBehaviour, IPointerClickHandler
{
	public ParticleSystem faucetParticle;
	public ActorId itemToGive;
	private static readonly float particleEmitLength = 2f;
	private IEnumerator _handleParticleRoutine;
	/// <summary>
	/// Created once and reused by every burst.
	/// </summary>
	private WaitForSeconds _particleWaitTime = new WaitForSeconds(particleEmitLength);

	public void OnPointerClick(PointerEventData eventData)
	{
		HandleParticle();
		GiveItem();
	}

	private void GiveItem()
	{
		if (!GameController.Story.BackPack.ContainsActorByObjectId( itemToGive ) )
		{
			StateSaveRequest saveRequest = new StateSaveRequest();
			ActorManager actormanager = GameController.Story.ActorMan;
			Actor template = actormanager.FindActorByObjectId(itemToGive);
			Actor actor = actormanager.CreateNewActor(template);
			actor.AddToBackPack(saveRequest, AddToBackpackAcquireOption.WhenNew);
			saveRequest.Execute();
		}
	}

	private void HandleParticle()
	{
		// Stopping the previous routine first means repeated clicks keep the particles going for a
		// full 2 seconds after the latest click; otherwise an earlier routine would stop them too
		// soon.
		if (_handleParticleRoutine != null)
		{
			StopCoroutine(_handleParticleRoutine);
		}
		_handleParticleRoutine = DoHandleParticle();
		StartCoroutine(_handleParticleRoutine);
	}

	private IEnumerator DoHandleParticle()
	{
		faucetParticle.Play();
		yield return _particleWaitTime;
		faucetParticle.Stop();
	}
}
