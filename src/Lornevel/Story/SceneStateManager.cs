/*
 * Keeps scene states by name, each built from a pair of JSON objects, and lets callers look up the
 * state for a named scene or for GameController's current scene. StartSceneBehaviour resolves the
 * scene's current behaviour name to a type, adds it as a component on a new GameObject, and keeps
 * that object as CurrentSceneBehaviourObject. OnPreSceneLoad drops that reference before the next
 * scene loads.
 */
using System;
using System.Collections.Generic;
using Lornevel;
using UnityEngine;

namespace Lornevel.Story
{
    /// <summary>
    /// This class manages state per scene
    /// </summary>
    public class SceneStateManager
    {
        private readonly Dictionary<string, SceneState> sceneStates = new Dictionary<string, SceneState>();

        public GameObject CurrentSceneBehaviourObject { get; private set; }

        private void Start()
        {
            Messenger.AddListener(Messages.PreSceneLoad, OnPreSceneLoad);
        }

        private void OnPreSceneLoad()
        {
            CurrentSceneBehaviourObject = null;
        }

        public void AddSceneState(JSONObject state, JSONObject data)
        {
            var sstate = new SceneState(state, data);

            // On a duplicate name the error is logged and the state added first stays in the map.
            if (sceneStates.ContainsKey(sstate.Name))
            {
                Debug.LogError(String.Format("A duplicate scene state was found: {0}", sstate.Name));
            }
            else
            {
                sceneStates.Add(sstate.Name, sstate);
            }
        }

        public SceneState GetSceneState(string sceneName)
        {
            if (sceneStates.ContainsKey(sceneName))
                return sceneStates[sceneName];

            // Unknown scene names give null, so callers such as GetCurrentSceneState must check
            // for it.
            return null;
        }

        public SceneState GetCurrentSceneState()
        {
            return GetSceneState(GameController.Instance.CurrentScene);
        }

        public void StartSceneBehaviour(string scene)
        {
            if (!sceneStates.ContainsKey(scene) || !sceneStates[scene].HasBehaviour)
                return;

            var go = new GameObject("SceneBehaviour");
            // Type.GetType takes the stored behaviour string as a type name; if it cannot resolve
            // it, the method returns before CurrentSceneBehaviourObject is set.
            var t = Type.GetType(sceneStates[scene].CurrentBehaviour);

            if (t == null)
                return;

            go.AddComponent(t);

            CurrentSceneBehaviourObject = go;
        }
    }
}
