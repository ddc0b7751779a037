/*
 * A ScriptableObject asset, created from the editor menu, that holds the game mode flags, the
 * lives and the number of easy obstacles for this game, on top of the GameParams base. The
 * controller lowers AmountOfLives during play, so it works on a copy rather than the asset.
 */
using UnityEngine;

[CreateAssetMenu(menuName = "Minigame Params/Vliegende Vogel Params")]
public class DeVliegendeVogelParams : GameParams
{
    [SerializeField]
    private bool _canShootProjectiles;
    [SerializeField]
    private bool _isStory;
    [SerializeField]
    private int _amountOfLives = 1;
    [SerializeField]
    private int _amountOfEasyObstacles = 3;

    public bool CanShootProjectiles {
        get { return _canShootProjectiles; }
        set { _canShootProjectiles = value; }
    }

    public bool IsStory
    {
        get { return _isStory; }
        set { _isStory = value; }
    }

    public int AmountOfLives
    {
        get { return _amountOfLives; }
        set { _amountOfLives = value; }
    }

    public int AmountOfEasyObstacles
    {
        get { return _amountOfEasyObstacles; }
        set { _amountOfEasyObstacles = value; }
    }
}
