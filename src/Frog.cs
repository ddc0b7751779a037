/*
 * On start, reads an optional SkinType number from the actor's state and puts the matching
 * material on the body renderer.
 */
using UnityEngine;

public class Frog : MonoBehaviour
{
    public Material[] skinTypes;
    public GameObject body;

    // Use this for initialization
    void Start()
    {
        var actorInfo = GetComponent<ActorInfo>();
        if (actorInfo == null) return;

        if (actorInfo.Actor.State.HasValue("SkinType"))
        {
            // The stored number is truncated to an int before it is used as an index.
            SetSkinType((int) actorInfo.Actor.State.GetNumber("SkinType"));
        }
    }

    private void SetSkinType(int skinIndex)
    {
        if (skinTypes == null || skinTypes.Length == 0) return;

        var bodyRenderer = body.GetComponent<Renderer>();
        if (bodyRenderer == null) return;

        // The index wraps, so with three skins a SkinType of 4 picks skinTypes[1].
        var index = skinIndex % skinTypes.Length;
        bodyRenderer.material = skinTypes[index];
    }
}
