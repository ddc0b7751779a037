/*
 * Once a player exists, checks the player's distance every second and cross-fades between the
 * inside and outside clips whenever the player crosses checkDistance.
 */
using Lornevel;
using System.Collections;
using UnityEngine;

public class AnimationOnDistance : MonoBehaviour
{
    public AnimationClip animInsideRadius;
    public AnimationClip animOutsideRadius;

    public float checkDistance = 3;

    public float interval = 1;

    private bool isInRadius;
    private bool wasInRadius;

    private Transform player;

    
    void Start()
    {
        StartCoroutine("CheckDistance");
    }

    IEnumerator CheckDistance()
    {
        while (!MonoSingleton<GameController>.Instance.HasPlayer)
        {
            yield return null;
        }
            
        player = MonoSingleton<GameController>.Instance.PlayerController.transform;
        while (enabled)
        {
            yield return new WaitForSeconds(1);

            float distance = Vector3.Distance(player.position, transform.position);
            isInRadius = distance < checkDistance;
            // Both flags start false, so a player already inside triggers animInsideRadius on the
            // first check, while a player outside triggers nothing.
            if (isInRadius != wasInRadius)
            {
                GetComponent<Animation>().CrossFade(isInRadius ? animInsideRadius.name : animOutsideRadius.name);
            }
            wasInRadius = isInRadius;
        }
    }

    
}
