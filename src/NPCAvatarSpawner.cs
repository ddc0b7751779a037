/*
 * Spawns an NPC avatar asynchronously and reports itself as a scene loadable until the avatar is
 * placed and animated. The position and animation requested are kept until the callback uses them.
 */
using Lornevel;
using UnityEngine;

public class NPCAvatarSpawner : MonoBehaviour, ISceneLoadable
{
	public RuntimeAnimatorController npcAnimations;

	private bool isLoaded;
	bool ISceneLoadable.IsLoadableLoaded => isLoaded;
	bool ISceneLoadable.UnregisterWhenFinished => true;
	private GameObject npc;
	private Transform position;
    private string animationToPlay;

	/// <summary>
	/// Fields must be stored before the request because OnNpcReceived reads them.
	/// </summary>
	public void CreateNPCAvatar(Transform pos, string anim)
	{
        position = pos;
        animationToPlay = anim;
        // Registering first means the scene waits on IsLoadableLoaded, which stays false until the
        // avatar arrives.
        MonoSingleton<GameController>.Instance.RegisterLoadable(this);
		MonoSingleton<GameController>.Instance.PlayerCreator.CreateNPCAvatar(false, OnNpcReceived);
	}

	private void OnNpcReceived(GameObject npcReceived)
	{
		npc = npcReceived;
        SetNpcPosition(position);
        PlayAnimation(animationToPlay);
        isLoaded = true;
	}

	public void SetNpcPosition(Transform p)
	{
        // SetParent with worldPositionStays false keeps the avatar's local offsets relative to the
        // new parent.
        npc.transform.SetParent(p, false);
    }

	public void PlayAnimation(string animationName)
	{
		var animator = npc.GetComponent<Animator>();

        animator.runtimeAnimatorController = npcAnimations;
        
        // A null name just assigns the controller without firing a trigger.
        if (animationName != null)
            animator.SetTrigger(animationName);
	}
}
