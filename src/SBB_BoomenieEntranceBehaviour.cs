/*
 * Shared base for the act-specific Boomenie entrance components. Each act subclass calls
 * InitializeBoomenieEntrance first in Start, because the sale helpers read the shop and actorMan
 * fields it fills. Initialization also turns two scene anchors into backpack-item targets for the
 * mini scope, and picking one loads a Boomenie sub-scene. The other helpers toggle scene objects
 * found by name, or queue sales into a StateSaveRequest that the caller supplies and executes.
 */
using Lornevel;
using Lornevel.Story;
using UnityEngine;

public class SBB_BoomenieEntranceBehaviour : MonoBehaviour {
    protected void InitializeBoomenieEntrance()
    {
        shop = GameController.Story.ShopMan.GetShop(ShopId.Esmeralda);
        actorMan = GameController.Story.ActorMan;
        CreateMiniscoopTarget(KoboldColonyAnchor);
        CreateMiniscoopTarget(ElfHeightAnchor);
    }

    /// <summary>
    /// An anchor object that is missing is skipped silently, so the scene then gets only the other
    /// target. The target is set to report picks to this component's GameObject.
    /// </summary>
    private void CreateMiniscoopTarget(string anchor)
    {
        GameObject anchorObject = GameObject.Find(anchor);
        if (anchorObject == null)
            return;
        BackpackItemTarget comp = anchorObject.AddComponent<BackpackItemTarget>();
        comp.Init(anchorObject.transform, ActorId.MiniScope);
        comp.itemPickedTarget = gameObject;
    }
    
    private void OnItemPicked(ItemPickedParams pickedParams)
    {
        // Chooses the destination by the picked target's name: the kobold anchor loads the kobold
        // colony scene, and any other target loads the elf height scene. Both arrive at SpawnName.
        MonoSingleton<GameController>.Instance.LoadScene(pickedParams.targetObject.name == KoboldColonyAnchor ? GlobalNames.BoomenieKoboldColonySceneName : GlobalNames.BoomenieElfHeightSceneName, SpawnName);
    }
    
    protected void SetBeehiveCollider(bool isBlocking)
    {
        GameObject beehiveCol = GameObject.Find(SBB_BoomenieEntranceBehaviour.beehiveCol);
        // The argument goes straight to SetActive, so false removes the blocker.
        beehiveCol.SetActive(isBlocking);
    }

    protected void SetFlowerCollider(bool isBlocking)
    {
        GameObject flowerCol = GameObject.Find(BlockageName);
        flowerCol.SetActive(isBlocking);
    }

    protected void TrySetForSale(string id, StateSaveRequest ssr)
    {
        // Skips actors that are already in the shop or already bought (their ispurchased flag).
        // Running this on every scene load therefore neither duplicates an item nor offers a
        // bought one again.
        if (shop.ContainsActor(id))
            return;
        Actor actor = actorMan.GetActorByStateId(id);
        if (actor.State.GetBool("ispurchased"))
            return;
        shop.SetForSale(actor, ssr);
    }

    protected void SetCleanWaterfall()
    {
        GameObject waterfall = GameObject.Find(waterStates);
        // Leaves exactly one of the three waterfall children active, which here is the clean one.
        waterfall.FindChild(DryWaterfall).SetActive(false);
        waterfall.FindChild(DirtyWaterfall).SetActive(false);
        waterfall.FindChild(CleanWaterfall).SetActive(true);
    }
    
    public static readonly string KoboldColonyAnchor = "koboldUseIconAnchor";
    public static readonly string ElfHeightAnchor = "elfenColonyUseIconAnchor";
    public static readonly string SpawnName = "gamestarter";
    public static readonly string beehiveCol = "beehiveGroundedColl";
    public static readonly string BlockageName = "FlowerBlockage";

    /// <summary>
    /// Filled by InitializeBoomenieEntrance and null until it runs.
    /// </summary>
    protected Shop shop;
    protected ActorManager actorMan;

    protected static readonly string DirtyWaterfall = "dirty";
    protected static readonly string CleanWaterfall = "clean";
    protected static readonly string DryWaterfall = "dry";

    protected static readonly string waterStates = "WaterStates";
}
