/*
 * Shows tutorial panels one at a time, advancing on a click, then starts the game. Awake hides the
 * NPC and every panel. StartStartupScreen activates this object and runs the sequence as a
 * coroutine on the game system, so disabling this object does not stop it. A click counts only
 * when timeScale is nonzero and stays nonzero for the following 0.15 seconds, so clicks during a
 * pause do not advance.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class AnimalCatcherStartupScreen : MonoBehaviour
{
    [SerializeField] private GameObject _npc;

    [SerializeField] private List<GameObject> _tutorialParts = new List<GameObject>();

    private static readonly float WaitingTimeForNextImage = 0.15f;

    // Use this for initialization
    private void Awake()
    {
        if (_npc)
        {
            _npc.SetActive(false);
        }

        for (int i = 0; i < _tutorialParts.Count; i++)
        {
            _tutorialParts[i].SetActive(false);
        }
    }

    public void StartStartupScreen(AnimalCatcherGameSystem gameSystem)
    {
        gameObject.SetActive(true);
        gameSystem.StartCoroutine(ShowInstructions(gameSystem));
    }

    private IEnumerator ShowInstructions(AnimalCatcherGameSystem gameSystem)
    {
        if (_tutorialParts.Count > 0)
        {
            // StartCoroutine runs up to this yield in the same frame, so a mouse-down in the frame
            // the screen started is not read as a click.
            yield return null;
        
            for (int i = 0; i < _tutorialParts.Count; i++)
            {
                _tutorialParts[i].SetActive(true);
                //actually waiting for the next part to show
                while (true)
                {
                    if (Input.GetMouseButtonDown(0) &&
                        !Mathf.Approximately(Time.timeScale, 0))
                    {
                        // If timeScale becomes 0 during the short wait, the click is discarded and
                        // the same panel stays up.
                        bool goToNextImage = true;
                        float waitTime = WaitingTimeForNextImage;
                        while (waitTime > 0)
                        {
                            yield return null;
                            waitTime -= Time.deltaTime;
                            if (Mathf.Approximately(Time.timeScale, 0))
                            {
                                goToNextImage = false;
                                break;
                            }
                        }
                        if (goToNextImage)
                        {
                            break;
                        }
                    }

                    // Reactivated every frame in case something else hid the NPC or the panel.
                    if (_npc && !_npc.activeInHierarchy)
                    {
                        _npc.SetActive(true);
                    }
                    if (!_tutorialParts[i].activeInHierarchy)
                    {
                        _tutorialParts[i].SetActive(true);
                    }
                    yield return null;

                }

                _tutorialParts[i].SetActive(false);
            }

            if (_npc)
            {
                _npc.SetActive(false);
            }
        }

        // With no tutorial panels, the game starts in the same frame.
        ActivateGame(gameSystem);
    }

    private void ActivateGame(AnimalCatcherGameSystem gameSystem)
    {
        gameSystem.ActivateGame();
    }
}
