/*
 * Switches a witch house between its normal and melted models by activating one object and
 * deactivating the other. Any other enum value changes nothing.
 */
using UnityEngine;

public class WitchHouse : MonoBehaviour 
{
    public enum HouseStates { Normal, Melted }

    public GameObject normal;
    public GameObject melted;

    public void SetState(HouseStates state)
    {
        switch (state)
        {
            case HouseStates.Normal:
                normal.SetActive(true);
                melted.SetActive(false);
                break;
            case HouseStates.Melted:
                normal.SetActive(false);
                melted.SetActive(true);
                break;
        }
    }
}
