/*
 * ScriptableObject asset type for time thief minigame parameters, creatable from the asset menu.
 */
using UnityEngine;

[CreateAssetMenu(menuName = "Minigame Params/Time Thief Params")]
public class TT_Params : GameParams { }
