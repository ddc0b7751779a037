/*
 * Sets a monkey's oneliner group and its happy or hungry look from the DA1_FeedMonkeys quest. Once
 * the quest is done, monkeys marked hideafterda1 are removed instead.
 */
using Lornevel;
using Lornevel.Story;
using UnityEngine;

public class SBD_HungreyMonkey : StoryBehaviour
{
    private static readonly string HideAfterDA1Prop = "hideafterda1";

    protected override void DoInit()
    {
        bool questCompleted = GameController.Story.QuestMan.IsCompleted(QuestId.DA1_FeedMonkeys);

        // this overrules everything
        if (questCompleted && Actor.State.GetBool(HideAfterDA1Prop))
        {
            // remove
            Actor.State.CurrentScene = string.Empty;
            Actor.State.SpawnPoint = string.Empty;
            StateSaveRequest.SaveState(Actor.State);
            Destroy(gameObject);
            return;
        }

        // restore oneliner group if bmonkey
        if (Actor.State.GetBool("isBmonkey"))
        {
            // A monkey marked as Bmonkey is set back to group 2, and the quest increment below
            // makes it 3 once the monkeys are fed.
            Actor.State.OnelinerGroup = 2;
        }

        if (questCompleted)
        {
            Actor.State.OnelinerGroup++;
        }

        actorOneliners.enabled = true;

        if (questCompleted)
        {
            GetComponent<Monkey>().SetHappy();
        }
        else
        {
            GetComponent<Monkey>().SetHungry();
        }
    }
}
