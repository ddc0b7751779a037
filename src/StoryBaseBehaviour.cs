using Lornevel.Story;
using UnityEngine;

/// <summary>
/// A scene object of the story that hands out rewards; quest monitors schedule an actor as the
/// reward at a given index of its reward sequence.
/// </summary>
public abstract class StoryBaseBehaviour : MonoBehaviour
{
	public abstract void ScheduleRewardAtIndex(ActorId reward, int index);
}
