/*
 * Sets the baby dragon's body material and its blanket material once the story state has loaded.
 * With babyDragonEqualsVoteData on, it reads a colour and a sex from the "babyvote" object in the
 * current scene state. Those values are applied only if both keys exist. With the flag off, it
 * always applies the girl blanket and the colour "Pink".
 */
using System;
using System.Collections;
using System.Linq;
using Lornevel;
using Lornevel.Story;

using UnityEngine;

public class BabyDragonMaterialController : MonoBehaviour {

    private static readonly string pandaGambleObjectName = "babyvote";
    private static readonly string pandaGambleColorName = "color";
    private static readonly string pandaGambleIsMaleName = "ismale";

    #region Editor Fields
    public GameObject babyDragon;
    public GameObject blanket;
    public Material boyMaterial;
    public Material girlMaterial;
    /// <summary>
    /// Maps a colour id to a dragon material; the first entry also serves as the fallback.
    /// </summary>
    public BabyColorContainer[] babyColors;
    public bool babyDragonEqualsVoteData;
    #endregion
    #region MonoBehaviour Callbacks
    IEnumerator Start() {
        // Wait till the story state is loaded.
        while (!GameController.Story.IsStoryStateLoaded)
            yield return null;

        if (babyDragonEqualsVoteData) {
            SceneState sceneState = GameController.Story.SceneStateMan.GetCurrentSceneState();
            JSONObject pandaGambleObject = sceneState.GetObject(pandaGambleObjectName);

            // If either key is missing, nothing is changed and the materials already on the
            // renderers remain.
            if (pandaGambleObject.ContainsKey(pandaGambleColorName) && pandaGambleObject.ContainsKey(pandaGambleIsMaleName)) {
                string color = pandaGambleObject.GetString(pandaGambleColorName);
                bool isMale = pandaGambleObject.GetBoolean(pandaGambleIsMaleName);

                var behaviour = GetComponent<BabyDragonMaterialController>();
                behaviour.SetBoy(isMale);
                behaviour.SetColor(color);
            }
        } else {
            var behaviour = GetComponent<BabyDragonMaterialController>();
            behaviour.SetBoy(false);
            behaviour.SetColor("Pink");
        }
    }
    #endregion
    #region Helpers
    void SetBoy(bool isBoy) {
        blanket.GetComponent<Renderer>().material = isBoy ? boyMaterial : girlMaterial;
    }

    void SetColor(string color) {
        // Matches the id exactly and case-sensitively. An unknown colour falls back to the first
        // entry's material, so babyColors needs at least one entry, or First throws.
        BabyColorContainer colorContainer = babyColors.FirstOrDefault(c => c.id == color);

        Material material = colorContainer == null ? babyColors.First().material : colorContainer.material;
        babyDragon.GetComponent<Renderer>().material = material;

    }

    [Serializable]
    public class BabyColorContainer {
        public string id;
        public Material material;
    }
    #endregion
}
