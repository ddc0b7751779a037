/*
 * Decides once, in Awake, whether the mask object is shown. The decision uses quest progress and
 * the current scene.
 */
using System.Linq;
using UnityEngine;

public class PlanetapieTimeMaskToggler : MonoBehaviour
{
    public GameObject mask;
	public void Awake()
	{
        QuestManager questMan = GameController.Story.QuestMan;
        string currentLocation = GameController.Instance.CurrentScene;
        string[] timedPlanetNames =
        {
            GlobalNames.PlanetapieJangwa,
            GlobalNames.PlanetapieCyrimexSchool,
            GlobalNames.PlanetapieOfficeSpybond
        };

        //  1ste tijddief
        bool onTimedPlanetPreThermoRemoval =
            !questMan.IsCompleted(QuestId.PA2_DismantleTimeThermosOne) &&
            timedPlanetNames.Contains(currentLocation);
        //  2de tijddief
        bool onJismondi =
            !questMan.IsCompleted(QuestId.PA4_DismantleTimeThiefTwo) &&
            currentLocation == GlobalNames.PlanetapieJismondi;

        // Example: in the Cyrimex school scene before the first thermos quest is completed, the
        // mask is shown. In Jismondi after the second quest is completed, it is hidden.
        bool applyMask = onTimedPlanetPreThermoRemoval || onJismondi;
        // Because this runs only in Awake, a quest completed while the object lives leaves the
        // mask unchanged.
        mask.SetActive(applyMask);
	}
}
