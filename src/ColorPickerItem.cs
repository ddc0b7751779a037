/*
 * Makes a button, or its target object if one is set, grow by hoverScale while hovered and shrink
 * back to the scale it had at Start.
 */
using UnityEngine;

public class ColorPickerItem : MonoBehaviour 
{
	
	public string girlSkinId;
	public string boySkinId;

	public GameObject target;
	private Vector3 defaultScale;
	private Vector3 currentScaleTarget;
	public float hoverScale = 1.2f;
	public float hoverScaleTime = 0.2f;

	public ColorPickerItem()
	{}

	void Start () 
	{
		defaultScale = target == null ? transform.localScale : target.transform.localScale;
		currentScaleTarget = defaultScale;
	}
	
	void OnHover(bool isOver)
	{
		// With a start scale of 1 and hoverScale 1.2, hovering tweens to 1.2 over hoverScaleTime
		// and leaving tweens back to 1.
		Vector3 targetSize = isOver ? currentScaleTarget * hoverScale : currentScaleTarget;
		iTween.ScaleTo(target == null ? gameObject : target, targetSize, hoverScaleTime);
	}

}
