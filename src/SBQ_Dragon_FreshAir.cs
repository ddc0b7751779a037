/// <summary>
/// Sets the dragon's Normal skin on init and starts the actor's current dialog when clicked within
/// range.
/// </summary>
public class SBQ_Dragon_FreshAir : StoryBehaviour
{
    private static readonly string Normal = "Normal";

    public SBQ_Dragon_FreshAir()
    {

    }

    protected override void DoInit()
    {
        GetComponent<Dragon>().SetSkin(Normal);
    }

    protected override void OnClickInRange()
    {
        GameController.Story.DialogMan.StartDialog(Actor.CurrentDialog);
    }
}
