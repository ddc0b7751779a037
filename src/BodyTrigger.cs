/*
 * Turns the rider body's trigger contacts into a win or a crash, but only after the controller
 * reports the run as started. Start finds the motorcycle controller two levels up and builds a
 * private AudioSource for the crowd clip. A "Finish" object freezes the rear wheel and reports a
 * win. Any other non-scene-switch contact marks a crash and, one second later, asks the controller
 * to retry or end the game.
 */
using UnityEngine;
using Lornevel;

public class BodyTrigger : MonoBehaviour
{
    public AudioClip bonesCrackSound;
    public AudioClip hitSound;
    public AudioClip oohCrowdSound;

    AudioSource oohCrowdSC;

    public Motorcycle_Controller motorcycleController;
    public DRRController controller;
    // Use this for initialization
    void Start()
    {
        motorcycleController = this.transform.parent.parent.GetComponent<Motorcycle_Controller>();
        // Without this, the body trigger would keep firing against its own parent's collider.
        Physics.IgnoreCollision(gameObject.GetComponent<Collider>(), transform.parent.GetComponent<Collider>());

        oohCrowdSC = gameObject.AddComponent<AudioSource>();
        oohCrowdSC.playOnAwake = false;
        oohCrowdSC.rolloffMode = AudioRolloffMode.Linear;
        oohCrowdSC.clip = oohCrowdSound;

    }

    void OnTriggerEnter(Collider obj)
    {
        if (controller.started)
        {
            if (obj.gameObject.tag == "Finish" && !motorcycleController.crash)
            {
                motorcycleController.isControllable = false;
                motorcycleController.rearWheel.GetComponent<Rigidbody>().freezeRotation = true;
                controller.gameWon();
            }
            else if (obj.gameObject.GetComponent<SceneSwitchTrigger>() == null && !motorcycleController.crash)
            {
                oohCrowdSC.volume = GameController.Instance.SoundEffectsMan.Volume;
                oohCrowdSC.Play();
                motorcycleController.crash = true;
                // lives is only read here, and tryAgain or gameOver runs a second later; with 1
                // life left, 1 - 1 == 0 picks game over.
                if (controller.lives - 1 == 0)
                {
                    Invoke("SendGameOver", 1.0f);
                }
                else
                {
                    Invoke("PlayAgain", 1.0f);
                }
            }
        }
    }
    void PlayAgain()
    {
        controller.tryAgain();
    }

    void SendGameOver()
    {
        controller.gameOver();
    }
}
