/*
 * Toggles the castle object and shows only the first N knights of an ordered array.
 */
using UnityEngine;

public class AballonCastle : MonoBehaviour
{
    public GameObject castle;

    public GameObject[] knights;

    public void SetCastleVisible(bool visible)
    {
        castle.SetActive(visible);
    }

    public void UpdateKnightVisual(int visibleKnightCount)
    {
        for (int i = 0; i < knights.Length; i++)
        {
            // With count 2 and four knights, indices 0 and 1 show; a count of 0 or less hides them
            // all.
            knights[i].SetActive(i < visibleKnightCount);
        }
    }
}
