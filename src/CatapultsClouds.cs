using UnityEngine;

public class CatapultsClouds : MonoBehaviour 
{
    public float speed = 0.18f;
		
	// Update is called once per frame
	void Update () 
    {
        transform.Translate(-speed * Time.deltaTime, 0, 0);

        //mute Wolken in back (MAGIC NÜMBER)
        if (transform.position.z > 50) {
            transform.position = new Vector3(transform.position.x , transform.position.y, -10);
        }
           
	} //Update
} //Catapults CLouds
