/*
 * Lets the player offer any of the four listed suits to Aballon through a backpack target. Each
 * pick destroys the target and plays VA4_AballonUnidentifiedSuits. When the next dialog ends, the
 * target is put back so another suit can be tried.
 */
using Lornevel;
using Lornevel.Story;

public class SBV_Aballon_WaitingOnSuitIdentified : DefaultStoryBehaviour
{
    private const string IdentifiedSuitKey = "OrdinarySuit";
    BackpackItemTarget target;

    #region Private Constants

    private static readonly ActorId[] suits =
    {
        ActorId.SuitOne, 
        ActorId.SuitTwo,
        ActorId.SuitThree, 
        ActorId.FireProofSuitUnidentified
    };

    #endregion

    #region Private methods
    
    protected override void DoInit()
    {
        base.DoInit();

        CreateTargetIfNeeded();
    }

    private void CreateTargetIfNeeded()
    {
        if (target == null)
        {
            // The null check keeps a second target from being added. After Destroy, Unity's
            // overloaded comparison makes target compare equal to null, so a later call recreates
            // it.
            target = gameObject.AddComponent<BackpackItemTarget>();
            target.Init(Info.UseIconAnchor, suits);            
        }
    }

    private void OnItemPicked(ItemPickedParams pickedParams)
    {
        Destroy(target);
        Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnItemPickedDiaFinished);
        GameController.Story.DialogMan.StartDialog(DialogNames.VA4_AballonUnidentifiedSuits);
    }

    void OnItemPickedDiaFinished(DialogMessageArgs args)
    {
        Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnItemPickedDiaFinished);
        CreateTargetIfNeeded();
   
    }
    #endregion

    
}
