/*
 * Collects four ingredients into the Gummigel actor's "foundids" array, storing each ingredient as
 * its ActorId. Before the gel is in the backpack, any two ingredients combine into the gel. Once
 * it is there, only a gel-plus-ingredient pair combines, and only if that ingredient isn't already
 * recorded.
 */
using System.Linq;
using Lornevel;
using Lornevel.Story;
using UnityEngine;

public class GummiGelCombiner : ActorCombiner
{
    public static readonly ActorId[] NeededActorIds = {ActorId.Yellgel, ActorId.SpringFreckle, ActorId.WhiteDust, ActorId.Paint };
    public static readonly string FoundIdsProperty = "foundids";

    protected override bool CheckCanCombineWith(Actor other)
    {
		ActorInfo myActor = gameObject.GetComponent<ActorInfo>();

		BackPack backPack = GameController.Story.BackPack;
		bool hasGelInBackpack = backPack.ContainsActorByObjectId(ActorId.Gummigel);
		bool thisActorIsAnIngredient = NeededActorIds.Contains(myActor.Actor.ActorId);
		bool otherActorIsAnIngredient = NeededActorIds.Contains(other.ActorId);

		if (!hasGelInBackpack)
		{
		    // Without the gel, two ingredients may pair up, which creates it in CombineWith.
		    return thisActorIsAnIngredient && otherActorIsAnIngredient;
		}

		bool thisActorIsGummi = myActor.Actor.ActorId == ActorId.Gummigel;
		bool otherActorIsGummi = other.ActorId == ActorId.Gummigel;

	    // Continues only when one side is the gel and the other an ingredient; e.g. this=Gummigel,
	    // other=Paint passes, while Paint with Yellgel fails here.
	    if (!thisActorIsGummi || !otherActorIsAnIngredient)
	    {
	        if (!otherActorIsGummi || !thisActorIsAnIngredient)
	        {
	            return false;
	        }
	    }

		Actor gel = thisActorIsGummi ? myActor.Actor : other;
		Actor otherActor = thisActorIsAnIngredient ? myActor.Actor : other;

		int[] foundIngredientIds = gel.State.GetIntArray(FoundIdsProperty);
		// Rejects an ingredient the gel already holds, so each can be added once.
		return !foundIngredientIds.Contains((int)otherActor.ActorId);
    }

    public override Actor CombineWith(Actor other)
    {
		ActorInfo myActor = gameObject.GetComponent<ActorInfo>();

	    if (myActor.Actor.ActorId == ActorId.Gummigel)
	    {
	        return AddToGumigel(myActor.Actor, other);
	    }

	    if (other.ActorId == ActorId.Gummigel)
	    {
	        return AddToGumigel(other, myActor.Actor);
	    }

		// Neither side is the gel, so both ingredient ids go into the existing gel actor looked up
		// by object id.
		Actor gelActor = GameController.Story.ActorMan.FindActorByObjectId (ActorId.Gummigel);
		gelActor.State.AddArrayValue(FoundIdsProperty, (double)(int)other.ActorId);
		gelActor.State.AddArrayValue(FoundIdsProperty, (double)(int)myActor.Actor.ActorId);
		return gelActor;
    }

	Actor AddToGumigel(Actor gel, Actor ingredient)
	{
		int[] foundIds = gel.State.GetIntArray (FoundIdsProperty);

		// A repeated ingredient is only logged and the array is left unchanged; the icon still
		// refreshes.
		if (foundIds.Contains ((int)ingredient.ActorId)) {
			Debug.LogErrorFormat ("A double gumigel ingrediënt was found: {0}", ingredient.State.ObjectId);
		} else {
			gel.State.AddArrayValue (FoundIdsProperty, (double)(int)ingredient.ActorId);
		}

		gel.Info.UpdateIcon ();
		return gel;
	}
}
