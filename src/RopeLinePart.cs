using UnityEngine;

/// <summary>
/// Draws a sagging rope between two objects with a LineRenderer. Initialise stores the endpoints
/// and draws once if both exist; UpdateRope can be called again to redraw after they move.
/// </summary>
[RequireComponent(typeof(LineRenderer))]
public class RopeLinePart : MonoBehaviour {

    public GameObject start;
    public GameObject end;
	// Use this for initialization
	public void Initialise (GameObject startPoint, GameObject endPoint, float hang, int segmentation, float width) 
	{

        start = startPoint;
        end = endPoint;
        if ((start != null) && (end != null))
		{
			
			UpdateRope(hang,segmentation, width);
		}
	
	}
    public void UpdateRope(float hang, int segmentation, float width)
    {
        // Point count is 3 × segmentation, so segmentation 2 gives 6 points, indices 0 to 5.
        int count = 3 * segmentation;
        LineRenderer lineRenderer = gameObject.GetComponent<LineRenderer>();
        lineRenderer.startWidth = width;
        lineRenderer.endWidth = width;
        lineRenderer.positionCount = count;
        Vector3 Distance = (end.transform.position - start.transform.position);
        float D = Vector3.Distance(start.transform.position, end.transform.position);
        // count now holds the last index, which is set to the end position after the loop.
        count--;

        for (int idx = 0; idx < count; idx++)
        {
            Vector3 position = start.transform.position;
            position.y += (((Distance.y) / (count + 1)) * idx );
            // The sag term hang² × (t² − t), with t = idx / count, is 0 at both ends and lowest at
            // t = 0.5, where it equals −hang²/4; hang 2 gives a 1 unit dip.
            position.y += (hang * hang) * (Mathf.Pow((((float)idx) / count), 2) - (((float)idx) / count));
            position.x += (((Distance.x) / (count)) * idx);
            position.z += (((Distance.z) / (count)) * idx);
            lineRenderer.SetPosition(idx, position);
        }
        lineRenderer.SetPosition(count, end.transform.position);

    }
}
