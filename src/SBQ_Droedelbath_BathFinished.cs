/*
 * Shows the finished droedel bath with water, droedels and lilies, and removes any leftover
 * BackpackItemTarget so that no use icon remains.
 */
using System;
using Lornevel;
using Lornevel.Story;

public class SBQ_Droedelbath_BathFinished : StoryBehaviour
{
	private Droedelbath droedelBath;

	protected override void DoInit()
	{
		this.droedelBath = base.GetComponent<Droedelbath>();
		this.droedelBath.SetWaterActive(true);
		this.droedelBath.SetDroedelsActive(true);
		this.droedelBath.SetLeliesActive();
		if (base.GetComponent<BackpackItemTarget>() != null)
		{
			UnityEngine.Object.Destroy(base.GetComponent<BackpackItemTarget>());
		}
	}
}
