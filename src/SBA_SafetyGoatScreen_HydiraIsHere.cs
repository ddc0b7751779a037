/*
 * Default behaviour that runs the base DefaultStoryBehaviour init first, then switches the screen
 * component to the Hydira image.
 */
using Lornevel.Story;

public class SBA_SafetyGoatScreen_HydiraIsHere : DefaultStoryBehaviour
{
    protected override void DoInit()
    {
        base.DoInit();
        GetComponent<SafetyGoatScreenBehaviour>().ShowScreenHydira();
    }
}
