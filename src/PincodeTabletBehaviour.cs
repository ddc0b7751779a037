/*
 * Shows the current profile's stored pin code on a tablet: symbol and colour sprites from the
 * atlas, plus number and letter text.
 */
using System.Collections;
using Lornevel.Networking;
using UnityEngine;
using UnityEngine.UI;

public class PinCodeTabletBehaviour : MonoBehaviour
{
	public PinCodeAtlas pincodeAtlas;
	public Image symbolImage;
	public Image colorImage;
	public Text numberText;
	public Text letterText;
	

	/// <summary>
	/// Start runs as a coroutine, waiting one frame at a time until a profile exists before reading
	/// it.
	/// </summary>
	private IEnumerator Start()
	{
		while (!ProfileMan.HasProfile) yield return null;
		Profile profile = ProfileMan.Instance.Profile;
		symbolImage.sprite = pincodeAtlas.GetSymbol(profile.PinCodeSymbolIndex);
		colorImage.sprite = pincodeAtlas.GetColor(profile.PinCodeColorIndex);
		numberText.text = profile.PinCodeNumber.ToString();
		letterText.text = profile.PinCodeLetter;
	}
}
