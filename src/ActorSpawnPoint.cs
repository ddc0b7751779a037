/*
 * Marks a place where an actor is put into the scene: Place copies every component on the spawn
 * point that implements IClonableBehaviour onto the actor instance and enables the copy, warning
 * about other components. It can also reparent the actor next to the spawn point and multiplies
 * the actor's scale by the spawn point's scale.
 */
using UnityEngine;

[ExecuteInEditMode]
public class ActorSpawnPoint : MonoBehaviour
{
    public bool parentInHierachy;

	public string Scene { get { return Lornevel.MonoSingleton<GameController>.Instance.CurrentScene; } }
    public string SpawnPoint { get { return gameObject.name; } }

	public virtual void Place(GameObject actorInstance)
	{
        foreach (var behaviour in gameObject.GetComponents<MonoBehaviour>())
        {
            var clonable = behaviour as IClonableBehaviour;
            if (clonable == null)
            {
                // ActorSpawnPoint and StoryBehaviour components are expected on spawn points and
                // are skipped without a warning.
                if (!(behaviour is ActorSpawnPoint) && !(behaviour is StoryBehaviour))
                    Debug.LogWarningFormat(this, "Ignoring component {0} on spawnPoint {1}, it does not implement IClonableBehaviour...", new object[]{behaviour.GetType().ToString(), name});
                continue;
            }
            
            var b = clonable.CopyTo(actorInstance);
            b.enabled = true;
        }

        if (parentInHierachy)
        {
            // The actor becomes a sibling of the spawn point, not its child.
            actorInstance.transform.SetParent(transform.parent);
        }

        // Component-wise product: an actor scale of (1, 2, 1) at a point scaled (2, 2, 2) becomes
        // (2, 4, 2).
        actorInstance.transform.localScale = Vector3.Scale(actorInstance.transform.localScale, transform.localScale);
	}
}
