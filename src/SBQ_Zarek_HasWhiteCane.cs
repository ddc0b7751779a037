/// <summary>
/// Shows Zarek's white cane when a Zarek component is present, and enables his one-liners once
/// QA1_FixRacket is completed.
/// </summary>
public class SBQ_Zarek_HasWhiteCane : StoryBehaviour
{
    protected override void DoInit()
    {
        Zarek zarek = GetComponent<Zarek>();

        if (zarek != null)
        {
            zarek.SetWhiteCaneEnable(true);
        }

        if (GameController.Story.QuestMan.IsCompleted(QuestId.QA1_FixRacket))
        {
            actorOneliners.enabled = true;
        }
    }
}
