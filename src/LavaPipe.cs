/*
 * Pipes animate one after another along the nextPipe links. Each animator starts frozen, and the
 * first pipe waits for the load screen to finish. Each pipe then unfreezes and, after a short
 * delay, starts the next pipe.
 */
using System.Collections.Generic;
using Lornevel;
using UnityEngine;

public class LavaPipe : MonoBehaviour 
{
	static readonly float PipeFlowDelay = 0.6f;

	public LavaPipe nextPipe;
	public bool isFirstPipe;

	Animator anim;

	void Start()
	{
		anim = GetComponent<Animator>();
		anim.speed = 0;

		if (isFirstPipe)
			Messenger.AddListener<string>(Messages.LoadScreenDone, OnLoadScreenDone);
	}

	void OnDestroy()
	{
		Messenger.RemoveListener<string>(Messages.LoadScreenDone, OnLoadScreenDone);
	}

	void OnLoadScreenDone(string scene)
	{
		if (this.isActiveAndEnabled)
			StartCoroutine(StartFlowing());
	}

	IEnumerator<YieldInstruction> StartFlowing()
	{
		anim.speed = 1;

		// With the 0.6 s delay, a third pipe starts about 1.2 s after the first.
		float startTime = Time.time + PipeFlowDelay;
		while (Time.time < startTime)
			yield return null;

		if (nextPipe != null)
			nextPipe.StartCoroutine(nextPipe.StartFlowing());
	}
}
