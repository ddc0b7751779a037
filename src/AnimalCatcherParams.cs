/*
 * Parameter asset for the animal catcher minigame, holding a settable number.
 */
using UnityEngine;

[CreateAssetMenu(menuName = "Minigame Params/Animal Catcher Params")]
public class AnimalCatcherParams : GameParams
{
    public int ChosenNumber { get; set; }
}
