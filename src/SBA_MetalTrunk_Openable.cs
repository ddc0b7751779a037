/*
 * Lets the player open the metal trunk once. On init, an already opened trunk is shown open
 * without animation; otherwise it is highlighted. A click in range completes OpenedTrunk, adds the
 * notebook and incomplete map to the backpack, and plays the opening animation.
 */
using Lornevel.Story;
public class SBA_MetalTrunk_Openable : StoryBehaviour
{
    private bool TrunkOpened
    {
        get
        {
            return GameController.Story.QuestMan.IsCompleted(QuestId.AA1_OpenTrunk);
        }       
    }

    protected override void DoInit()
    {
        if (TrunkOpened)
        {
            GetComponent<MetalTrunk>().OpenTrunk();
        }
        else
        {
            Actor.Highlighted = true;
        }
    }

    protected override void OnClickInRange()
    {
        if (!TrunkOpened)
        {
            // One save request is passed to the condition and to both backpack adds, and Execute
            // runs once after all three.
            StateSaveRequest ssr = new StateSaveRequest();
            GameController.Story.QuestMan.CompleteCondition(QuestId.AA1_OpenTrunk, QuestConditions.AA1_OpenTrunk.OpenedTrunk, ssr);

            ActorManager man = GameController.Story.ActorMan;
            Actor notebook = man.FindActorByObjectId(ActorId.BabylonianNotebook);
            Actor incompleteMap = man.FindActorByObjectId(ActorId.IncompleteAstronomicalMap);

            notebook.AddToBackPack(ssr, AddToBackpackAcquireOption.WhenNew);
            incompleteMap.AddToBackPack(ssr, AddToBackpackAcquireOption.WhenNew);

            ssr.Execute();
            Actor.Highlighted = false;
            GetComponent<MetalTrunk>().OpenTrunkAnimated(); 
        }
    }
}
