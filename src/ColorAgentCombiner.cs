/*
 * Combines color agent actors, keeping a rainbow agent's colors as an int array of actor ids under
 * RainbowColorAgentDisplay.contentsProperty. Without a rainbow agent in the backpack, two
 * different single color agents make a new rainbow agent holding both colors. Once one is held,
 * only a single color that the rainbow agent lacks can be added to it. CheckCanCombineWith decides
 * which case applies, and CombineWith carries it out.
 */
using System;
using System.Linq;
using Lornevel;
using Lornevel.Story;
using UnityEngine;

public class ColorAgentCombiner : ActorCombiner
{
    // Actor ids of the single color agents
    private static readonly ActorId[] ColorAgentTypes = new ActorId[]
    {
        ActorId.ColorAgentBlue,
        ActorId.ColorAgentGreen,
        ActorId.ColorAgentOrange,
        ActorId.ColorAgentRed,
        ActorId.ColorAgentViolet,
        ActorId.ColorAgentYellow
    };

    /// <summary>
    /// Example: with no rainbow agent in the backpack, red plus blue gives true and red plus red
    /// gives false. Once a rainbow agent is held, red plus blue gives false, and only a rainbow
    /// agent plus a color missing from its array gives true.
    /// </summary>
    protected override bool CheckCanCombineWith(Actor other)
    {
        var hasRainbow = GameController.Story.BackPack.ContainsActorByObjectId(ActorId.RainbowColorAgent);
        var meIsColorAgent = ColorAgentTypes.Contains(MyActor.ActorId);
        var otherIsColorAgent = ColorAgentTypes.Contains(other.ActorId);

        if (!hasRainbow)
        {
            // Without rainbow agent, just combine two different color agents
            return meIsColorAgent && otherIsColorAgent && MyActor.ActorId != other.ActorId;
        }
        else
        {
            // With the rainbow agent we can insert a colorAgent into it
            var meIsRainbow = MyActor.ActorId == ActorId.RainbowColorAgent;
            var otherIsRainbow = other.ActorId == ActorId.RainbowColorAgent;

            if((meIsRainbow && otherIsColorAgent) ||
                (meIsColorAgent && otherIsRainbow))
            {
                // The rainbow agent becomes the container and the other actor the color to insert,
                // whichever side made the call.
                var container = meIsRainbow ? MyActor : other;
                var colorAgent = meIsColorAgent ? MyActor : other;

                // Get our set
                var currentColors = container.State.GetIntArray(RainbowColorAgentDisplay.contentsProperty);

                // The container may not hold this color yet
                return !currentColors.Contains((int)colorAgent.ActorId);
            }
            else
            {
                // Match is either two rainbowagents, one rainbowagent and something else, or two colorAgents
                return false;
            }
        }
    }

    /// <summary>
    /// The branch mirrors CheckCanCombineWith: a rainbow agent on either side receives the other
    /// actor's color, otherwise both colors seed a new rainbow agent.
    /// </summary>
    public override Actor CombineWith(Actor other)
    {
        if (MyActor.ActorId == ActorId.RainbowColorAgent)
        {
            return AddToContainer(MyActor, other);
        }
        else if (other.ActorId == ActorId.RainbowColorAgent)
        {
            return AddToContainer(other, MyActor);
        }
        else
        {
            // The new rainbow agent is created from the existing rainbow agent actor and starts
            // with the two color ids in call order.
            var actor = GameController.Story.ActorMan.FindActorByObjectId(ActorId.RainbowColorAgent);
            var newActor = GameController.Story.ActorMan.CreateNewActor(actor);

            newActor.State.AddArrayValue(RainbowColorAgentDisplay.contentsProperty, (int)MyActor.ActorId);
            newActor.State.AddArrayValue(RainbowColorAgentDisplay.contentsProperty, (int)other.ActorId);

            return newActor;
        }
    }

    /// <summary>
    /// The color is appended only when absent, so the array acts as a set. The icon is refreshed
    /// and the same container object is returned in both cases, not a new actor.
    /// </summary>
    private Actor AddToContainer(Actor container, Actor colorAgent)
    {
        // Guard against adding the same color twice
        int[] contents = container.State.GetIntArray(RainbowColorAgentDisplay.contentsProperty);
        if (contents.Contains((int)colorAgent.ActorId))
        {
            Debug.LogErrorFormat("Trying to add a colorAgent({0}) to the RainbowColorAgent(container)({1}) that allready contains that specific color. This should not happen", colorAgent.Id, container.Id);
        }
        else
        {
            container.State.AddArrayValue(RainbowColorAgentDisplay.contentsProperty, (int)colorAgent.ActorId);
        }
        container.Info.UpdateIcon();

        return container;
    }
}
