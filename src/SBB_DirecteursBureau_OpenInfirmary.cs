/*
 * Opens the infirmary door in the director's office and reports itself as a loaded scene loadable.
 * It then shows only the stuffed animal named in the scene state. The door opens the same way as
 * the corridor doors: the inactive child is hidden, the active one shown, and pathfinding
 * refreshed.
 */
using Lornevel;
using UnityEngine;

public class SBB_DirecteursBureau_OpenInfirmary : MonoBehaviour, ISceneLoadable {
    private static readonly string InfirmaryMasterName = "InfirmaryMaster";
    private static readonly string DisabledName = "InfirmaryInactive";
    private static readonly string ActiveName = "InfirmaryActive";
    private static readonly string StuffedAnimalContainer = "StuffedAnimals";
    bool finished;
    /// <summary>
    /// Becomes true right after the door opens, before the stuffed animal is chosen.
    /// </summary>
    public bool IsLoadableLoaded { get { return finished; } }
    public bool UnregisterWhenFinished { get { return true; } }

    private void Start()
    {
        MonoSingleton<GameController>.Instance.RegisterLoadable(this);

        GameObject masterDoor = GameObject.Find(InfirmaryMasterName);
        masterDoor.transform.Find(DisabledName).gameObject.SetActive(false);
        masterDoor.transform.Find(ActiveName).gameObject.SetActive(true);
        masterDoor.GetComponent<Pathfinding.GraphUpdateScene>().Apply();
        finished = true;
        ToggleBabyDragonStuffedAnimal();
    }

    public void ToggleBabyDragonStuffedAnimal()
    {
        SceneState curState = GameController.Story.SceneStateMan.GetCurrentSceneState();
        // With no dragonStuffedAnimal value saved, the stuffed animals keep their scene defaults.
        if (!curState.HasValue("dragonStuffedAnimal"))
            return;
        string correctAnimal = curState.GetString("dragonStuffedAnimal");
        var animalTransform = GameObject.Find(StuffedAnimalContainer).transform;
        // Example: a saved value equal to one child's name leaves that child active and every
        // sibling inactive. A value matching no child hides them all.
        foreach (Transform child in animalTransform.transform)
            child.gameObject.SetActive(child.name == correctAnimal);
    }
}
