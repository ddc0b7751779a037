using System.Collections;
using UnityEngine;
using Lornevel;

/// <summary>
/// Cutting collider: scores or blasts whatever it touches while active, then returns the object to
/// the ball pool.
/// </summary>
public class Destroyer : MonoBehaviour
{
    [System.NonSerialized]
    public bool isActive;           // Destroyer is active when the mouse left button is pressed or screen is touched

    BallInstantiator ballInstantiator;
    PoolingManager ballsPool;      // Gets destroyed balls from ballsPool to return them

    LeadDestroyer leadDestroyer;    // Lead Destroyer

	void Start () {

        // Links the concrete instances to variables
		ballInstantiator = GameObject.Find ("Ball Instantiator").GetComponent<BallInstantiator> ();
        leadDestroyer = GameObject.Find("Lead Destroyer").GetComponent<LeadDestroyer>();
        ballsPool = ballInstantiator.ballsPool;
	}

    /*
     * IEnumerator is used to update the last id to avoid destroying on the lead destroyers just after the team.
     */
    IEnumerator OnTriggerEnter(Collider col)
    {
        // Checks weather the collider's id is not the id of the lead destroyer that comes just before the team to avoid destroying the ball that was destroyed by that lead destroyer
        if (isActive && col.name != leadDestroyer.LastId) {
			// Adds score according to the type of the item destroyed
            if( !TeddieNinjaGameManager.Instance.IsGameOver && !TeddieNinjaGameManager.Instance.IsInMenu ) {
                // Points per type: Beachball 5, Football and Basketball 10, Rugbyball 15,
                // Tennisball 20. Grenades score nothing and cost a life.
                switch (col.GetComponent<Collider>().tag) {
                    case "Football":
                    case "Basketball":
                        TeddieNinjaGameManager.Instance.AddScore(10);
                        break;
                    case "Rugbyball":
                        TeddieNinjaGameManager.Instance.AddScore(15);
                        break;
                    case "Tennisball":
                        TeddieNinjaGameManager.Instance.AddScore(20);
                        break;
                    case "Beachball":
                        TeddieNinjaGameManager.Instance.AddScore(5);
                        break;
                }

                if (col.GetComponent<Collider>().tag == "Grenade") {
                    StartCoroutine(ballInstantiator.Blast("grenade", col.transform.position));
                    Messenger.Broadcast(TeddieNinjaMessages.LifeLost);
                } else {
                    StartCoroutine(ballInstantiator.Blast("ball", col.transform.position));
                }
				
				ballsPool.Destroy(col.gameObject.transform);
			}

			leadDestroyer.LastId = col.name;

            yield return new WaitForSeconds(0.5f);
            // Collider names must be integers; after half a second the name is bumped, e.g. "7" to
            // "8", so it no longer equals LastId and can be cut again.
            col.name = "" + (int.Parse(col.name) + 1);
		}
	}
}
