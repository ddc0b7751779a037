using UnityEngine;
using Lornevel.Story;

/// <summary>
/// StoryBehaviourLoader is used to hold the code for a StoryBehaviour until one is created.
/// </summary>
public abstract class StoryBehaviourLoader : ScriptableObject
{
    #region IStoryBehaviourLoader implementation

	/// <summary>
	/// Holds the code for a character's story state until a StoryBehaviour is created; the Actor
	/// comes through SetActor.
	/// </summary>
	protected static QuestManager QuestMan { get { return GameController.Story.QuestMan; } }

    public abstract bool IsReadyForNextBehaviour { get; }

	virtual protected string NextStoryStateLoader {
		get { return string.Empty; }
	}
    #endregion

    Actor _actor;
    protected Actor Actor { get { return _actor; } }
    public void SetActor(Actor a) { _actor = a; }

	protected virtual bool ActiveInStory { get { return true; }}

    /// <summary>
    /// Call this function when a StoryBehaviour can be created. This should be implemented in GameController or StoryController.
    /// </summary>
    public abstract void SetActiveStoryState();

    /// <summary>
    /// Call this function if the current behaviour is no longer useful and the next loader can be set.
    /// </summary>
    virtual public void SetNextStoryState()
    {
		// The next loader name must be non-empty; an empty name only logs and leaves the actor's
		// loader unchanged.
		if(!string.IsNullOrEmpty(NextStoryStateLoader)) 
		{
			_actor.State.Loader = NextStoryStateLoader;
			// Changing the loader is saved at once so the story progress persists.
			StateSaveRequest.SaveState(_actor.State);
		} 
		else 
		{
			Debug.LogErrorFormat("Loader '{0}' is trying to set an empty string as the next loader. \nOverride NextStoryStateLoader, or let IsReadyForNextBehaviour return false.", GetType());
		}
    }

    protected T ApplyBehaviourParameters<T>() where T : BehaviourParameters, new()
    {
        return Actor.State.ApplyBehaviourParameters<T>();
    }
}
