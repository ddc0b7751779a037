using System.Collections.Generic;
using Lornevel.UI;
using UnityEngine;

namespace Lornevel.UI
{
	/// <summary>
	/// This game object holds a list of sprites that can be looked up by name.
	/// </summary>
	public class UGUIAtlas : MonoBehaviour
	{
		/// <summary>
		/// The sprites of this atlas.
		/// </summary>
		public Sprite[] sprites;
		
		/// <summary>
		/// Holds the atlas in an easy to access structure.
		/// </summary>
		private Dictionary<string, Sprite> namedSprites;
		
		/// <summary>
		/// Holds the atlas in an easy to access structure.
		/// </summary>
		private Dictionary<string, Sprite> NamedSprites
		{
			get
			{
				if (namedSprites != null)
				{
					return namedSprites;
				}
				
				// Built once on first use; later changes to sprites are not picked up.
				namedSprites = new Dictionary<string, Sprite>(sprites.Length);
				foreach (Sprite sprite in sprites)
				{
					// Add throws when two sprites have the same name.
					namedSprites.Add(sprite.name, sprite);
				}
				
				return namedSprites;
			}
		}
		
		/// <summary>
		///  Get a sprite by its name. Might be null if sprite doesn't exist.
		/// </summary>
		/// <param name="spriteName">Name.</param>
		public Sprite GetSprite(string spriteName)
		{
			// An unknown name returns null and does not throw.
			return NamedSprites.ContainsKey(spriteName) ? NamedSprites[spriteName] : null;
		}
		
		/// <summary>
		/// Prints a list of all sprite names.
		/// </summary>
		public void DebugListSprites()
		{
			Debug.Log(string.Format("UGUIAtlas:\n{0}", sprites.ItemsToString(s => " - " + s.name, "\n")));
		}
	}
}
