/*
 * Keeps three lives across scene reloads by storing them in PlayerPrefs under "Player Health"; the
 * static hasStarted flag decides whether a scene starts a run afresh. A spines hit sets the static
 * dead flag, which freezes ball and spines, and hides one indicator. Update then takes a life,
 * saves it and reloads the scene 0.8 s later, or ends the game when none is left.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class RillendeRidderPlayerBallHealth : MonoBehaviour {

    public GameObject HealthIndicator1, HealthIndicator2, HealthIndicator3;   

    public static bool dead;
    private int health = 3;
    private float delayDead = 3f;
    private bool healthPlus;
    private bool gameOver;
    public static bool hasStarted;

    private float deadTime;
    
    public GameObject commonPanel;

    // Use this for initialization
    void Start () {
        // hasStarted is false only for the first scene of a run, after the main menu or a game
        // over.
        if (!hasStarted) { PlayerPrefs.SetInt("Player Health", 3); }

        //Haal de opgeslagen data op, Dit wordt opgeslagen op het moment dat een level wordt voltooid
        health = PlayerPrefs.GetInt("Player Health");
        dead = false;

        HealthIndicator3.SetActive(true);
        HealthIndicator2.SetActive(true);
        HealthIndicator1.SetActive(true);


        if(health == 2)
        {
            HealthIndicator3.SetActive(false);
        }

        if(health == 1)
        {
            HealthIndicator3.SetActive(false);
            HealthIndicator2.SetActive(false);
        }

        hasStarted = true;
	}
	
	// Update is called once per frame
	void Update () {
        if (gameOver)
        {
            return;
        }

        // deadTime keeps the still-set dead flag from costing more than one life before the reload
        // 0.8 s later; it moves 3 s ahead after each loss.
        if (dead == true && Time.time > deadTime && health > 0)
        {
          
            deadTime = Time.time + delayDead;
            //Player has been killed!!!!
            health -=1;

            //Update deze data
            PlayerPrefs.SetInt("Player Health", health);

            if(health == 0)
            {
                EndGame();
                return;
            }

            Invoke("DeadEffect", 0.8f);

        }
        else if(healthPlus && health < 3)
        {
            health += 1;
            if(health == 3)      { HealthIndicator3.SetActive(true); }
            if (health == 2){ HealthIndicator2.SetActive(true); }
            if (health == 1){ HealthIndicator1.SetActive(true); }
            Invoke("ExitHealthEffect", 0.7f);
        }
	}

    void DeadEffect()
    {
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }

    void ExitHealthEffect()
    {
        healthPlus = false;
    }

    /// <summary>
    /// Example: with 3 lives a hit hides indicator 3, Update lowers health to 2 and reloads, and
    /// the new scene reads 2 and hides indicator 3 again.
    /// </summary>
    void OnControllerColliderHit(ControllerColliderHit hit)
    {
        if (hit.gameObject.tag == "spines")
        {
            if (dead == false)
            {
                dead = true;

                if (health == 3)
                {
                    HealthIndicator3.SetActive(false);
                }
                if (health == 2)
                {
                    HealthIndicator2.SetActive(false);
                }
                // A hit on the last life ends the game here; gameOver then stops Update before it
                // subtracts, and the next run resets the stored count since hasStarted is false.
                if (health == 1)
                {
                    HealthIndicator1.SetActive(false);
                    EndGame();

                }
            }
        }
    }

    void EndGame()
    {
        gameOver = true;
        hasStarted = false;
		commonPanel.SendMessage ("GameOver");
	}
}
