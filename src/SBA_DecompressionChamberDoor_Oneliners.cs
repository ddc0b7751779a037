/*
 * Makes the door answer a click in range with the base click handling followed by a player
 * oneliner from the UnderwaterGear set.
 */
using Lornevel.Story;

public class SBA_DecompressionChamberDoor_Oneliners : StoryBehaviour
{
    protected override void DoInit()
    {
    }

    protected override void OnClickInRange()
    {
        base.OnClickInRange();
        PlayerOneliners.SpeakOneliner("UnderwaterGear", 3, 1f, true);
    }
}
