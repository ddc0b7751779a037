/*
 * After its dialog, calls InitiateTeleport with Actor.ForceInitialize passed as the callback.
 */
using Lornevel.Story;

public class SBA_Sibold_GiveQuestGetSnowMonkeysOut : DefaultStoryBehaviour
{
    protected override void AfterDialogActions (DialogMessageArgs args)
    {
        InitiateTeleport(Actor.ForceInitialize);
    }
}
