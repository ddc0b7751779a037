/// <summary>
/// Holds Kuurkweker idle in the aquatic lab at KuurkwekerSpawn with no behaviour. It is ready for
/// the analyse-sample loader once AA3_AnalyseSamplePortAquas is assigned.
/// </summary>
public class SBA_Kuurkweker_StartAct3_Loader : StoryBehaviourLoader
{
		public override bool IsReadyForNextBehaviour { get { return QuestMan.IsAssigned(QuestId.AA3_AnalyseSamplePortAquas); } }
        protected override string NextStoryStateLoader { get { return "SBA_Kuurkweker_AnalyseSamplePortAquas_Loader"; } }
        public override void SetActiveStoryState()
        {
			Actor.State.CurrentScene = GlobalNames.AquaticLabSceneName;
			Actor.State.SpawnPoint = "KuurkwekerSpawn";
			Actor.State.CurrentBehaviour = string.Empty;
        }
}
