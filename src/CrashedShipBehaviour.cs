/*
 * Showing the searching object closes the hatch animator and hiding it opens the hatch;
 * SpawnParticles plays the hatch particles.
 */
using UnityEngine;

public class CrashedShipBehaviour : MonoBehaviour
{
    public GameObject zolaSearching;
    public Animator hatchAnim;
    public ParticleSystem hatchOpenParticles;

    public void SetZolaSearchingState(bool visible)
    {
        zolaSearching.SetActive(visible);
        hatchAnim.SetBool("Open", !visible);
    }

    public void SpawnParticles()
    {
        hatchOpenParticles.Play();
    }
}
