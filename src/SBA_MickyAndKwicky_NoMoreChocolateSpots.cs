/*
 * When the story starts this behaviour, it hides the chocolate spots on the sweater component of
 * the same game object straight away.
 */
using Lornevel;
using Lornevel.Story;
using UnityEngine;

public class SBA_MickyAndKwicky_NoMoreChocolateSpots : StoryBehaviour
{
    protected override void DoInit()
    {
        // Instantly hide stuff.
        var sweaterBehaviour = GetComponent<SquirrelSweaterBehaviour>();
        sweaterBehaviour.HideChocolateSpots();
    }
}
