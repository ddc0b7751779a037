using UnityEngine;

/// <summary>
/// Every copy inherits this script, so copies duplicate too. nrOfObjects is shared by all instances
/// and caps the total at 50.
/// </summary>
public class ObjectDuplicator : MonoBehaviour
{
	public float Interval = 1.0f; // time interval between spawning furballs
	public bool lineair = true; //if set to true, it only spawns 1 furball
	private float timer; //internal timer, tracks elapsed time and tells the script when it should activate
    private static int nrOfObjects;
    private static readonly int limit = 50;
    public bool IsDuplicating { get; set; }

    void Start()
    {
        IsDuplicating = false;
    }
	
	void Update()
	{
        if (nrOfObjects >= limit)
            return;

		if (IsDuplicating)
		{
			// ticks incrementally from 0
			timer += Time.deltaTime;
			if (timer >= Interval)
			{
				Instantiate(this, transform.position, transform.rotation);
			    nrOfObjects++;
				timer = 0;
				
				if(lineair)
				{
                    // With lineair set, this copy stops after its first spawn, but the new clone
                    // keeps duplicating.
                    GetComponent<ObjectDuplicator>().enabled = false;
				}
			}
		}
        // Backspace switches duplication on and off. The toggle is unreachable once the limit is
        // hit, because of the early return.
        if (Input.GetKeyDown(KeyCode.Backspace))
        {
            IsDuplicating = !IsDuplicating;
        }
    }
}
