using UnityEngine;

/// <summary>
/// Times a run with three kinds of trigger that share static fields. A start point records the time
/// and a checkpoint marks the run as passed. Any other trigger reports the elapsed time to
/// Actions.RunThrough, but only after a checkpoint, and then resets.
/// </summary>
public class RunChecker : MonoBehaviour
{

    public static float startTime = 0;
    public static bool checkpoint = false;
    public bool isStartPoint = false;
    public bool isCheckPoint = false; 

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject == GameController.Instance.Player)
        {
            if (isStartPoint)
            {
                checkpoint = false;
                startTime = Time.time;
            }else if (isCheckPoint)
            {
                checkpoint = true;
                
            }else
            {
                
                // A startTime of 0 means no run is active, as after a finish.
                if(checkpoint == true && startTime > 0)
                {
                    Actions.RunThrough(Time.time - startTime);
                }

                startTime = 0;
                checkpoint = false;


            }            
        }
    }
    
}
