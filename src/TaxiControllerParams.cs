/// <summary>
/// Where the ostrich taxi panel is opened from: the scene and the spawn point of the ostrich the
/// player stands at.
/// </summary>
public class TaxiControllerParams
{
    public readonly string scene;
    public readonly string spawnPoint;

    public TaxiControllerParams(string scene, string spawnPoint)
    {
        this.scene = scene;
        this.spawnPoint = spawnPoint;
    }

    /// <summary>
    /// The checkpoint key of the level state, "&lt;scene&gt;_&lt;spawn point&gt;".
    /// </summary>
    public string CheckPointName
    {
        get { return scene + "_" + spawnPoint; }
    }
}
