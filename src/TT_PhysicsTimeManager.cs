/*
 * Steps physics manually each FixedUpdate by TT_Time.DeltaTime, skipping zero steps, and restores
 * the earlier auto-simulation setting when destroyed.
 */
using UnityEngine;

public class TT_PhysicsTimeManager : MonoBehaviour 
{
	bool _hadAutoSimulation;

	void Awake()
	{
		_hadAutoSimulation = Physics.autoSimulation;
		Physics.autoSimulation = false;
	}

	void OnDestroy()
	{
		Physics.autoSimulation = _hadAutoSimulation;
	}

	void FixedUpdate()
	{
		if (TT_Time.DeltaTime > 0f)
		{
			Physics.Simulate(TT_Time.DeltaTime);
		}
	}
}
