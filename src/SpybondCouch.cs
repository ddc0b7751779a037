/*
 * Shows one visual per cleaning stage: dirt stays visible for Dirty and Cleaning, the tools appear
 * only while Cleaning, and the clean model appears only at Clean.
 */
using UnityEngine;

public class SpybondCouch : MonoBehaviour
{
    public enum CleaningStage
    {
        Dirty,
        Cleaning,
        Clean
    }

    public GameObject cleaningTools;
    public GameObject dirt;
    public GameObject clean;

    public void SetCleaningStage(CleaningStage stage)
    {
        cleaningTools.SetActive(stage == CleaningStage.Cleaning);
        clean.SetActive(stage == CleaningStage.Clean);
        dirt.SetActive(stage != CleaningStage.Clean);
    }
}
