/*
 * Pulses the emission colour of every material on this object and its children between from and to
 * along a sine wave driven by TT_Time.ScaledTime.
 */
using UnityEngine;
using System.Collections.Generic;

public class TT_Highlight : MonoBehaviour 
{
	public Color from;
	public Color to;
	public AnimationCurve curve;
	public float speed = 1;
	
	readonly List<Material> _materials = new List<Material>();

	protected List<Material> Materials
	{
		get
		{
			// Materials are collected on first use and cached. Renderer.materials returns
			// per-renderer instances, so shared materials elsewhere stay unchanged. If none are
			// found, the search repeats each frame.
			if (_materials.Count == 0)
			{
				var renderers = transform.GetComponentsInChildren<Renderer>();
				foreach (var rend in renderers)
				{
					foreach (var mat in rend.materials)
					{
						if (!_materials.Contains(mat))
						{
							_materials.Add(mat);
						}
					}
				}

				var ownRenderer = GetComponent<Renderer>();
				if (ownRenderer != null)
				{
					foreach (var mat in ownRenderer.materials)
					{
						if (!_materials.Contains(mat))
						{
							_materials.Add(mat);
						}
					}
				}
			}

			return _materials;
		}
	}

	public void Update()
	{
		// t runs from 0 to 1; at time 0 it is 0.5, the midpoint colour, and one full cycle takes
		// 2π / speed seconds.
		var t = (Mathf.Sin(TT_Time.ScaledTime * speed) + 1) / 2;

		var color = Color.Lerp(from, to, t);
		foreach (var mat in Materials)
		{
			mat.SetColor("_Emission", color);
		}
	}
}
