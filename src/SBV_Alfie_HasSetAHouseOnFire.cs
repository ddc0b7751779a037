/*
 * Reacts to each update of VA4_HelpAlfieWand by starting a coroutine. The coroutine has Alfie play
 * his magic, waits three seconds, turns the crocodile white and then forces a loader check. The
 * listener lives from DoInit until OnDisable.
 */
using System.Collections;
using Lornevel;
using Lornevel.Story;
using UnityEngine;

public class SBV_Alfie_HasSetAHouseOnFire : DefaultStoryBehaviour
{
    #region Protected methods
    
    protected override void DoInit()
    {
        base.DoInit();

        Messenger.AddListener<QuestMessageArgs>(Messages.QuestUpdated, OnQuestUpdated);
    }

    void OnDisable()
    {
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestUpdated, OnQuestUpdated);
    }

    void OnQuestUpdated(QuestMessageArgs args)
    {
        if (args.quest.Id == (int)QuestId.VA4_HelpAlfieWand)
        {
            StartCoroutine(TestNextWand());
        }
    }

    private IEnumerator TestNextWand()
    {
        var alfie = GetComponent<Alfie>();
        alfie.PlayWithMagic();

        yield return new WaitForSeconds(3f);

        var crocodile = GameController.Story.ActorMan.FindActorByObjectId(ActorId.Crocodile);
        crocodile.ActorInstance.GetComponent<CrocodileColorChangeBehaviour>().
            SetColorCrocodile(CrocodileColorChangeBehaviour.CrocodileColors.White,false);

        // The loader check comes last, so the next behaviour is chosen only after the colour
        // change.
        Actor.ForceLoaderCheck();
    }

    #endregion
}
