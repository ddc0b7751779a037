    /// <summary>
    /// Final stage for the stair switch: IsReadyForNextBehaviour is always false, so no hand-off
    /// follows. While the stairs-activated flag is set, the switch runs the wait-to-lower behaviour
    /// at its Jangwa spawn. Once that behaviour clears the flag and forces an evaluation, the
    /// switch gets no behaviour.
    /// </summary>
    public class SBP_StairsShrineSwitch_WaitToLowerStairs_Loader : StoryBehaviourLoader
    {
        public override bool IsReadyForNextBehaviour
        {
            get { return false; }
        }

        protected override bool ActiveInStory
        {
            get { return SBP_StairsShrineSwitch_StartAct2.StairsAreActivated; }
        }

        public override void SetActiveStoryState()
        {
            Actor.State.CurrentScene = GlobalNames.PlanetapieJangwa;
            Actor.State.SpawnPoint = "StairsShrineSwitchSpawn";
            if (ActiveInStory)
            {
                Actor.State.CurrentBehaviour = "SBP_StairsShrineSwitch_WaitToLowerStairs";
            }
            else
            {
                Actor.State.CurrentBehaviour = string.Empty;
            }
        }
    }
