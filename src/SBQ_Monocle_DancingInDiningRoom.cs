/*
 * Puts the actor into its dancing state: one-liners on, the charge-electronics module off, and the
 * skin reset to MonocleDefault. The LoveTalking trigger fires at once and then every five seconds
 * for as long as the coroutine runs.
 */
using System.Collections;
using UnityEngine;

public class SBQ_Monocle_DancingInDiningRoom : StoryBehaviour
{
    private static readonly string TriggerName = "LoveTalking";
    private static readonly string DefaultSkinName = "MonocleDefault";
    private MonocleChargeElectronicsModule monocleChargeElectronicsModule;
    private SkinChanger skinChanger;
    private Animator anim;
    private static readonly float waitDelay = 5f;

    protected override void DoInit()
    {
        actorOneliners.enabled = true;

        monocleChargeElectronicsModule = GetComponent<MonocleChargeElectronicsModule>();
        if (monocleChargeElectronicsModule != null)
        {
            monocleChargeElectronicsModule.enabled = false;
        }

        // The skin name is written to state first, so UpdateSkinFromState reads MonocleDefault.
        Actor.State.SetString(SkinChanger.SkinProperty, DefaultSkinName);
        skinChanger = GetComponent<SkinChanger>();
        if (skinChanger != null)
        {
            skinChanger.UpdateSkinFromState();
        }

        StartCoroutine(TriggerDancingInLove());
    }

    private IEnumerator TriggerDancingInLove()
    {
        anim = GetComponent<Animator>();
        TriggerAnim();

        // Endless loop; it stops only when Unity stops the coroutine, for example when the object
        // is disabled or destroyed.
        while(true) {
            yield return new WaitForSeconds(waitDelay);
            TriggerAnim();
        }
    }

    private void TriggerAnim()
    {
        if (anim != null)
        {
            anim.SetTrigger(TriggerName);
        }
    }
}
