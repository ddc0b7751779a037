/// <summary>
/// From act 3 on, once its quest is assigned, sets the flower blooming and adds a collectible for
/// its actor.
/// </summary>
public class SBBForgetMeNot : StoryBehaviour
{
    protected override void DoInit()
    {
        if (GameController.Story.CurrentAct <= 2 || !GameController.Story.QuestMan.IsAssigned(QuestId.BA1_KorbinRemeberDream))
        {
            return;
        }

        GetComponent<ForgetMeNot>().SetBlooming(true);
        gameObject.AddComponent<CollectibleItem>().Init(Actor);
    }
}
