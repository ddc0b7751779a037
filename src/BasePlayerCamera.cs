using System.Collections;
using Lornevel;
using UnityEngine;

/// <summary>
/// The camera that shows the player. On start it becomes GameController's player camera. It
/// gives the world-bend values of the scene (Horizon, Spread, Attenuation of its
/// HeroBendController), shows or hides layers, blurs the world behind panels (blurEffect, counted
/// per request) and can be frozen in place.
/// </summary>
[RequireComponent(typeof(Camera))]
public class BasePlayerCamera : MonoBehaviour
{
    /// <summary>
    /// Enabled while at least one panel wants the world blurred.
    /// </summary>
    public Behaviour blurEffect;
    /// <summary>
    /// Height above the player's feet the camera looks at.
    /// </summary>
    public float lookHeight = 1.0f;

    private Camera cam;
    private HeroBendController bendController;
    private int blurRequests;

    protected Camera Camera
    {
        get
        {
            if (cam == null)
            {
                cam = GetComponent<Camera>();
            }
            return cam;
        }
    }

    private HeroBendController BendController
    {
        get
        {
            if (bendController == null)
            {
                bendController = GetComponent<HeroBendController>();
            }
            return bendController;
        }
    }

    public float Attenuation
    {
        get { return BendController != null ? BendController.Attenuate : 0f; }
        set
        {
            if (BendController != null)
            {
                BendController.Attenuate = value;
            }
        }
    }

    public float Horizon
    {
        get { return BendController != null ? BendController.Horizon : 0f; }
    }

    public float Spread
    {
        get { return BendController != null ? BendController.spread : 0f; }
    }

    public float FieldOfView
    {
        get { return Camera.fieldOfView; }
        set { Camera.fieldOfView = value; }
    }

    protected virtual IEnumerator Start()
    {
        MonoSingleton<GameController>.Instance.PlayerCamera = this;
        while (!MonoSingleton<GameController>.Instance.HasPlayer)
        {
            yield return null;
        }
    }

    protected virtual void OnDestroy()
    {
        if (MonoSingleton<GameController>.Instance != null && MonoSingleton<GameController>.Instance.PlayerCamera == this)
        {
            MonoSingleton<GameController>.Instance.PlayerCamera = null;
        }
    }

    /// <summary>
    /// The point on the player the camera looks at.
    /// </summary>
    public Vector3 GetLookTarget()
    {
        GameObject player = MonoSingleton<GameController>.Instance.Player;
        if (player == null)
        {
            return transform.position + transform.forward;
        }
        return player.transform.position + Vector3.up * lookHeight;
    }

    public Ray ScreenPointToRay(Vector3 position)
    {
        return Camera.ScreenPointToRay(position);
    }

    public void ShowLayer(string layerName)
    {
        Camera.cullingMask |= 1 << LayerMask.NameToLayer(layerName);
    }

    public void HideLayer(string layerName)
    {
        Camera.cullingMask &= ~(1 << LayerMask.NameToLayer(layerName));
    }

    public void ApplyBlur()
    {
        blurRequests++;
        UpdateBlur();
    }

    public void RemoveBlur()
    {
        blurRequests = Mathf.Max(0, blurRequests - 1);
        UpdateBlur();
    }

    private void UpdateBlur()
    {
        if (blurEffect != null)
        {
            blurEffect.enabled = blurRequests > 0;
        }
    }

    /// <summary>
    /// Stops the camera from following the player.
    /// </summary>
    public virtual void Freeze()
    {
        enabled = false;
    }

    /// <summary>
    /// Lets the camera follow the player again.
    /// </summary>
    public virtual void EnableMovement()
    {
        enabled = true;
    }
}
