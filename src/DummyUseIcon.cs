/*
 * On start, adds a BackpackItemTarget at the ActorInfo's use-icon anchor with the argument 120. It
 * logs and stops instead if ActorInfo is missing or a target is already present.
 */
using UnityEngine;

public class DummyUseIcon : MonoBehaviour {

	void Start () {
		ActorInfo actorInfo = GetComponent<ActorInfo>();
		if(actorInfo == null){
			Debug.Log("No ActorInfo on object");
			return;	
		}
		BackpackItemTarget target = GetComponent<BackpackItemTarget>();
		if(target != null){
			Debug.Log("Allready got a BackpackItemTarget");
			return;	
		}
		target = gameObject.AddComponent<BackpackItemTarget>();
		target.Init(actorInfo.UseIconAnchor, 120);
	}
}
