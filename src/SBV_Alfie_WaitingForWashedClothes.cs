/*
 * After an item is picked on Alfie, this fires the pressed-button action named WashedClothesAlfie.
 */
using Lornevel.Story;

public class SBV_Alfie_WaitingForWashedClothes : DefaultStoryBehaviour
{
    protected override void AfterItemPickedActions(StateSaveRequest ssr, ItemPickedParams ipp)
    {
        Actions.PressedButtonAction("WashedClothesAlfie");        
    }
}
