/*
 * After the tool case is used on Alfie, calls the pressed-button action named FixedOmnimaat.
 */
using Lornevel.Story;
using Lornevel;

public class SBV_Alfie_UseIconToolCase : DefaultStoryBehaviour
{
    protected override void AfterItemPickedActions(StateSaveRequest ssr, ItemPickedParams ipp)
    {
        Actions.PressedButtonAction("FixedOmnimaat");
    }
}
