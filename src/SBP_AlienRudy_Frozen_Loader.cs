/*
 * Places frozen Alien Rudy in PlanetapieJismondi and gives SBP_AlienRudy_Frozen once his appeared
 * flag is saved, else the appearing behaviour; ready for the still-frozen loader when
 * PA3_RemoveTelepolserAlienRudy is completed.
 */
using UnityEngine;
using Lornevel;
using Lornevel.Story;

public class SBP_AlienRudy_Frozen_Loader : StoryBehaviourLoader {
    protected override string NextStoryStateLoader {
        get { return "SBP_AlienRudy_StillFrozen_Loader"; }
    }

    public override bool IsReadyForNextBehaviour {
        get { return QuestMan.IsCompleted(QuestId.PA3_RemoveTelepolserAlienRudy); }
    }

    protected override bool ActiveInStory {
        get { return SBP_AlienRudy_AppearingInJismondi.Appeared; }
    }

    public override void SetActiveStoryState() {
        Actor.State.CurrentScene = GlobalNames.PlanetapieJismondi;
        Actor.State.SpawnPoint = "AlienRudyFrozenSpawn";
        if (ActiveInStory) {
            Actor.State.CurrentBehaviour = "SBP_AlienRudy_Frozen";
        } else {
            Actor.State.CurrentBehaviour = "SBP_AlienRudy_AppearingInJismondi";
        }
    }
}
