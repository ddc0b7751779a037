/*
 * Sets the indoor sky on Start, then runs the subclass hook OnBehaviourStarted.
 */
using Lornevel;
using UnityEngine;

public class SBP_LornevelIndoor_SetSky : MonoBehaviour
{
	private void Start ()
	{
		PlanetapieSkyChanger.SetSky ();
		OnBehaviourStarted ();	
	}

	protected virtual void OnBehaviourStarted ()
	{
	}
}
