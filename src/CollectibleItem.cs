/*
 * Makes a story actor pickable: it is highlighted unless already in the backpack, and a click in
 * range while activated plays a pickup cue, adds it to the backpack and completes any pickup quest
 * condition through one state save request. Subclasses hook OnAddedToBackpack, which runs with
 * unhighlighting after the save executes.
 */
using System.Collections;
using Lornevel.Story;
using UnityEngine;

public class CollectibleItem : StoryBehaviour {

    private bool activated = true;

    protected override void DoInit()
    {
        if (!GameController.Story.BackPack.ContainsActor(Actor.Id))
            Actor.Highlighted = true;
    }

    protected override void OnClickInRange()
    {
        if (activated)
        {
            SendMessage("ItemCollected", SendMessageOptions.DontRequireReceiver);
            StartCoroutine(AddToBackPack());
        }
    }

    private IEnumerator AddToBackPack()
    {
        GameController.Instance.PlayerController.SendMessage("OnSoundCue", "pickup", SendMessageOptions.DontRequireReceiver);

        yield return new WaitForEndOfFrame(); // wait for the story to finish
        // One request gathers the backpack and quest changes so they are executed together.
        var ssr = new StateSaveRequest();

        Actor.AddToBackPack(ssr, AddToBackpackAcquireOption.WhenNew);

        if (Actor.State.QuestIdOnPickup != QuestId.None)
        {
            GameController.Story.QuestMan.CompleteCondition(Actor.State.QuestIdOnPickup, Actor.State.QuestConditionOnPickup, ssr);
        }

        ssr.Execute(result =>
        {
            OnAddedToBackpack();
            Actor.Highlighted = false;
        });
    }

    protected virtual void OnAddedToBackpack()
    {
    }

    public void SetActivated(bool isActivated)
    {
        this.activated = isActivated;
        Actor.Highlighted = isActivated;
    }
}
