/*
 * Lays out the profile's achievements as plaques along four iTween paths, rebuilding the whole set
 * at startup and again on every new-achievement message. Awake hides the plaque template and
 * starts the setup coroutine. The coroutine waits for a profile with achievement info, destroys
 * the plaques built before, and clones the template once per achievement. Completed achievements
 * are drawn fully opaque and the rest at 0.45 alpha.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Lornevel;
using Lornevel.UI;
using Lornevel.Story;
using Lornevel.Networking;
using UnityEngine.UI;

public class AchievementCloset : MonoBehaviour {	
	
	private static readonly int NbAchievementPaths = 4;
	private static readonly int NbDisplayedAchievements = 36; // = 4 * 8 + 4, 8 achievements * 4 paths + 4 open achievements (1 per path);

	private UGUIAtlas iconAtlas;
	private UGUIAtlas backgroundAtlas;
	public GameObject plaque;
	public GameObject iconAtlasGo;
	public GameObject backgroundAtlasGo;

	private Profile profile;
	private readonly string[] pathNames = new string[NbAchievementPaths];


	void Awake ()
	{
		iconAtlas = iconAtlasGo.GetComponent<UGUIAtlas>();
		backgroundAtlas = backgroundAtlasGo.GetComponent<UGUIAtlas>();
		plaque.SetActive(false);
		StartCoroutine(SetupAchievements());

		for (int i = 0; i < NbAchievementPaths; ++i) {
			pathNames[i] = string.Format("achievementPath{0}", i + 1);
		}
	}

	void OnEnable ()
	{	
		Messenger.AddListener<string> (Messages.NewAchievement, OnNewAchievement);
	}

	void OnDisable ()
	{
		Messenger.RemoveListener<string> (Messages.NewAchievement, OnNewAchievement);
	}

	void OnNewAchievement (string achievementId)
	{
		StartCoroutine(SetupAchievements());
	}

	private IEnumerator SetupAchievements ()
	{
		// Waits both for a profile to exist and for that profile to hold achievement info.
		while (!ProfileMan.HasProfile || !MonoSingleton<ProfileMan>.Instance.Profile.HasAchievementInfo) {
			yield return null;
		}
		profile = MonoSingleton<ProfileMan>.Instance.Profile;
		// The achievement update is requested only when no object named "Preloader" is in the
		// scene.
		if (!GameObject.Find("Preloader"))
			profile.UpdateAchievements ();
		
		// On startup we might have gotten an achievement before we actually
		// loaded the achievements from the profile, so add one more wait here
		yield return null;
		while (!profile.HasAchievementInfo) {
			yield return null;
		}
		// Children are copied into a list first, so destroying plaques does not disturb the
		// indices being walked.
		var children = new List<Transform> ();
		for (int i = 0; i < transform.childCount; i++) {
			children.Add (transform.GetChild (i));
		}

		foreach (var child in children) {
			if (child.name == "plaque") {
				Destroy (child.gameObject);
			}
		}

		// Destroy only takes effect at the end of the frame, so the old plaques are detached now
		// to keep them apart from the new ones; any other children are unparented as well.
		transform.DetachChildren ();

		int nbAchievements = NbDisplayedAchievements;
		// 36 / 4 gives 9 plaques per path, and the offset is 0.5 / 9, about 0.056, half of one
		// slot.
		int nbIconsPerPath = nbAchievements / NbAchievementPaths;
		float offset = 0.5f / nbIconsPerPath;

		for (int i = 0; i < NbAchievementPaths; i++) {
			
			for (int j = 0; j < nbIconsPerPath; j++) {

				// Achievements are indexed path by path; for example path i = 1, slot j = 3 reads
				// achievement 1 * 9 + 3 = 12.
				Achievement achievement = profile.GetAchievement (i * nbIconsPerPath + j);
				GameObject plaqueGo = (GameObject)Instantiate (plaque, Vector3.zero, Quaternion.Euler (0f, 180f, 0f));
				if (plaqueGo == null)
					continue;
				plaqueGo.transform.SetParent (transform);
				plaqueGo.name = "plaque";

				var background = plaqueGo.transform.Find ("Background").GetComponent<UnityEngine.UI.Image> ();
				var icon = plaqueGo.transform.Find ("Icon").GetComponent<UnityEngine.UI.Image> ();
				background.GetComponent<CanvasRenderer> ().SetAlpha (achievement.Completed ? 1f : 0.45f);
				icon.GetComponent<CanvasRenderer> ().SetAlpha (achievement.Completed ? 1f : 0.45f);
				
				if (backgroundAtlas != null) { 
					// The background sprite is looked up by the name of the
					// AchievementButtonColors value for this path index.
					background.sprite = backgroundAtlas.GetSprite ((AchievementButtonColors)i + "");
				}
				
				if (iconAtlas != null) {
					icon.sprite = iconAtlas.GetSprite ((achievement.Icon));
				}

				// This centers each plaque in one of nine equal slots: j = 0 sits at about 0.056
				// along the path and j = 8 at about 0.944.
				float percentageOnPath = offset + (float)j / (float)nbIconsPerPath;			
				iTween.PutOnPath (plaqueGo, iTweenPath.GetPath (pathNames[i % NbAchievementPaths]), percentageOnPath);
				// Translate works in local space by default, so the plaque is lifted 0.2 units
				// along its own up axis.
				plaqueGo.transform.Translate(0, 0.2f, 0);

				//Only activate object after iTween moves it, as otherwise small flickering is visible.
				plaqueGo.SetActive (true);
		}
	}
}
}
