/// <summary>
/// Default behaviour that sets the dragon's skin to Normal before running the base init.
/// </summary>
public class SBQ_Dragon_Cured : DefaultStoryBehaviour 
{
    public SBQ_Dragon_Cured() 
    {

    }

    protected override void DoInit() 
    {
        GetComponent<Dragon>().SetSkin("Normal");
        base.DoInit();
    }
}
