/*
 * Exposes one method per stage prop that activates it. Nothing in this class deactivates them, so
 * each prop stays shown once it has been revealed.
 */
using UnityEngine;

public class FireHoopAndStageBehaviour : MonoBehaviour
{
    public GameObject luckyFire;
    public GameObject twig;
    public GameObject cottonCloth;
    public GameObject hippoStage;
    public GameObject redCloth;

    public void ShowLuckyFire()
    {
        luckyFire.SetActive(true);
    }

    public void ShowTwig()
    {
        twig.SetActive(true);
    }

    public void ShowCottonCloth()
    {
        cottonCloth.SetActive(true);
    }

    public void ShowHippoStage()
    {
        hippoStage.SetActive(true);
    }

    public void ShowRedCloth()
    {
        redCloth.SetActive(true);
    }
}
