/*
 * Drives a pin-code display: each setter writes one part of a code (a symbol or colour sprite from
 * the atlas, or number or letter text) and activates that indicator's parent object so the part
 * becomes visible. SetOkButton swaps the OK button's material texture among three states, and
 * SetPlayerPortrait loads the current profile picture into the portrait image.
 */
using Lornevel.Networking;
using UnityEngine;
using UnityEngine.UI;

public class PinCodeGeneratorBehaviour : MonoBehaviour
{
	public PinCodeAtlas pincodeAtlas;

	public Image symbolIndicator;
	public Image colorIndicator;
	public Text letterIndicator;
	public Text numberIndicator;

	public Image playerPortrait;
	public Texture2D defaultFemaleProfileTexture;
	public Texture2D defaultMaleProfileTexture;

	public Texture2D OkButtonGray;
	public Texture2D OkButtonRed;
	public Texture2D OkButtonGreen;

	public Renderer OkButton;
	public enum OkButtonColor { Gray, Red, Green };

	public void SetPlayerPortrait()
	{
		var profile = GameController.Instance.ProfilePicture;
		profile.LoadIntoImage(playerPortrait);
	}

	public void SetSymbol(int index)
	{
		symbolIndicator.sprite = pincodeAtlas.GetSymbol(index);
		symbolIndicator.transform.parent.gameObject.SetActive(true);
	}

	public void SetNumber(int number)
	{
		numberIndicator.text = number.ToString();
		numberIndicator.transform.parent.gameObject.SetActive(true);
	}

	public void SetColor(int index)
	{
		colorIndicator.sprite = pincodeAtlas.GetColor(index);
		colorIndicator.transform.parent.gameObject.SetActive(true);
	}

	public void SetLetter(string letter)
	{
		letterIndicator.text = letter;
		letterIndicator.transform.parent.gameObject.SetActive(true);
	}

	public void SetOkButton(OkButtonColor color)
	{
		// Gray and Red pick their own textures; any other value, including Green, falls through to
		// OkButtonGreen.
		OkButton.material.mainTexture = color == OkButtonColor.Gray ? OkButtonGray : (color == OkButtonColor.Red ? OkButtonRed : OkButtonGreen);
	}
}
