/*
 * Reads the saved level progress, preferring a key tied to the profile's username over the shared
 * key. It then locks every button and unlocks the first buttons up to that progress, giving them
 * 1-based indices. StartGame shows the panel, waiting one frame at a time until Start has
 * finished.
 */
using UnityEngine;
using System.Collections;
using Lornevel;
using Lornevel.Networking;

public class RuimteRaadsel_LevelSelection : MonoBehaviour {

    public GameObject levelSelectionPanel;
    public RuimteRaadsel_LevelButton[] levelButtons;
    private Vector3 leftPos;
    private Vector3 rightPos;

    private int progress = 1;
    private bool started = false;

    // Use this for initialization
    public void Start () {

        levelSelectionPanel.SetActive(false);

        string id = "RuimteRaadsel_Progress";
        string userSpecificId = id;

        if (ProfileMan.HasProfile){
            userSpecificId += MonoSingleton<ProfileMan>.Instance.Profile.Username;
        }

        // A profile without its own key falls back to the shared key, and GetInt returns 0 when
        // that key is missing too, which the next check turns into 1.
        if (PlayerPrefs.HasKey(userSpecificId)){
            progress = PlayerPrefs.GetInt(userSpecificId);
        }
        else{
            progress = PlayerPrefs.GetInt(id); //default progress of player that never played
        }

        if (progress == 0){
            progress = 1;
        }

        leftPos.x -= 3f;
        rightPos.x += 3f;

        foreach (RuimteRaadsel_LevelButton rb in levelButtons) {
            rb.Init();
        }

        // For example, progress 3 unlocks buttons 0 to 2 with indices 1 to 3; progress beyond the
        // array length is skipped rather than indexed.
        for (int i = 0; i < progress; ++i){
            if (i >= levelButtons.Length){
                continue;
            }

            levelButtons[i].UnLock();
            levelButtons[i].index = i + 1;
        }

        started = true;
    }

    public void StartGame() {
        StartCoroutine(EnableSelectionPanel());
    }

    IEnumerator EnableSelectionPanel() {
        while (!started) {
            yield return null;
        }
        levelSelectionPanel.SetActive(true);
    }
}
