/*
 * Places Lycia at LyciaSpawn in PlanetapieNdotoKoloni with no behaviour. As soon as the letter
 * with fingerprints is in the backpack, it hands over to SBP_Lycia_WaitingForFingerprints_Loader.
 */
using Lornevel.Story;
using UnityEngine;

public class SBP_Lycia_StartAct2_Loader : StoryBehaviourLoader
{
    #region overwried properties and members
    protected override string NextStoryStateLoader
    {
        get { return "SBP_Lycia_WaitingForFingerprints_Loader"; }
    }

    public override bool IsReadyForNextBehaviour
    {
        get { return GameController.Story.BackPack.ContainsActorByObjectId(ActorId.LetterWithFingerprints); }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.PlanetapieNdotoKoloni;
        Actor.State.SpawnPoint = "LyciaSpawn";
        Actor.State.CurrentBehaviour = string.Empty;
    }
    #endregion
}
