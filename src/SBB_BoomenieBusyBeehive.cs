/*
 * After act 1, shows the exterior in the air instead of on the ground. Children of ExteriorMaster
 * with other names are left untouched.
 */
using UnityEngine;

public class SBB_BoomenieBusyBeehive : MonoBehaviour
{
	void Start()
	{
		bool isFixed = GameController.Story.CurrentAct > 1;

		foreach (Transform exterior in GameObject.Find("ExteriorMaster").transform)
		{
			if (exterior.name == "ExteriorAir")
			{
				exterior.gameObject.SetActive(isFixed);
			}
			if (exterior.name == "ExteriorGround")
			{
				exterior.gameObject.SetActive(!isFixed);
			}
		}
	}
}
