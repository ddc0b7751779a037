/*
 * Water pipe piece whose flow is drawn by scrolling the water mesh's texture. StartPipe orients
 * the UVs to the entry side and tweens the offset from -0.5 to 0. ResetAnim restarts that tween
 * from the current offset. When the tween ends, Finished is called.
 */
using UnityEngine;

public class PipePiece : BasePipePiece
{
	public override void StartPipe(ConnectionLeiding entryPoint)
	{
		// MirrorUVs maps v to 1.5 minus v. It is called once here and again when the entry is the
		// b end, which cancels the first call, so only entries other than b play mirrored.
		MirrorUVs();
		Slot.HasFluid = true;

		if (entry == currentTraversal.b)
		{
			MirrorUVs();
		}

		iTween.ValueTo(this.gameObject, iTween.Hash("name", "waterTween", "from", -.5f, "to", 0f, "time", traversalTime, "onUpdate", "UpdateWater", "onUpdateTarget", this.gameObject, "onComplete", "FluidFinished", "onCompleteTarget", this.gameObject));
	}

	public override void ResetAnim()
	{
		if (isStartNode)
		{
			return;
		}

		StartCoroutine(DoResetFluid());
	}

	private System.Collections.IEnumerator DoResetFluid()
	{
		iTween.StopByName(this.gameObject, "waterTween");
		yield return null; // wait one frame to ensure it's been stopped
		// Reading the current offset lets the restarted tween continue from where the flow
		// stopped.
		float startValue = currentTraversal.water.GetComponent<Renderer>().material.mainTextureOffset.y;
		iTween.ValueTo(this.gameObject, iTween.Hash("name", "waterTween", "from", startValue, "to", 0f, "time", traversalTime, "onUpdate", "UpdateWater", "onUpdateTarget", this.gameObject, "onComplete", "FluidFinished", "onCompleteTarget", this.gameObject));
	}

	private void FluidFinished()
	{
		Finished();
	}

	public void MirrorUVs()
	{
		var meshFilter = currentTraversal.water.GetComponent<MeshFilter>();
		var mesh = meshFilter.mesh;
		var uvs = mesh.uv;
		for (var i = 0; i < uvs.Length; i++)
		{
			uvs[i] = new Vector2(uvs[i].x, 1.5f - uvs[i].y);
		}

		mesh.uv = uvs;
	}

	private void UpdateWater(float value)
	{
		// The horizontal offset scales with the same value and traversalTime, so both axes reach 0
		// together.
		currentTraversal.water.GetComponent<Renderer>().material.mainTextureOffset = new Vector2(value * traversalTime * .7f, value);
	}
}
