/*
 * Moves a trail of trigger spheres after an externally set Position, and its own trigger scores or
 * blasts the balls it touches and returns them to the pool. Start must run before Update,
 * ResetPosition, Activate or Deactivate, because they all use the sphere array it builds. Hits
 * only count while IsActive is true.
 */
using UnityEngine;
using System.Collections;
using Lornevel;

public class LeadDestroyer : MonoBehaviour
{
    public int destroyerSphereCount = 3;
	public float destroyerSpheresRadius = 0.5F;
	public float destroyerSpheresSpeed = 25F;
    public string LastId { get; set; }
    public Vector3 Position { get; set; }
    public bool IsActive { get; private set; }
	public bool showDestroyerSpheres = false;
    
	GameObject[] spheres;
	
	Transform destroyerTR;
	
	int _lastFingerId = -1;
    public int LastFingerId { get { return _lastFingerId; } set { _lastFingerId = value; } }

    BallInstantiator ballInstantiator;
    PoolingManager ballsPool;

    void Start()
    {
		ballInstantiator = GameObject.Find("Ball Instantiator").GetComponent<BallInstantiator>();
        ballsPool = ballInstantiator.ballsPool;
		// The array length is fixed here, while later loops are bounded by destroyerSphereCount,
		// so that count must not change after Start and must be at least one for Update.
		spheres = new GameObject[destroyerSphereCount];
		for (int i = 0; i < destroyerSphereCount; i++) {
			spheres[i] = GameObject.CreatePrimitive(PrimitiveType.Sphere);
			spheres[i].transform.parent = GameObject.Find("SpawnPool").transform;
			spheres[i].transform.position = transform.position;
			spheres[i].AddComponent<Destroyer>();
			spheres[i].GetComponent<Collider>().isTrigger = true;
			spheres[i].transform.localScale = new Vector3(destroyerSpheresRadius, destroyerSpheresRadius, destroyerSpheresRadius);
			if (!showDestroyerSpheres) {
				spheres[i].GetComponent<Renderer>().enabled = false;
			}
		}
		if (!showDestroyerSpheres) {
			GetComponent<Renderer>().enabled = false;
		}
		destroyerTR = gameObject.GetComponent<Transform>();
		destroyerTR.localScale = new Vector3(destroyerSpheresRadius, destroyerSpheresRadius, destroyerSpheresRadius);
		Position = destroyerTR.position;
    }
	
	IEnumerator OnTriggerEnter(Collider col)
    {
        // LastId stops the same collider from being counted twice in a row. Pooled objects are
        // named by their numeric instance ID, which the rename below parses.
        if (IsActive && col.name != LastId)
        {
            // IsInMenu is true whenever time is paused, so nothing is scored or blasted during a
            // pause.
            if (!TeddieNinjaGameManager.Instance.IsGameOver && !TeddieNinjaGameManager.Instance.IsInMenu)
            {
                switch (col.tag)
                {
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

                if (col.tag == "Grenade")
                {
                    StartCoroutine(ballInstantiator.Blast("grenade", col.transform.position));
                    Messenger.Broadcast(TeddieNinjaMessages.LifeLost);
                }
                else
                {
                    StartCoroutine(ballInstantiator.Blast("ball", col.transform.position));
				}
                ballsPool.Destroy(col.gameObject.transform);
            }
            LastId = col.name;
            // WaitForSeconds uses scaled time, so this wait stalls while paused. The rename
            // afterwards turns a name such as 12345 into 12346, so the name no longer equals
            // LastId and the object can be hit again.
            yield return new WaitForSeconds(0.5f);
            col.name = string.Empty + (int.Parse(col.name) + 1);
        }
    }	

	
    void Update()
    {

		destroyerTR.position = Position;
		// Each sphere closes a fraction of its gap per frame equal to speed times frame time, for
		// example 25 × 0.016 = 0.4, or 40%. Lerp clamps that fraction at 1, and sphere i chases
		// sphere i-1.
		spheres[0].transform.position = Vector3.Lerp(spheres[0].transform.position, destroyerTR.position, destroyerSpheresSpeed * Time.deltaTime);

        for (int i = 1; i < destroyerSphereCount; i++) {
			spheres[i].transform.position = Vector3.Lerp(spheres[i].transform.position, spheres[i-1].transform.position, destroyerSpheresSpeed * Time.deltaTime);
		}
    }
	
	/// <summary>
	/// Position is not changed here, so the next Update moves the destroyer back to Position unless
	/// the caller also sets it.
	/// </summary>
	public void ResetPosition(Vector3 newPosition) {
		destroyerTR.position = newPosition;
		for (int i = 0; i < destroyerSphereCount; i++) {
			spheres[i].transform.position = destroyerTR.position;
		}
	}
	
    public void Activate() {
        IsActive = true;
        for (int i = 0; i < destroyerSphereCount; i++) {
            spheres[i].GetComponent<Destroyer>().isActive = true;
        }
    }

    public void Deactivate() {
        IsActive = false;
        for (int i = 0; i < destroyerSphereCount; i++) {
            spheres[i].GetComponent<Destroyer>().isActive = false;
        }
    }

}
