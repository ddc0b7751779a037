/*
 * Runs a look-around scene. The camera sways toward an eased mouse position, fairy houses show as
 * occupied according to quest progress, and an exit button loads a return scene. Start registers
 * as a loadable, records the camera's default pose, sets an exitable HUD and waits for the player
 * and actors. It then suspends the player, updates the houses and reports itself loaded. Quest
 * messages subscribed in Awake refresh the houses when the elf sisters quest changes, and
 * OnDestroy unsubscribes and restores the normal HUD.
 */
using UnityEngine;
using Lornevel;
using Lornevel.Story;
using Lornevel.UI;
using System.Collections;

public class ElfHeight : MonoBehaviour, ISceneLoadable
{
	public Camera cam;
	public string returningSceneName;
	public string returningSpawnName;

	// How much influence the mouse position has on the camera position. (Higher = more influence)
	public float easeValue = 0.2f;

	// (Higher = more influence)
	public float camRotateModifier = 12f;
	public ElfHeightHouse[] houses;

	/// <summary>
	/// Update treats Vector3.zero as "not recorded yet", so the sway stays off until Start has
	/// stored the pose.
	/// </summary>
	private Vector3 defaultCamPos = Vector3.zero;
	private Quaternion defaultCamRot;
	/// <summary>
	/// Smoothed mouse position in screen pixels, trailing the real cursor.
	/// </summary>
	private Vector3 easedMouse = Vector3.zero;
	private bool loaded;
	private bool exited;

	// rotatePointDistance is how far away the camera will look from in "Look Around" mode
	private float rotatePointDistance;

	bool ISceneLoadable.IsLoadableLoaded
	{
		get
		{
			return loaded;
		}
	}

	bool ISceneLoadable.UnregisterWhenFinished
	{
		get
		{
			return true;
		}
	}

	private IEnumerator Start()
	{

		GameController.Instance.RegisterLoadable(this);
		defaultCamPos = cam.transform.position;
		defaultCamRot = cam.transform.rotation;
		// The pivot sits at half the camera's distance from the world origin, for example camera
		// at (0, 6, 8) has magnitude 10, giving 5.
		rotatePointDistance = cam.transform.position.magnitude / 2;
		UIController.Instance.SetHudMode(HudMode.Exitable, new System.Action(ExitHandler));

		while(!GameController.Instance.HasPlayer || !GameController.Story.ActorMan.AreActorsStarted)
		{
			yield return null;
		}

		GameController.Instance.PlayerController.Suspend(0, false, null);
		UpdateFairyHouses();
		loaded = true;
	}

	private void Awake()
	{
		Messenger.AddListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestUpdated);
		Messenger.AddListener<QuestMessageArgs>(Messages.QuestUpdated, OnQuestUpdated);
		Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestUpdated);
	}

	private void OnDestroy()
	{
		Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestUpdated);
		Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestUpdated, OnQuestUpdated);
		Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestUpdated);
		UIController.Instance.SetHudMode(HudMode.Normal);
	}

	private void OnQuestUpdated(QuestMessageArgs args)
	{
		if(args.quest.Id == (int)QuestId.BA2_FindBackElfSisters)
		{
			UpdateFairyHouses();
		}
	}

	private void UpdateFairyHouses()
	{
		Quest findBackElfSistersQuest = GameController.Story.QuestMan.GetQuest(QuestId.BA2_FindBackElfSisters);

		// While the quest is unassigned the houses keep their current look.
		if(findBackElfSistersQuest.Assigned)
		{
			foreach(var house in houses)
			{
				house.SetOccupied(findBackElfSistersQuest.HasCompletedCondition(house.questCondition));
			}
		}
	}

	private void ExitHandler()
	{
		// The flag stops a repeated exit press from loading the return scene twice.
		if(!exited)
		{
			exited = true;
			GameController.Instance.LoadScene(returningSceneName, returningSpawnName);
		}
	}

	void Update()
	{
		if(defaultCamPos != Vector3.zero && !UIController.Instance.IsPanelActive("DisplayItemPanel"))
		{
			if(new Rect(0, 0, Screen.width, Screen.height).Contains(Input.mousePosition))
			{
				Vector3 towardMouse = Input.mousePosition - easedMouse;

				// Each frame closes easeValue of the remaining gap, for example 100 px away with
				// 0.2 moves 20 px. The catch-up speed therefore depends on frame rate.
				easedMouse += towardMouse.normalized * (towardMouse.magnitude * easeValue);

				// The camera is reset to its default pose before rotating so the rotations don't
				// pile up from frame to frame.
				cam.transform.position = defaultCamPos;
				cam.transform.rotation = defaultCamRot;

				// Maps the viewport position to the range -1 to 1, with 0 at the screen center.
				float hAngle = (cam.ScreenToViewportPoint(easedMouse).x - 0.5f) * 2;
				float vAngle = (cam.ScreenToViewportPoint(easedMouse).y - 0.5f) * 2;

				// The camera moves to a point ahead, rotates and moves back, so it orbits that
				// point. A mouse at the right edge (hAngle 1) yaws 12 degrees with the default
				// modifier.
				cam.transform.position += cam.transform.forward * rotatePointDistance;
				cam.transform.Rotate(-(vAngle * camRotateModifier), hAngle * camRotateModifier, 0);
				cam.transform.position -= cam.transform.forward * rotatePointDistance;
			}
		}
	}
}
