/*
 * Carries one popup's text, sound clips and icon name to the HUD popup queue.
 */
using UnityEngine;

namespace Lornevel.UI
{
	public class UGUIPopupMessage
	{
		public string text;
		public AudioClip audio;
		public AudioClip textAudio;
		public string icon;
	}
}
