/*
 * Scene-placed spawn marker that carries an actor's behaviour, prefab and initial state
 * properties. At runtime, Start waits for a profile and a loaded story state, stops if the current
 * story or act is outside its masks, and then asks the actor manager to spawn the actor.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Lornevel;
using Lornevel.Networking;
using Lornevel.Story;

[ExecuteInEditMode()]
public class StateId : ActorSpawnPoint {
	[SerializeField]
	private string behaviour;
	[SerializeField]
	private string stateId;
	[SerializeField]
	private string actorName;
	[SerializeField]
	private string prefab;
	/// <summary>
	/// These are bit masks tested with AND against the current story and act flags. The default 127
	/// passes any flag in the low seven bits and 63 passes any flag in the low six, while a flag of
	/// 128 would give 0 and stop the spawn.
	/// </summary>
	[SerializeField]
	private int stories = 127;
	[SerializeField]
	private int acts = 63;
	[SerializeField]
	private StateProperty[] stateData = new StateProperty[0];

    /// <summary>
    /// One serialized key with its value. The type field selects which of the three value fields is
    /// meant.
    /// </summary>
    [System.Serializable]
    public class StateProperty {
        public enum PropertyType {
            StringProperty,
            NumberProperty,
            BoolProperty
        }
        public PropertyType type;
        public string key;
        public string stringValue;
        public float numberValue;
        public bool boolValue;
    }

    #region public accessors
    public string Behaviour {
		get { return behaviour; }
	}

	public string ActorName {
		get { return actorName; }
	}

	public string StateIdValue {
		get { return stateId; }
	}

	public int StoryMask {
		get { return stories; }
	}

	public int ActMask {
		get { return acts; }
	}

	public string Prefab {
		get { return prefab; }
	}

	public StateProperty[] StateData {
		get { return stateData; }
	}
	#endregion

    IEnumerator Start()
    {
        if (!Application.isPlaying)
            yield break;
        while (!ProfileMan.HasProfile)
            yield return null;
        if ((this.stories & (int) GameController.Instance.CurrentStoryFlag) == 0)
            yield break;
        while (!GameController.Story.IsStoryStateLoaded)
            yield return null;
        if ((this.acts & (int) GameController.Instance.CurrentActFlag) == 0)
            yield break;
        GameController.Story.ActorMan.RequestSceneActor(this);
    }

	public override void Place (GameObject actorInstance) {
		base.Place(actorInstance);

		// In play mode the marker destroys itself once it is placed. In edit mode it stays so it
		// can be edited.
		if(Application.isPlaying)
			Destroy(this.gameObject);
	}
}
