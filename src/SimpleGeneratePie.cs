/*
 * At init, reads the piedata JSON object from the actor's state and runs GeneratePie.DoGeneratePie
 * on this GameObject as a nested coroutine.
 */
using System.Collections;
using Lornevel;

public class SimpleGeneratePie : StoryBehaviour
{
	protected override void DoInit()
	{
		StartCoroutine(InstantiatePie());
	}

	private IEnumerator InstantiatePie()
	{
		JSONObject pieData = base.Actor.State.GetObject("piedata");
		yield return StartCoroutine(GeneratePie.DoGeneratePie(base.gameObject, pieData));
	}
}
