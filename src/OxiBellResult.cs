/*
 * Settings asset for the Oxi Bells game that stores a single value, the point in the game, exposed
 * through PointInGame.
 */
using UnityEngine;
using System.Xml.Serialization;
using Lornevel;

[CreateAssetMenu(menuName = "Minigame Params/Oxi Bells Params")]
public class OxiBellResult : GameParams {

    [SerializeField] private OxiBellsPointInGame _pointInGame;

    public OxiBellsPointInGame PointInGame
    {
        get
        {
            return _pointInGame;
        }

        set
        {
            _pointInGame = value;
        }
    }

}
