/*
 * On each enable, scans platforms and calls ConvertSkinnedMeshRenderer at most once if the running
 * platform appears in that list.
 */
using UnityEngine;

public class SkinnedToStatic : MonoBehaviour {
	

	public RuntimePlatform[] platforms;

	void OnEnable() {
		for (int i = 0; i< platforms.Length; i++) {
			if (Application.platform == platforms[i]) {
				ConvertSkinnedMeshRenderer();
				break;
			}
		}
	}

	void ConvertSkinnedMeshRenderer() {
	}
}
