/*
 * Looks up pin-code sprites in the sibling UGUIAtlas by a name made of a prefix followed by an
 * index, and counts how many sprites of each kind the atlas holds.
 */
using System;
using Lornevel.UI;
using UnityEngine;
using Random = UnityEngine.Random;


[RequireComponent(typeof(UGUIAtlas))]
public class PinCodeAtlas : MonoBehaviour
{
	private static readonly string SymbolPrefix = "symbol_";
	private static readonly string ColorPrefix = "color_";

	private UGUIAtlas atlas;

	private UGUIAtlas Atlas
	{
		get
		{
			if (atlas == null)
			{
				atlas = GetComponent<UGUIAtlas>();
			}

			return atlas;
		}
	}

	public Sprite GetSymbol(int index)
	{
		return Atlas.GetSprite(string.Format("{0}{1}", SymbolPrefix, index));
	}

	public Sprite GetColor(int index)
	{
		return Atlas.GetSprite(string.Format("{0}{1}", ColorPrefix, index));
	}

	public int NbSymbols
	{
		get
		{
			return GetItemCount(SymbolPrefix);
		}
	}

	public int NbColors
	{
		get
		{
			return GetItemCount(ColorPrefix);
		}
	}

	/// <summary>
	/// Counts the sprites whose name contains the prefix anywhere, so an atlas holding symbol_0 to
	/// symbol_5 gives NbSymbols = 6.
	/// </summary>
	private int GetItemCount(string prefix)
	{
		int c = 0;
        int nb = Atlas.sprites.Length;
		for (int i = 0; i < nb; ++i)
		{
			if (Atlas.sprites[i].name.Contains(prefix))
			{
				c++;
			}
		}

		return c;
	}
}
