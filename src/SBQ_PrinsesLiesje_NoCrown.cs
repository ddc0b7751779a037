/*
 * On init, seats the princess, hides her crown and sets the NoCrown portrait. It then shows the
 * crown again when QA3_LiesjeUseIconKroontje ends.
 */
using Lornevel;
using Lornevel.Story;
using UnityEngine;

public class SBQ_PrinsesLiesje_NoCrown
    : DefaultStoryBehaviour
{
    /// <summary>
    /// Shared portrait value, also read by the waiting-for-crown behaviour.
    /// </summary>
    public static readonly string NoCrownPortrait = "NoCrown";
    
    private PrinsesLiesje prinsesLiesje;

    protected override void DoInit()
    {
        // The animator is optional here; without one, the trigger is skipped.
        if (GetComponent<Animator>() != null)
            GetComponent<Animator>().SetTrigger("SitWaterwell");
        prinsesLiesje = GetComponent<PrinsesLiesje>();
        prinsesLiesje.SetCrownEnabled(false);
        Actor.State.SetString(AdditionalActorPortraits.PortraitProperty, NoCrownPortrait);
        Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, DialogFinished);
        base.DoInit();
    }

    private void DialogFinished(DialogMessageArgs args)
    {
        if (args.dialog != DialogNames.QA3_LiesjeUseIconKroontje)
            return;
        if (prinsesLiesje != null)
        {
            prinsesLiesje.SetCrownEnabled(true);
        }
    }
}
