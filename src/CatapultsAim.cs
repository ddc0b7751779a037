using UnityEngine;

/// <summary>
/// Spins 30 degrees per second about z, whatever the frame rate.
/// </summary>
public class CatapultsAim : MonoBehaviour {
	//Attached to Aim GameObject

	// Update is called once per frame
	void Update () {
        //Dreh den AimCircle immer der Zeiger entgegen (=Gegenuhrzeigersinn)
        gameObject.transform.Rotate(0, 0, 30*Time.deltaTime);
	} //void

} //CatapultsAim
