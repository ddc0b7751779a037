using UnityEngine;

/// <summary>
/// Runs two spark particle systems while an object named Junk is inside this trigger. Entering
/// starts them if needed and enables emission on both; leaving disables emission without stopping
/// the systems.
/// </summary>
public class RobotSparksBehaviour : MonoBehaviour {

    public ParticleSystem Sparks,Sparks2;

    public void OnTriggerEnter(Collider col) {

            
        if (col.gameObject.name =="Junk")
        {
            // Only Sparks is checked; both systems are started together when it is not playing.
            if (!(Sparks.isPlaying))
            {
                Sparks.Play();
                Sparks2.Play();
            }
            // Emission modules are struct handles, and setting enabled on the copy still changes
            // the system.
            var sparksEmission = Sparks.emission;
            var sparks2Emission = Sparks2.emission;
            sparks2Emission.enabled = true;
            sparksEmission.enabled = true;
            
        }
        
    }
    public void OnTriggerExit(Collider col)
    {

        if (col.gameObject.name == "Junk")
        {
            var sparksEmission = Sparks.emission;
            var sparks2Emission = Sparks2.emission;
            sparks2Emission.enabled = false;
            sparksEmission.enabled = false;
        }

    }
}
