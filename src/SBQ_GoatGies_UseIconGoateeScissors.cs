/*
 * GoatGies behaviour for the scissors step: it offers a BackpackItemTarget for the goatee scissors
 * and replays the mission dialog on click. Using the scissors destroys the target, switches skin
 * and portrait to NoGoatee and starts the scissors dialog. When that dialog ends, a coroutine
 * shows particles and then restores the Goatee skin and portrait. Finally it forces a loader
 * check, and the matching loader answers it once that dialog counts as finished.
 */
using System.Collections;
using Lornevel;
using Lornevel.Story;
using UnityEngine;

public class SBQ_GoatGies_UseIconGoateeScissors : StoryBehaviour
{
    private static readonly string NoGoatee = "NoGoatee";
    private static readonly string Goatee = "Goatee";

    /// <summary>
    /// Seconds from the end of the dialog to the particles; the goatee returns ParticleStartDelay
    /// later, 2.5 s in total.
    /// </summary>
    private static readonly float GoateeGrowDuration = 2.0f;
    private static readonly float ParticleStartDelay = 0.5f;

    private BackpackItemTarget target;

    private GoatGies goatGies;

    protected override void DoInit()
    {
        goatGies = GetComponent< GoatGies >();
        CreateIconIfNeeded();
    }

    protected override void OnClickInRange()
    {
        GameController.Story.DialogMan.StartDialog( DialogNames.QA3_GeitGiesGeeftMissieSik );
    }

    private void CreateIconIfNeeded()
    {
        if( target != null )
        {
            return;
        }

        target = gameObject.AddComponent< BackpackItemTarget >();
        target.Init( Info.UseIconAnchor, ActorId.GoateeScissors );
    }

    private void OnItemPicked( ItemPickedParams pickedParams )
    {
        UnityEngine.Object.Destroy( target );
        goatGies.SetSkin( NoGoatee );
        goatGies.SetGoatee( false );

        // Subscribed before the dialog starts so its end is not missed, and removed in
        // OnDialogFinished only when the scissors dialog ends.
        Messenger.AddListener< DialogMessageArgs >( Messages.DialogEnded, OnDialogFinished );
        Actor.State.SetString( AdditionalActorPortraits.PortraitProperty, NoGoatee );
        GameController.Story.DialogMan.StartDialog( DialogNames.QA3_GeitGiesUseIconSikkenschaar );
    }

    private void OnDialogFinished( DialogMessageArgs args )
    {
        if( args.dialog != DialogNames.QA3_GeitGiesUseIconSikkenschaar )
        {
            return;
        }

        Messenger.RemoveListener< DialogMessageArgs >( Messages.DialogEnded, OnDialogFinished );

        StartCoroutine( GrowGoatee() );
    }

    private IEnumerator GrowGoatee()
    {
        yield return new WaitForSeconds( GoateeGrowDuration );
        goatGies.ShowParticles( true );
        
        yield return new WaitForSeconds( ParticleStartDelay );
        Actor.State.SetString( AdditionalActorPortraits.PortraitProperty, Goatee );
        goatGies.SetSkin( Goatee );
        goatGies.SetGoatee( true );
        
        Actor.ForceLoaderCheck();
    }
}
