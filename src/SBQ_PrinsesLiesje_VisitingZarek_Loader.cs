/*
 * Parks the princess at PrinsesLiesjeAtCave in the edge scene with behaviour and dialog cleared.
 * ActiveInStory is always true, and readiness is act-based: act 4 gives false, while act 5 or
 * later stores the throne-polishing loader.
 */
using System.Diagnostics.CodeAnalysis;
using Lornevel.Story;
using UnityEngine;

[SuppressMessage("ReSharper", "UnusedType.Global")]
public class SBQ_PrinsesLiesje_VisitingZarek_Loader
    : StoryBehaviourLoader
{
    protected override bool ActiveInStory => true;

    public override bool IsReadyForNextBehaviour => GameController.Story.CurrentAct > 4;

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.QuestieEdge;
        Actor.State.SpawnPoint = "PrinsesLiesjeAtCave";
        Actor.State.CurrentBehaviour = string.Empty;
        Actor.State.CurrentDialog = string.Empty;
    }

    public override void SetNextStoryState()
    {
        Actor.State.Loader = "SBQ_PrinsesLiesje_GiveMissionPolishThrone_Loader";
        StateSaveRequest.SaveState(Actor.State);
    }
}
