/*
 * Visual side of a jacuzzi: it moves the water surface to a level out of nbIntervals, shows or
 * hides the cork and water effect, and forwards cork clicks through SendMessage while the cork is
 * clickable.
 */
using UnityEngine;

public class JacuzziBehaviour : MonoBehaviour
{
    public static readonly int nbIntervals = 4;
    
    public Transform waterSurface;
    public GameObject cork;
    public GameObject waterEffect;

    public float waterAnimationTime = 2f;

    private const float WaterSurfaceStartHeight = 0.2f;
    private const float HeightIncrement = 0.2f;

    private ActorHighlight _corkHighlight;
    private bool _isCorkClickable;

    public void MoveWaterTo(int waterLevel)
    {
        // The height rises by HeightIncrement per level and reaches WaterSurfaceStartHeight when
        // full. Level 4 gives 0.2 and level 0 gives 0.2 - 4 * 0.2 = -0.6, each raised by 0.001, as
        // a local move with x and z at 0.
        var currentHeight = WaterSurfaceStartHeight - (nbIntervals - waterLevel)*HeightIncrement;
        var newPos = Vector3.up*(currentHeight + 0.001f);
        iTween.MoveTo(waterSurface.gameObject, iTween.Hash(iTweenX.position, newPos, iTweenX.time, waterAnimationTime, iTweenX.islocal, true, iTweenX.easeType, iTween.EaseType.easeInOutCubic));
    }

    public void SetCorkVisible(bool visible)
    {
        cork.SetActive(visible);
    }

    public void SetWaterEffectVisible(bool visible)
    {
        waterEffect.SetActive(visible);
    }

    public void MakeCorkClickable(bool clickable)
    {
        // The cork highlight is added once, then only enabled or disabled.
        if (_corkHighlight == null)
        {
            _corkHighlight = cork.AddComponent<ActorHighlight>();
        }
        _corkHighlight.enabled = clickable;
        _isCorkClickable = clickable;
    }

    public void CorkClicked()
    {
        if (_isCorkClickable)
        {
            // Reaches components on this GameObject, such as
            // JacuzziStoryBehaviour.InformCorkClicked; having no receiver is not an error.
            SendMessage("InformCorkClicked", SendMessageOptions.DontRequireReceiver);
        }
    }
}
