/*
 * Scene parameter asset for this game. The mode defaults to Mole, which makes GridController spawn
 * the digging mole.
 */
using UnityEngine;
using Lornevel;

[CreateAssetMenu(menuName = "Minigame Params/Lekkende Leiding Params")]
public class LekkendeLeidingParams : GameParams
{
    [SerializeField]
    private LekkendeLeidingMode _gameMode = LekkendeLeidingMode.Mole;

    public LekkendeLeidingMode GameMode
    {
        get { return _gameMode; }
        set { _gameMode = value; }
    }
}
