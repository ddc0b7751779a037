using UnityEngine;
using System.Collections;

/// <summary>
/// Draws a sagging rope through a chain of joints on a LineRenderer. Start sizes the line and draws
/// it once. Update redraws every frame when UpdateContinuously is set, and the UpdateRope coroutine
/// redraws for a given time.
/// </summary>
[RequireComponent(typeof(LineRenderer))]
public class RopeUpdater : MonoBehaviour {

    public Transform[] joints;
    LineRenderer lr;
    float timer=0;
    private int jointsLength;
    public float curvehang = 1;
    public int subdivision = 3;
    private int count;
    public bool UpdateContinuously;

	// Use this for initialization
	void Start () 
    {
        lr = gameObject.GetComponent<LineRenderer>();
        jointsLength = joints.Length;
        count = 3 * subdivision;
        // Each of the n − 1 spans adds count − 1 points, plus 2; with 3 joints and subdivision 3
        // (count 9) that is 2 × 8 + 2 = 18.
        lr.positionCount = (jointsLength - 1) * (count - 1) + 2;

        CalculateRope();
	}
	

    private void CalculateRope() 
    {

        for (int idx = 0; idx < jointsLength - 1; idx++)
        {
            Vector3 Distance = (joints[idx + 1].transform.position - joints[idx ].transform.position);
            int Linecount = count - 1;
            for ( int idy = 0; idy < count; idy++)
            {
                Vector3 position = joints[idx ].transform.position;
                position.y += (((Distance.y) / (count)) * idy);
                // Same sag as a single rope part, hang² × (t² − t), with t = idy / Linecount, so
                // each span dips between its two joints.
                position.y += (curvehang * curvehang) * (Mathf.Pow((((float)idy) / Linecount), 2) - (((float)idy) / Linecount));
                position.x += (((Distance.x) / (Linecount)) * idy);
                position.z += (((Distance.z) / (Linecount)) * idy);
                lr.SetPosition((idx * Linecount + idy), position);
            }
            // This end slot lies one past the span's points; the next span overwrites it, so only
            // the last joint's slot keeps an end position.
            lr.SetPosition((idx * Linecount + count), joints[idx + 1].transform.position);

        }


    }

    /// <summary>
    /// Redraws every frame until seconds have passed, then resets the shared timer for the next
    /// call.
    /// </summary>
    public IEnumerator UpdateRope(float seconds)
    {

        while (timer < seconds)
        {
            
            CalculateRope();
            timer += Time.deltaTime;
            yield return null;
        }
        timer = 0;
    }
    void Update()
    {
        if (UpdateContinuously == false)
        {
            return;
        }
        CalculateRope();
   }
}
