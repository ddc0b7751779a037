/*
 * Drives a bath scene through three controls: the water renderer, the droedel particle system, and
 * one lily renderer per completed condition of the lily quest. Start waits for the story state to
 * load before it counts the lilies.
 */
using System.Collections;
using System.Linq;
using Lornevel.Story;
using UnityEngine;

[RequireComponent(typeof(ParticleSystem))]
public class Droedelbath : MonoBehaviour
{
    public GameObject water;
    public GameObject[] lelies;
    public GameObject droedels;

    private IEnumerator Start()
    {
        while(!GameController.Story.IsStoryStateLoaded) yield return null;

        SetLeliesActive();
    }

    public void SetWaterActive(bool e)
    {
        water.GetComponent<Renderer>().enabled = e;
    }

    public void SetLeliesActive()
    {
        Quest thirdQuest = GameController.Story.QuestMan.GetQuest(QuestId.QA3_GetLillyFlowers);
        int nbOfCompletedQuest = thirdQuest.NbCompletedConditions;

        for (int i = 0; i < lelies.Count(); i++)
        {
            // Lily i shows when more than i conditions are complete. Example: with 2 completed,
            // lilies 0 and 1 show and the rest are hidden.
            bool nowActive = nbOfCompletedQuest > i;
            lelies[i].GetComponent<Renderer>().enabled = nowActive;
        }
    }

    public void SetDroedelsActive(bool e)
    {
        ParticleSystem particles = droedels.GetComponent<ParticleSystem>();

        var main = particles.main;
        // Passing false only turns looping off, so the current cycle finishes. Passing true also
        // restarts playback.
        main.loop = e;
        if (e) particles.Play();
    }
}
