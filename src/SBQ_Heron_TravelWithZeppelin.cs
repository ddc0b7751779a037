/*
 * Heron behaviour: after the zeppelin dialog, when args.node is 3, it loads a scene at
 * AfterZeppelinSpawn. From QuestieLand it goes to QuestieEdge, and from any other scene to
 * QuestieLand.
 */
using Lornevel;
using Lornevel.Story;

public class SBQ_Heron_TravelWithZeppelin : DefaultStoryBehaviour
{
    protected override void AfterDialogActions( DialogMessageArgs args )
    {
        if( args.dialog != DialogNames.QA3_HeronTravelWithZeppelin )
        {
            return;
        }

        string targetSceneName = MonoSingleton< GameController >.Instance.CurrentScene == GlobalNames.QuestieLand ? GlobalNames.QuestieEdge : GlobalNames.QuestieLand;

        if( args.node == 3 )
        {
            MonoSingleton< GameController >.Instance.LoadScene( targetSceneName, "AfterZeppelinSpawn" );
        }
    }
}
