/*
 * A creatable settings asset for this minigame that adds a serialized story-mode flag, exposed
 * through IsStory, to the shared game parameters.
 */
using UnityEngine;
using Lornevel;

[CreateAssetMenu(menuName = "Minigame Params/Averechtse Regendans Params")]
public class RaindanceParams : GameParams
{
    [SerializeField]
    private bool _isStory;

    

    public bool IsStory
    {
        get { return _isStory; }
        set { _isStory = value; }
    }
}
