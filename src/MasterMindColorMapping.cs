/*
 * Inspector-editable pairing of a color with a prefab and a preview object.
 */
using UnityEngine;

[System.Serializable]
public class MasterMindColorMapping
{
	public MasterMindColor color;
	public GameObject prefab;
	public GameObject preview;
}
