using UnityEngine;

public class CatapultsAimLine : MonoBehaviour {
    //attached to "AimLine" GameObject

    public Transform pointA;
    public Transform pointB;

    public GameObject aimLine;

	// Update is called once per frame
	void FixedUpdate () 
    {
        // The line is placed at pointB and faces away from pointA, so it extends the shot
        // direction past pointB.
        Vector3 direction = pointB.transform.position - pointA.transform.position; // Trajektorie des Schusses
        
        aimLine.transform.position = pointB.transform.position; //Zeigerstrich = Trajektorie

        aimLine.transform.forward = direction;

	} //FixedUPdate()

} //CatapultsAimLine
