/*
 * Opens the lid by rotating it about local X to openLidAngle, either instantly or with a bouncing
 * iTween over openAnimLength seconds.
 */
using UnityEngine;
using Lornevel;

public class MetalTrunk : MonoBehaviour
{
    public GameObject lid;
    public float openLidAngle;
    public float openAnimLength;

    public void OpenTrunk()
    {
        lid.transform.localRotation = Quaternion.Euler(openLidAngle, 0, 0);
    }

    public void OpenTrunkAnimated()
    {
        iTween.RotateTo(lid, iTween.Hash(
           iTweenX.x, openLidAngle,
           iTweenX.islocal, true,
           iTweenX.time, openAnimLength,
           iTweenX.easeType, iTween.EaseType.easeOutBounce
        ));
    }
}
