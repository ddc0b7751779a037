/*
 * On init, ensures an ActorOneliners component exists, enables it, widens the interaction distance
 * to 6 and assigns four oneliner keys.
 */
using System.Linq;
public class SBD_Oculientje_AboutMonocle : StoryBehaviour
{	

	protected override void DoInit ()
	{	
		if (gameObject.GetComponent<ActorOneliners>() == null)
		{
			gameObject.AddComponent<ActorOneliners>();
		}
		actorOneliners.enabled = true;
		Actor.Info.interactionDistance = 6;
		// Range(0, 4) builds the keys ending in _0 through _3.
		GetComponent<ActorOneliners>().oneliners = Enumerable.Range(0, 4).Select(i => "oneliner_Oculientje_A5_" + i).ToArray();			
	}
}
