/*
 * Ties a campfire to its saved islit flag. DoInit lights or puts out the fire from that flag.
 * FireHasBeenLit saves the flag and, while the fire quest is still open, completes its condition
 * in the same request.
 */
using System.Collections.Generic;
using Lornevel.Story;
using UnityEngine;

[RequireComponent(typeof(CampfireBehaviour))]
public class SBDAct2CampfireBehaviour : StoryBehaviour
{
    private void FireHasBeenLit()
    {
        StateSaveRequest cmd = new StateSaveRequest();
        Actor.State.SetBool("islit", true);
        cmd.Add(Actor.State);

        if (!GameController.Story.QuestMan.IsCompleted(QuestId.DA2_MakeFire))
        {
            GameController.Story.QuestMan.CompleteCondition(QuestId.DA2_MakeFire, QuestConditions.DA2_MakeFire.MadeFire, cmd);
            // The thank-you dialog runs in the save callback, only after the request completes.
            cmd.Execute(delegate(StateSaveRequest result)
            {
                Dictionary<string, Texture2D> dialogPortraits = GameObject.Find(SBD_DierieACT2.DialogPortraitsPath)
                    .GetComponent<DialogPortraitContainer>().AsDictionary;
                GameController.Story.DialogMan.StartDialog(DialogNames.DA2M3_BerenDankVoorVuur, dialogPortraits);
            });
        }
        else
            cmd.Execute();
    }

    protected override void DoInit()
    {
        bool wasLit = Actor.State.GetBool("islit");
        if (wasLit)
            gameObject.GetComponent<CampfireBehaviour>().SetOnFire();
        else
            gameObject.GetComponent<CampfireBehaviour>().PutFireOut();
    }
}
