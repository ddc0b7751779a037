/*
 * Periodically shows or hides the renderers under this object depending on whether their combined,
 * world-bent bounds fall inside the player camera's view. Start caches the child renderers,
 * listens once for the scene-loaded message, sets `enabled` from whether the current scene is a
 * rolling world, and starts the culling coroutine. The coroutine re-tests every two seconds while
 * the component stays enabled. Once it is disabled the loop ends, and nothing here starts it
 * again, since OnEnable is empty and Start runs once.
 */
using System;
using System.Collections;
using UnityEngine;
using Lornevel;

[Obsolete("Don't use this anymore")]
public class DSCuller : MonoBehaviour
{
	public CameraFocus focus;

    Renderer[] renderers;
	Bounds bounds = new Bounds();

	void OnEnable ()
	{
	}

    void Start()
    {
        // This array also holds this object's own renderer, which both loops below skip.
        renderers = GetComponentsInChildren<Renderer>();
        Messenger.AddListener<string>(Messages.SceneLoaded, OnSceneLoaded);
        UpdateRollingWorldStatus();
        StartCoroutine(DoCulling());
    }

    void OnSceneLoaded(string scene)
    {
        // Unsubscribing here means only the first scene load after Start re-checks the
        // rolling-world status.
        Messenger.RemoveListener<string>(Messages.SceneLoaded, OnSceneLoaded);
        UpdateRollingWorldStatus();
    }

    void UpdateRollingWorldStatus()
    {
        if (!MonoSingleton<GameController>.Instance.CurrentSceneIsRollingWorld)
        {
            enabled = false;
        }
        else
        {
            enabled = true;
        }
    }

    IEnumerator DoCulling()
    {
        // The first pass waits one frame, so it runs after the enabled state set in Start.
        yield return null;
        while (enabled)
        {
            bounds.center = transform.position;
            // The box starts with zero size at this object's pivot, so the pivot is always inside
            // the result even if every child is off to one side.
            bounds.size = Vector3.zero;
            foreach (var r in renderers)
    		{
                if(r == GetComponent<Renderer>()){
                    continue;
                }
    			bounds.Encapsulate(r.bounds);
    		}
    		// These heights are taken before bending, so the two mixed corners below use unbent Y
    		// values.
    		var minY = bounds.min.y;
    		var maxY = bounds.max.y;
    		
    		// Only two corners are bent and then spanned; adding the bent mixed corners stops the
    		// bent box from missing parts of the curved shape.
    		bounds.SetMinMax(MonoSingleton<GameController>.Instance.Bend(bounds.min), MonoSingleton<GameController>.Instance.Bend(bounds.max));
            bounds.Encapsulate(MonoSingleton<GameController>.Instance.Bend(new Vector3(bounds.max.x, minY, bounds.max.z)));
            bounds.Encapsulate(MonoSingleton<GameController>.Instance.Bend(new Vector3(bounds.min.x, maxY, bounds.min.z)));

            if (MonoSingleton<GameController>.Instance.PlayerCamera != null)
            {
                var cam = MonoSingleton<GameController>.Instance.PlayerCamera.GetComponent<Camera>();
                var planes = GeometryUtility.CalculateFrustumPlanes(cam);
                if (MonoSingleton<GameController>.Instance.HasPlayer)
                {
                    var focusPoint = GetFocus();
                    var camToFocusNormal = Vector3.Normalize(focusPoint - cam.transform.position);
                    // This replaces the bottom plane (index 2 in Unity's left, right, bottom, top,
                    // near, far order) with a plane through the player focus point. Its normal is
                    // the cross of the camera-to-focus direction and the camera's right axis.
                    planes[2].SetNormalAndPosition(Vector3.Cross(camToFocusNormal, cam.transform.right), focusPoint);
                }
    
                var visible = GeometryUtility.TestPlanesAABB(planes, bounds);
                foreach (var r in renderers){
                    if(r != GetComponent<Renderer>()){
                        // Every other child renderer gets the same visibility from the one
                        // combined-bounds test.
                        r.enabled = visible;
                    }
                }
            }

            yield return new WaitForSeconds(2);
        }
    }

	Vector3 GetFocus(){
		switch(focus){
		case CameraFocus.Center:
			return MonoSingleton<GameController>.Instance.PlayerController.Center;
		case CameraFocus.Feet:
			return MonoSingleton<GameController>.Instance.PlayerController.Feet;
		default:
			return MonoSingleton<GameController>.Instance.PlayerController.Head;
		}
	}

}
