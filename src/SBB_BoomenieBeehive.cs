/*
 * After act 1, shows the jacuzzi in use instead of the broken one. Children of JacuzziMaster with
 * other names are left untouched.
 */
using UnityEngine;

public class SBB_BoomenieBeehive : MonoBehaviour
{
	void Start()
	{
		bool isFixed = GameController.Story.CurrentAct > 1;

		foreach (Transform jacuzzi in GameObject.Find("JacuzziMaster").transform)
		{
			if (jacuzzi.name == "JacuzziBroken")
			{
				jacuzzi.gameObject.SetActive(!isFixed);
			}
			if (jacuzzi.name == "JacuzziInUse")
			{
				jacuzzi.gameObject.SetActive(isFixed);
			}
		}
	}
}
