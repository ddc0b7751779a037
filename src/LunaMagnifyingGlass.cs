/*
 * Makes this actor equippable once the story state loads. While it is equipped, the player camera
 * shows the RainbowGlassesEffect with this object's overlay texture, the HUD switches to equipped
 * mode, and the camera shows the "Special" layer while hiding "HideSpecial". Unequipping disables
 * the effect and reverses the HUD and layer changes.
 */
using UnityEngine;
using System.Collections;
using Lornevel;
using Lornevel.Story;
using Lornevel.UI;

public class LunaMagnifyingGlass : ActorEquiper {

	public Texture2D overlayTexture;
	
	IEnumerator Start ()
	{
		while (!GameController.Story.IsStoryStateLoaded)
		{
			yield return null;
		}
		
		gameObject.GetComponent<ActorInfo>().Actor.State.CanBeEquipped = true;
	}
	
	public override void Equipped()
	{
		RainbowGlassesEffect rgEffect = MonoSingleton<GameController>.Instance.PlayerCamera.GetComponent<RainbowGlassesEffect>();
		// The effect component is added to the camera on the first equip and reused afterward,
		// also by other equippers that look it up.
		if (rgEffect == null) rgEffect = MonoSingleton<GameController>.Instance.PlayerCamera.gameObject.AddComponent<RainbowGlassesEffect>();
		if (rgEffect != null) {
			rgEffect.enabled = true;
			rgEffect.SetOverlayTexture(overlayTexture); 
			MonoSingleton<UIController>.Instance.SetHudMode(HudMode.Equipped);
			MonoSingleton<GameController>.Instance.PlayerCamera.ShowLayer("Special");
			MonoSingleton<GameController>.Instance.PlayerCamera.HideLayer("HideSpecial");
		}
	}

	public override void Unequipped()
	{
		RainbowGlassesEffect rgEffect = MonoSingleton<GameController>.Instance.PlayerCamera.GetComponent<RainbowGlassesEffect>();
		// If the effect was never added, unequipping leaves the HUD and layers as they are.
		if (rgEffect != null) {
			rgEffect.enabled = false;
			MonoSingleton<UIController>.Instance.SetHudMode(HudMode.Normal);
			MonoSingleton<GameController>.Instance.PlayerCamera.HideLayer("Special");
			MonoSingleton<GameController>.Instance.PlayerCamera.ShowLayer("HideSpecial");
		}
	}
}
