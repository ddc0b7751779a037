/*
 * On each enable, resets the hint panel to -90 degrees around x. After a two-second delay, it
 * swings the panel on the x axis toward a point beside it with an elastic ease over four seconds.
 */
using Lornevel;
using UnityEngine;


/// <summary>
/// Script to animate the Kweton hint panel with a swing.
/// </summary>
public class UGUIInsufficientFundsAnimation : MonoBehaviour
{
    public GameObject kwetonHintPanel;

    readonly float swingDelay = 2f;
    readonly float swingTime = 4f;
  
    void OnEnable()
    {
        kwetonHintPanel.transform.localEulerAngles = new Vector3(-90f, 0f, 0f);
        iTween.LookTo(kwetonHintPanel, iTween.Hash(
          iTweenX.looktarget, kwetonHintPanel.transform.position + new Vector3(1f,0f,0f),
          iTweenX.axis, iTweenX.x,
          iTweenX.easeType, iTween.EaseType.easeOutElastic,
          iTweenX.time, swingTime,
          iTweenX.delay, swingDelay
        ));
    }
}
