/*
 * Lives are serialized, so each asset can set its own starting count.
 */
using UnityEngine;

[CreateAssetMenu(menuName = "Minigame Params/Teddie Ninja Params")]
public class TeddieNinjaParams : GameParams
{
    [SerializeField]
	private int _amountOfLives = 3;
    public int AmountOfLives
    {
        get { return _amountOfLives; }
        set { _amountOfLives = value; }
    }
}
