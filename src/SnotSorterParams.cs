/*
 * Asset created from the Minigame Params menu, holding the snot-sorter difficulty (default Hard)
 * and amount per bowl (default 3) behind plain get/set properties.
 */
using UnityEngine;

[CreateAssetMenu(menuName = "Minigame Params/Snotsorteer Params")]
public class SnotSorterParams : GameParams
{
    [SerializeField]
    private SnotSorterDifficulty _difficulty = SnotSorterDifficulty.Hard;

    public SnotSorterDifficulty Difficulty
    {
        get { return _difficulty; }
        set { _difficulty = value; }
    }

    [SerializeField]
    private int _amountPerBowl = 3;

    public int AmountPerBowl
    {
        get { return _amountPerBowl; }
        set { _amountPerBowl = value; }
    }
}
