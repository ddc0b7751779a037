/// <summary>
/// On init, deactivates the actor's own GameObject, which hides the dragon.
/// </summary>
public class SBQ_Dragon_SicknessSolved : StoryBehaviour
{

    public SBQ_Dragon_SicknessSolved() {}


    protected override void DoInit() 
    {
		this.gameObject.SetActive(false);
	}


}
