/*
 * When the item is added to the backpack, sets gotKey on the DA4_Draken dialog state and saves it.
 */
using Lornevel;
using Lornevel.Story;

public class DragonKeyBehaviour : CollectibleItem
{
    protected override void OnAddedToBackpack()
    {
        var state = GameController.Story.DialogMan.GetDialogState(DialogNames.DA4_Draken);
        state.SetBool("gotKey", true);
        StateSaveRequest.SaveState(state);
    }
}
