using Lornevel.Story;

/// <summary>
/// Shows the screen with Hydira and Najade talking.
/// </summary>
public class SBA_SafetyGoatScreen_HydiraAndNajadeAreTalking : StoryBehaviour
{
    protected override void DoInit()
    {
        // Needs a SafetyGoatScreenBehaviour on the same object.
        GetComponent<SafetyGoatScreenBehaviour>().ShowScreenHydiraAndNajade();
    }
}
