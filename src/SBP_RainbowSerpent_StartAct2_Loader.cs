/*
 * Places the Rainbow Serpent at its Jangwa spawn with no behaviour. It becomes ready for the
 * return-the-original-fire loader once the symbol rock's static flag reports a click. That flag is
 * not a quest, so Awake listens for the symbol-clicked message and OnDestroy stops listening.
 */
using Lornevel;
using Lornevel.Story;

    public class SBP_RainbowSerpent_StartAct2_Loader : StoryBehaviourLoader
    {
        protected override string NextStoryStateLoader
        {
            get { return "SBP_RainbowSerpent_WantsYourToReturnTheOriginalFire_Loader"; }
        }

        public override bool IsReadyForNextBehaviour
        {
            get { return SBP_SymbolRockRainbowSerpent_Active.SymbolHasBeenClicked; }
        }

        public override void SetActiveStoryState()
        {
            Actor.State.CurrentScene = GlobalNames.PlanetapieJangwa;
            Actor.State.SpawnPoint = "RainbowSerpentSpawn";
            Actor.State.CurrentBehaviour = string.Empty;
        }

        private void Awake()
        {
            Messenger.AddListener(SBP_SymbolRockRainbowSerpent_Active.SymbolClickedMessage, OnSymbolClicked);
        }

        private void OnDestroy()
        {
            Messenger.RemoveListener(SBP_SymbolRockRainbowSerpent_Active.SymbolClickedMessage, OnSymbolClicked);
        }

        private void OnSymbolClicked()
        {
            // Forcing a loader check on the click lets IsReadyForNextBehaviour see the flag right
            // away.
            Actor.ForceLoaderCheck();
        }
    }
