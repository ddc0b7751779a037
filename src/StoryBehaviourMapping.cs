/*
 * Adds a component by its type name and returns it as a StoryBehaviour, or null.
 */
using System;
using UnityEngine;

public static class StoryBehaviourMapping {
    public static StoryBehaviour AddStoryBehaviour(this GameObject go, string behaviourName) {
        return go.AddComponent(Type.GetType(behaviourName)) as StoryBehaviour;
    }
}
