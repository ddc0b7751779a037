/*
 * Only holds the public CamNavs Transform array, which starts empty.
 */
using UnityEngine;

internal class SpybondStatueCamNavs : MonoBehaviour
{
	public Transform[] CamNavs = new Transform[0];
}
