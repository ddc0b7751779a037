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
		// Runs only after the story state has loaded, so the dialog lookup sees saved progress;
		// until the dialog is finished the item stays hidden.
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
		// Reacts only to the dialog named in the field; any other finished dialog leaves the item
		// as it is.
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
		// Passing true also collects renderers and colliders on inactive children, so they come
		// back when those children are activated.
		Renderer[] componentsInChildren = base.gameObject.GetComponentsInChildren<Renderer>(true);
		if (componentsInChildren.Length != 0)
		{
			Renderer[] array = componentsInChildren;
			foreach (Renderer renderer in array)
			{
				renderer.enabled = e;
			}
		}
		Collider[] componentsInChildren2 = base.gameObject.GetComponentsInChildren<Collider>(true);
		if (componentsInChildren2.Length != 0)
		{
			Collider[] array2 = componentsInChildren2;
			foreach (Collider collider in array2)
			{
				collider.enabled = e;
			}
		}
	}

	public MonoBehaviour CopyTo(GameObject obj)
	{
		SBQAct5CleanItem sBQAct5CleanItem = obj.AddComponent<SBQAct5CleanItem>();
		sBQAct5CleanItem.dialog = dialog;
		return sBQAct5CleanItem;
	}
}
