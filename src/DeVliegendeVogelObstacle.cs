using UnityEngine;

public class DeVliegendeVogelObstacle : DeVliegendeVogelBaseObstacle
{
    /// <summary>
    /// Sets up the gap a pickup can spawn in.
    /// </summary>
    protected override void CalculateHeightRange()
    {
        //Setup gaps for new pickups
        _gapsForPickups.Add(new Gap(top, bottom));
    }
}
