/*
 * Cycles a water object and five water cubes on and off. While waterMode is set, Update turns them
 * all on and schedules WaterOff waterTimeOff seconds later, each frame. WaterOff clears the flag,
 * hides everything and schedules WaterOn after waterTimeOn, which sets the flag again and restarts
 * the cycle.
 */
using UnityEngine;

public class RillendeRidderWaterTynel : MonoBehaviour {

	public GameObject water;
	public GameObject waterCube1;
	public GameObject waterCube2;
	public GameObject waterCube3;
	public GameObject waterCube4;
	public GameObject waterCube5;

	private readonly float waterTimeOff = 2f;
	private readonly float waterTimeOn = 4f;
	private bool waterMode = true;

	void Start () {
		waterMode = true;
	}

	void Update () {
		if (waterMode){
			water.SetActive(true);
			waterCube1.SetActive(true);
			waterCube2.SetActive(true);
			waterCube3.SetActive(true);
			waterCube4.SetActive(true);
			waterCube5.SetActive(true);
			Invoke("WaterOff", waterTimeOff);
		}
		
	}

	void WaterOff(){
		waterMode = false;
		water.SetActive(false);
		waterCube1.SetActive(false);
		waterCube2.SetActive(false);
		waterCube3.SetActive(false);
		waterCube4.SetActive(false);
		waterCube5.SetActive(false);
		Invoke("WaterOn", waterTimeOn);
	}

	void WaterOn(){
		waterMode = true;
		water.SetActive(true);
		waterCube1.SetActive(true);
		waterCube2.SetActive(true);
		waterCube3.SetActive(true);
		waterCube4.SetActive(true);
		waterCube5.SetActive(true);
		
	}

}
