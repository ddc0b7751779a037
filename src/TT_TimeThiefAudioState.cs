using UnityEngine;

/// <summary>
/// Plays the state's sound when an animator state is entered; a null clip stops the sound.
/// </summary>
public class TT_TimeThiefAudioState : StateMachineBehaviour
{

    public bool loop; 
    public AudioClip audioClip;
    public float pitchRange;


    // OnStateEnter is called when a transition starts and the state machine starts to evaluate this state
    override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {

        TT_SoundEffect soundEffect = animator.gameObject.GetComponent<TT_SoundEffect>(); 
        // Uses the first source on the TT_SoundEffect of the animator's object; it must be there.
        AudioSource audioSource = soundEffect.GetSouce(0).Source;

        if (audioClip == null)
        {
            audioSource.Stop();
        }
        else
        {
            audioSource.clip = audioClip;
            audioSource.loop = loop;
            // The pitch range is stored on the sound effect for it to use; this class does not
            // apply it.
            soundEffect.pitchRange = pitchRange;
            audioSource.Play();
        }



    }
}
