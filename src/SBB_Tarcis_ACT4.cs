/*
 * Tarcis' act 4 behaviour around the earring game: clicking plays his dialog, and its end starts a
 * random story level of the earring game. That game returns to this scene at
 * "AfterEarringGameSpawn". On the next init, a won game's parameters add Esmeralda's earring to
 * the backpack, and once that save request finishes the highlight is cleared and a loader check is
 * forced.
 */
using System;

using Lornevel;
using Lornevel.Story;

using UnityEngine;

public class SBB_Tarcis_ACT4 : StoryBehaviour
{
    private static readonly string SpawnName = "AfterEarringGameSpawn";
    
    protected override void DoInit()
    {
        Actor.Highlighted = true;
        EarringGameParams par = MonoSingleton<GameController>.Instance.GetSceneParam() as EarringGameParams;
        // Only a scene param of type EarringGameParams with HasWon set counts; any other param, or
        // none, leaves Tarcis highlighted for another try.
        if (par != null && par.HasWon)
        {
            var earring = GameController.Story.ActorMan.GetActorByStateId(InstanceIds.EarringEsmeralda);
            var ssr = new StateSaveRequest();
            earring.AddToBackPack(ssr, AddToBackpackAcquireOption.WhenNew);
            ssr.Execute(result =>
            {
                Actor.Highlighted = false;
				Actor.ForceLoaderCheck();
            });
        }
    }
    
    protected override void OnClickInRange()
    {
        Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
        GameController.Story.DialogMan.StartDialog(Actor.CurrentDialog);
    }

    private void OnDialogFinished(DialogMessageArgs args)
    {
        if (args.dialog != Actor.CurrentDialog)
        {
            return;
        }

        Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);

        // Unity's integer Range excludes the upper bound, so the roll is 1, 2 or 3, and the level
        // is GameEarring with that number appended.
        int randomInt = UnityEngine.Random.Range(1, 4);
        EarringGameParams gamePar = ScriptableObject.CreateInstance<EarringGameParams>();
        gamePar.IsStoryGame = true;
        gamePar.Level = GlobalNames.GameEarring + randomInt;
        MonoSingleton<GameController>.Instance.StartGame(GlobalNames.GameEarring, SpawnName, MonoSingleton<GameController>.Instance.CurrentScene,true, gamePar);
    }
}
