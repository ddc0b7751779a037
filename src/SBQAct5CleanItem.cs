/*
 * Shows or hides this object's renderers and colliders by whether a named dialog has finished.
 * Awake subscribes to the dialog-ended message. Start waits for the story state to load and
 * applies the saved result. Later messages for the same dialog switch the object on, and OnDestroy
 * unsubscribes.
 */
using System.Collections;
using Lornevel;
using Lornevel.Story;
using UnityEngine;

public class SBQAct5CleanItem : MonoBehaviour, IClonableBehaviour
{
	public string dialog;

	private IEnumerator Start()
	{
		while (!GameController.Story.IsStoryStateLoaded)
		{
			yield return null;
		}
		SetEnabled(GameController.Story.DialogMan.IsDialogFinished(dialog));
	}

	private void Awake()
	{
		Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
	}

	private void OnDestroy()
	{
		Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
	}

	private void OnDialogFinished(DialogMessageArgs args)
	{
		if (!(dialog != args.dialog))
		{
			SetEnabled(true);
		}
	}

	private void SetEnabled(bool e)
	{
		if (base.gameObject == null)
		{
			return;
		}
		// Passing true includes inactive children, so parts under disabled child objects are
		// switched too.
		Renderer[] renderers = base.gameObject.GetComponentsInChildren<Renderer>(true);
		if (renderers.Length != 0)
		{
			foreach (Renderer renderer in renderers)
			{
				renderer.enabled = e;
			}
		}
		Collider[] colliders = base.gameObject.GetComponentsInChildren<Collider>(true);
		if (colliders.Length != 0)
		{
			foreach (Collider collider in colliders)
			{
				collider.enabled = e;
			}
		}
	}

	public MonoBehaviour CopyTo(GameObject obj)
	{
		// The copied dialog is assigned right after AddComponent, so it is in place before the new
		// component's Start reads it.
		SBQAct5CleanItem copy = obj.AddComponent<SBQAct5CleanItem>();
		copy.dialog = dialog;
		return copy;
	}
}
