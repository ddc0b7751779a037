/*
 * Returns any object that enters this trigger to the shared ball pool, broadcasting a lost life
 * unless the object is tagged Grenade.
 */
using UnityEngine;
using Lornevel;

public class Floor : MonoBehaviour {
    BallInstantiator ballInstantiator;
    PoolingManager ballsPool;

	void Start () {
        ballInstantiator = GameObject.Find("Ball Instantiator").GetComponent<BallInstantiator>();        // Link concrete instances to variables
        ballsPool = ballInstantiator.ballsPool;
	}
	
	void OnTriggerEnter(Collider col) {
        if (col.tag != "Grenade")
            Messenger.Broadcast(TeddieNinjaMessages.LifeLost);
        ballsPool.Destroy(col.gameObject.transform);
    }
        
}
