using UnityEngine;

/// <summary>
/// The object that rides inside a FallingObjectBehaviour's container; its type says which bowl
/// it belongs in.
/// </summary>
public class BoogerBaseBehaviour : MonoBehaviour
{
    public BoogerType boogerType;

    public BaseFallingObjectGameController Controller { protected get; set; }
}
