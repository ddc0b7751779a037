/*
 * If QA2_HelpSchubert is already completed at Start, fades ColorToGameobject to resultColor over
 * fadeTime seconds with iTween. It also zeroes _Detail2Intensity on the third material of its
 * SkinnedMeshRenderer.
 */
using System.Collections;
using Lornevel;
using UnityEngine;

public class SchubertColorController : MonoBehaviour
{
	public GameObject ColorToGameobject;

	public Color resultColor = Color.white;

	public float fadeTime = 3f;

	private void Start()
	{
		if (GameController.Story.QuestMan.IsCompleted(QuestId.QA2_HelpSchubert))
		{
			ChangeColorToPink();
		}
	}

	public void ChangeColorToPink()
	{
		Hashtable hashtable = iTween.Hash("color", resultColor, "time", fadeTime);
		iTween.ColorTo(ColorToGameobject, hashtable);
		ColorToGameobject.GetComponent<SkinnedMeshRenderer>().materials[2].SetFloat("_Detail2Intensity", 0f);
	}
}
