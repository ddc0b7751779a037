/*
 * Keeps this object facing the same way as the main camera, checking once a second until a main
 * camera exists.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ListenerDirectionUpdater : MonoBehaviour {

	Camera cam;

	void Awake()
	{
		StartCoroutine(GetCamera());
	}

	IEnumerator GetCamera()
	{
		while (cam == null)
		{
			cam = Camera.main;
			yield return new WaitForSeconds(1f);
		}
	}

	void Update()
	{
		if (cam == null)
			return;

		transform.rotation = cam.transform.rotation;
	}
}
