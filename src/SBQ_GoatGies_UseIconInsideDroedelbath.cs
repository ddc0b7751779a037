/*
 * GoatGies behaviour while bathing. Init fires the Bathing animator trigger when an Animator is
 * present, adds a scissors BackpackItemTarget and snaps the object to the spawn-point GameObject.
 * Using the scissors queues the quest condition and the actor state on the picked item's save
 * request.
 */
using Lornevel;
using Lornevel.Story;
using UnityEngine;

public class SBQ_GoatGies_UseIconInsideDroedelbath : StoryBehaviour
{
    private static readonly string NoGoatee = "NoGoatee";

    private BackpackItemTarget target;

    private GoatGies goatGies;

    protected override void DoInit()
    {
        if( GetComponent< Animator >() )
        {
            GetComponent< Animator >().SetTrigger( "Bathing" );
        }

        goatGies = GetComponent< GoatGies >();

        CreateIconIfNeeded();

        // GameObject.Find returns null when no object with the stored spawn point name exists, so
        // that object must be in the loaded scene.
        var spawnpoint = GameObject.Find( Actor.State.SpawnPoint ).transform;
        gameObject.transform.position = spawnpoint.position;
        gameObject.transform.rotation = spawnpoint.rotation;
    }

    protected override void OnClickInRange()
    {
        GameController.Story.DialogMan.StartDialog( DialogNames.QA3_GeitGiesMissieDone );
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

    private void OnItemPicked( ItemPickedParams ipp )
    {
        UnityEngine.Object.Destroy( target );
        goatGies.SetSkin( NoGoatee );
        goatGies.SetGoatee( false );

        GameController.Story.QuestMan.CompleteCondition( QuestId.QA3_HelpGoatGies, QuestConditions.QA3_HelpGoatGies.HelpedGoatGies, ipp.ssr );
        Actor.State.SetString( AdditionalActorPortraits.PortraitProperty, NoGoatee );
        ipp.ssr.Add( Actor.State );

        // Added as a callback on the same request as the quest completion, so the dialog and the
        // loader check come after those changes.
        ipp.ssr.AddCallback( result =>
        {
            GameController.Story.DialogMan.StartDialog( DialogNames.QA3_GeitGiesUseIconSikkenschaarTwee );
            Actor.ForceLoaderCheck();
        } );
    }
}
