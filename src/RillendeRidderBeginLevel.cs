/*
 * Pauses the level behind a panel until the first key press, then resumes time and hides the panel
 * and start text one second later.
 */
using UnityEngine;

    public class RillendeRidderBeginLevel : MonoBehaviour
    {
        public GameObject levelPanel;
        public GameObject startText;

        bool started;

        // Use this for initialization
        void Start()
        {
            levelPanel.SetActive(true);
            started = false;
            Time.timeScale = 0;
        }

        // Update is called once per frame
        void Update()
        {
            if (Input.anyKeyDown && !started)
            {

                // Time must run again before Invoke, since Invoke counts scaled time and would not
                // fire at a timeScale of 0.
                Time.timeScale = 1;
                Invoke("disable", 1f);
                started = true;
            }
        }

        void disable()
        {
            levelPanel.SetActive(false);
            startText.SetActive(false);
        }
    }
