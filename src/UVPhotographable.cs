/*
 * Makes an object photographable with the ultraviolet camera item. Once actors are started, it
 * attaches a BackpackItemTarget that accepts that camera, either at once or only after the
 * associated quest is assigned. OnItemPicked handles a pick by flashing the player camera,
 * creating a new actor from resultingPhoto, applying the stored state properties and adding it to
 * the backpack through the pick's save request.
 */
using System.Collections;
using Lornevel.Story;
using UnityEngine;
using Lornevel;

public class UVPhotographable : MonoBehaviour, IClonableBehaviour {
	public ActorId resultingPhoto;
	private BackpackItemTarget target;
	/// <summary>
	/// None means no quest gating, so the target is created as soon as actors are started.
	/// </summary>
	public QuestId associatedQuest = QuestId.None;
    [SerializeField]
    private StateId.StateProperty[] stateData = new StateId.StateProperty[0];
    public StateId.StateProperty[] StateData
    {
        get
        {
            return stateData;
        }
    }

	// Use this for initialization
	public IEnumerator Start ()
	{
	    // Waits frame by frame so quest checks and actor lookups run only after ActorMan reports
	    // that actors are started.
	    while (!GameController.Story.ActorMan.AreActorsStarted)
        {
            yield return null;
        }

		if (associatedQuest == QuestId.None || GameController.Story.QuestMan.IsAssigned(associatedQuest))
		{
			CreateTarget();
		}
		else
		{
			Messenger.AddListener<Lornevel.Story.QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
		}
	}
	
	public void OnDestroy()
	{
		// Removes the added target component and the quest listener together.
		Destroy(target);
		Messenger.RemoveListener<Lornevel.Story.QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
	}
	
	//inject if our quest is assigned
	private void OnQuestAssigned(Lornevel.Story.QuestMessageArgs args)
	{
		// The quest id is an int, so the enum is cast for the comparison.
		if (args.quest.Id == (int)associatedQuest)
		{
			CreateTarget();
			// Unsubscribes after the first match so only one target is created.
			Messenger.RemoveListener<Lornevel.Story.QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
		}
	}
	
	private void CreateTarget()
	{
		var targetTransform = transform;
		var info = GetComponent<ActorInfo>();
		if(info != null)
		{
			// When ActorInfo exists, its icon anchor positions the target instead of this
			// transform.
			targetTransform = info.UseIconAnchor;
		}
		target = gameObject.AddComponent<BackpackItemTarget>();
		target.Init(targetTransform, ActorId.UltravioletCamera);
	}

	private void OnItemPicked(ItemPickedParams ipp)
	{
		Flash();
		var actorMan = GameController.Story.ActorMan;
		Actor act = actorMan.FindActorByObjectId(resultingPhoto);
		var instance = actorMan.CreateNewActor(act);
        // State properties are applied to the new instance before it enters the backpack.
        Lornevel.Story.ActorManager.ApplyStateProperties(instance, stateData);
		instance.AddToBackPack(ipp.ssr, AddToBackpackAcquireOption.Never);
	}

	private void Flash()
	{
		var effect = AddFlashEffect(GameController.Instance.PlayerCamera.gameObject);
		if (effect == null)
		{
			Debug.LogError("Failed to add photo flash effect.");
			return;
		}
		effect.Flash();
	}
    
    /// <summary>
    /// Reuses the camera's PhotoFlashEffect when present. The settings are reapplied on every call:
    /// white, 0.2 seconds, easeInQuad, with the shader found by name.
    /// </summary>
    private static PhotoFlashEffect AddFlashEffect(GameObject go)
    {
        var result = go.GetComponent<PhotoFlashEffect>();
        if (result == null)
        {
            result = go.AddComponent<PhotoFlashEffect>();
        }
	    result.flashColor = Color.white;
		result.flashTime = 0.2f;
		result.flashEase = iTween.EaseType.easeInQuad;
        result.photoFlashShader = Shader.Find("Hidden/PhotoFlash");
		return result;
    }

	public void SetResultingPhoto(ActorId id)
	{
		resultingPhoto = id;
	}
	
	public void SetAssociatedQuest(QuestId id)
	{
		associatedQuest = id;
	}
	
    public void SetStateData(StateId.StateProperty[] newData)
    {
        stateData = newData;
    }

    /// <summary>
    /// Only resultingPhoto is copied, so the copy keeps the default quest and empty state data.
    /// </summary>
    public MonoBehaviour CopyTo(GameObject obj)
    {
        UVPhotographable newUv = obj.AddComponent<UVPhotographable>();
        newUv.resultingPhoto = resultingPhoto;
        return newUv;
    }
}
