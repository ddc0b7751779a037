using UnityEngine;

public class DeVliegendeVogelFlyingObstacle : DeVliegendeVogelBaseObstacle
{
    public Transform flyingObstacle;
    public Transform topFlyingObstacle;
    public Transform bottomFlyingObstacle;

    public float RangeForFlyingThrough = 1.5f;

    private Vector2 _flyingObstacleHeightRange;

    public Vector2 HeightRange
    {
        get { return _flyingObstacleHeightRange; }
    }

    /// <summary>
    /// Calculates height range a flying obstacle can spawn in.
    /// </summary>
    protected override void CalculateHeightRange()
    {
        _flyingObstacleHeightRange.y = top.position.y;
        _flyingObstacleHeightRange.x = bottom.position.y;

        // Keeps a fly-through margin above and below; then half the obstacle's own height is
        // removed on each side so its edges stay in range.
        _flyingObstacleHeightRange.x += RangeForFlyingThrough;
        _flyingObstacleHeightRange.y -= RangeForFlyingThrough;

        float topY = topFlyingObstacle.position.y;
        float bottomY = bottomFlyingObstacle.position.y;

        float middle = (bottomY + topY) * 0.5f;

        _flyingObstacleHeightRange.y -= topY - middle;
        _flyingObstacleHeightRange.x += middle - bottomY;

        //Setup gaps for new pickups
        _gapsForPickups.Add(new Gap(top, topFlyingObstacle));
        _gapsForPickups.Add(new Gap(bottomFlyingObstacle, bottom));
    }

    /// <summary>
    /// Sets the obstacle at a certain height.
    /// </summary>
    /// <param name="height">Height to put obstacle at.</param>
    public void SetHeightObstacle(float height)
    {
        Vector3 pos = flyingObstacle.transform.position;
        pos.y = height;
        flyingObstacle.transform.position = pos;
    }
}
