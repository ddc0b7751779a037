/*
 * On init, gets the Unicorn component and makes the unicorn visible in the world.
 */
using Lornevel.Story;
 
public class SBB_Unicorn_Visible : StoryBehaviour
{
    private Unicorn unicorn;
 
    protected override void DoInit()
    {
        unicorn = this.gameObject.GetComponent<Unicorn>();
        unicorn.MakeUnicornVisibleInWorld();
    }
}
