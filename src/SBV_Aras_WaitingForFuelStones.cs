/// <summary>
/// Highlights Aras on init. A click starts one of two dialogs, depending on whether every
/// VA1_CollectPetrol condition is completed.
/// </summary>
public class SBV_Aras_WaitingForFuelStones : StoryBehaviour
{
    protected override void DoInit()
    {
        Actor.Highlighted = true;
    }

    protected override void OnClickInRange()
    {
        Lornevel.Story.Quest collectPetrolQuest = GameController.Story.QuestMan.GetQuest(QuestId.VA1_CollectPetrol);
        int completedConditions = collectPetrolQuest.NbCompletedConditions;
        // With 3 of 5 conditions done the Naftoflex dialog plays; with 5 of 5 the enough-stones
        // dialog plays.
        string dialog = completedConditions == collectPetrolQuest.NbConditions
            ? DialogNames.VA5_ArasVoldoendeBrandstofstenen
            : DialogNames.VA5_ArasNaftoflexGebruik;
        GameController.Story.DialogMan.StartDialog(dialog);
    }
}
