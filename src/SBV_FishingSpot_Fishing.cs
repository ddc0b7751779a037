/*
 * Runs a fishing spot where the player hands in a baited fishing rod once, recorded as the hasrod
 * flag in the actor state. Afterwards, each click either collects a fish from FishingRodSpot into
 * the backpack or, if none is ready, speaks a waiting oneliner. A BackpackItemTarget use icon is
 * added only while no rod is placed and the baited rod is in the backpack. A broadcast message
 * removes that icon from every enabled spot once the rod is handed in. Caught fish are steered so
 * neither salmon nor tuna gets more than two ahead in the backpack.
 */
using UnityEngine;
using System.Linq;
using Lornevel;
using Lornevel.Story;

public class SBV_FishingSpot_Fishing : StoryBehaviour
{
    /// <summary>
    /// This text is only a Messenger message key, so every enabled fishing spot hears the hand-in.
    /// </summary>
    private static readonly string FishingRodHandedIn = "The fishing rod was placed right on the fishingspot.";

    private BackpackItemTarget target;
    private FishingRodSpot fishingRodSpot;
    /// <summary>
    /// Static, so all fishing spots share one playlist, built once in Awake from the names
    /// WaitingForFish0 to WaitingForFish2.
    /// </summary>
    private static Playlist<string> WaitingForFishOneliners; 

    /// <summary>
    /// Kept in the actor state rather than a field; OnItemPicked adds that state to the save
    /// request after setting it.
    /// </summary>
    bool HasRod
    {
        get { return Actor.State.GetBool("hasrod"); }
        set { Actor.State.SetBool("hasrod", value); }
    }

    protected override void DoInit()
    {
        fishingRodSpot = Actor.ActorInstance.GetComponent<FishingRodSpot>();
        fishingRodSpot.ShowRod(HasRod);

        // At init the icon is only considered while VA1_MakeSushipieYuki is assigned;
        // OnBackpackChanged does not check the quest.
        if (GameController.Story.QuestMan.IsAssigned(QuestId.VA1_MakeSushipieYuki))
        {
            AddUseIconIfNeeded();
        }

        
    }

    void Awake()
    {
        if (WaitingForFishOneliners == null)
            WaitingForFishOneliners = new Playlist<string>(Enumerable.Range(0, 3).Select(i => "WaitingForFish" + i));
    }

    void OnEnable()
    {
        Messenger.AddListener(Messages.BackPackChanged, OnBackpackChanged);
        Messenger.AddListener(FishingRodHandedIn, OnFishingRodHandedIn);
    }

    void OnDisable()
    {
        Messenger.RemoveListener(Messages.BackPackChanged, OnBackpackChanged);
        Messenger.RemoveListener(FishingRodHandedIn, OnFishingRodHandedIn);
    }

    void OnFishingRodHandedIn()
    {
        if (target != null)
            Destroy(target);
    }

    void OnBackpackChanged()
    {
        if (GameController.Story.BackPack.ContainsActorByObjectId(ActorId.FishingRodWithBait))
        {
            // Unsubscribes the first time the baited rod is seen, so later backpack changes no
            // longer try to add the icon.
            Messenger.RemoveListener(Messages.BackPackChanged, OnBackpackChanged);
            AddUseIconIfNeeded();
        }
    }

    public void AddUseIconIfNeeded()
    {
        // Together these checks stop a second target component from being added and keep the icon
        // away once the rod is placed.
        if (!HasRod && target == null && GameController.Story.BackPack.ContainsActorByObjectId(ActorId.FishingRodWithBait))
        {
            target = gameObject.AddComponent<BackpackItemTarget>();
            target.Init(Info.UseIconAnchor, ActorId.FishingRodWithBait);
        }
    }

    void OnItemPicked(ItemPickedParams ipp)
    {
        // The flag and the actor state go into the request before the rod is removed. The callback
        // then re-checks the loader, drops the icon and notifies the other spots once the request
        // reports its result.
        HasRod = true;
        ipp.ssr.Add(Actor.State, false);

        GameController.Story.BackPack.Remove(ipp.pickedItem.Id, ipp.ssr);
        ipp.ssr.AddCallback(result =>
            {
                Actor.ForceLoaderCheck();
                Destroy(target);
                Messenger.Broadcast(FishingRodHandedIn);
            });
        
    }

    protected override void OnClickInRange()
    {
        // A false result means no fish is ready yet, so the next waiting oneliner plays instead of
        // a catch.
        if (!fishingRodSpot.CollectFish())
        {
            PlayerOneliners.SpeakOneliner(WaitingForFishOneliners.Next(),1.0f,true);
            return; // wait for fish!
        }

        int amountOfTunas = GameController.Story.BackPack.GetActorsWithObjectId(ActorId.Tuna).Count();
        int amountOfSalmons = GameController.Story.BackPack.GetActorsWithObjectId(ActorId.Salmon).Count();

        // A positive diff means more salmon. For example, 3 salmon and 1 tuna give diff 2, so a
        // tuna is added; with diff from -1 to 1 the kind is picked at random.
        int diff = amountOfSalmons - amountOfTunas;

        if (diff > 1)
        {
            AddFishToBackPack(ActorId.Tuna);
        }
        else if (diff < -1)
        {
            AddFishToBackPack(ActorId.Salmon);
        }
        else
        {
            // With int bounds, Random.Range excludes the maximum, so this yields only 0 or 1 and
            // one of the two cases always runs.
            switch (Random.Range(0, 2))
            {
                case 0:
                    AddFishToBackPack(ActorId.Tuna);
                    break;
                case 1:
                    AddFishToBackPack(ActorId.Salmon);
                    break;
            }
        }
    }

    private void AddFishToBackPack(ActorId fishId)
    {
        // An existing actor of that kind is used as the template for a new actor. The new actor is
        // added through its own save request, which is executed immediately.
        var fish = GameController.Story.ActorMan.FindActorByObjectId(fishId);
        fish = GameController.Story.ActorMan.CreateNewActor(fish);
        StateSaveRequest ssr = new StateSaveRequest();
        fish.AddToBackPack(ssr, AddToBackpackAcquireOption.Always);
        ssr.Execute();

    }
}
