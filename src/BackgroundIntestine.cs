/*
 * Moves every direct child of rootIntestine back and forth toward the root's current position, so
 * the shape looks like it breathes. Awake records each child's starting world position once, and
 * Update blends each child from that fixed point.
 */
using UnityEngine;

public class BackgroundIntestine : MonoBehaviour
{
	private struct TransformWithOriginalPositon
	{
		public Transform Transform;
		public Vector3 OriginalPosition;
	}
	public Transform rootIntestine;
	private TransformWithOriginalPositon[] _transforms;
	public float speed = 1f;
	public float amountInwards = 0.25f;

	private void Awake()
	{
		var childCount = rootIntestine.childCount;
		_transforms = new TransformWithOriginalPositon[childCount];

		for (int i = 0; i < childCount; i++)
		{
			var transform = rootIntestine.GetChild(i);

			_transforms[i] = new TransformWithOriginalPositon()
			{
				Transform = transform,
				OriginalPosition = transform.position,
			};
		}
	}

	void Update()
	{
		Vector3 center = rootIntestine.position;

		// The sine is remapped from -1..1 to 0..1, so alpha swings between 0 and amountInwards;
		// with 0.25 at the peak, each child sits a quarter of the way to the center.
		float alpha = Mathf.Lerp(0, amountInwards, Mathf.Sin(Time.time * speed) * 0.5f + 0.5f);
		for (int i = 0; i < _transforms.Length; i++)
		{
			_transforms[i].Transform.position = Vector3.Lerp(_transforms[i].OriginalPosition, center, alpha);
		}
	}
}
