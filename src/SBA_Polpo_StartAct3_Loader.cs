/// <summary>
/// Keeps Polpo idle in the abyss with no behaviour until Najade's no-result dialog has been
/// finished, which readies the make-potion loader.
/// </summary>
public class SBA_Polpo_StartAct3_Loader : StoryBehaviourLoader
{
		protected override string NextStoryStateLoader { get { return "SBA_Polpo_MakeHorriblePotion_Loader"; } }
		public override bool IsReadyForNextBehaviour	{ get { return GameController.Story.DialogMan.IsDialogFinished(DialogNames.AA3_NajadeNoResult); } }
        public override void SetActiveStoryState()
        {
			Actor.State.CurrentScene = GlobalNames.AquarieAbyss;
			Actor.State.SpawnPoint = "PolpoAbyssIdleSpawn";
			Actor.State.CurrentBehaviour = string.Empty;
        }
}
