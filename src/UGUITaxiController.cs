using Lornevel;
using Lornevel.Story;
using Lornevel.UI;
using UnityEngine;

/// <summary>
/// The ostrich taxi map. Each checkpoint on the map is a GameObject named after its checkpoint key
/// ("&lt;scene&gt;_&lt;spawn point&gt;") holding a UGUITaxiButton. Only the checkpoints the player
/// has discovered are shown; the one the player stands at is marked. Clicking another one rides
/// there.
/// </summary>
public class UGUITaxiController : UGUIBasePanelController
{
    private TaxiControllerParams parameters;

    public override bool BlurBackground
    {
        get { return true; }
    }

    public override bool BlockBackgroundMouseClicks
    {
        get { return true; }
    }

    public void Open(object param)
    {
        parameters = param as TaxiControllerParams;
        LevelState levelState = GameController.Story.GetLevelState();

        foreach (UGUITaxiButton button in GetComponentsInChildren<UGUITaxiButton>(true))
        {
            GameObject checkpoint = button.transform.parent.gameObject;
            button.Reset();
            bool discovered = levelState != null && levelState.IsDiscovered(checkpoint.name);
            bool isHere = parameters != null && checkpoint.name == parameters.CheckPointName;
            checkpoint.SetActive(discovered || isHere);
            if (isHere)
            {
                button.SetAsPlayerCheckPoint();
            }
        }
    }

    /// <summary>
    /// Called by a checkpoint's button with the checkpoint object.
    /// </summary>
    public void OnButtonClicked(GameObject checkpoint)
    {
        if (parameters != null && checkpoint.name == parameters.CheckPointName)
        {
            OnExitClicked();
            return;
        }

        string scene;
        string spawnPoint;
        if (!SplitCheckPointName(checkpoint.name, out scene, out spawnPoint))
        {
            Debug.LogErrorFormat("Taxi checkpoint '{0}' is not named <scene>_<spawn point>", checkpoint.name);
            return;
        }

        OnExitClicked();
        MonoSingleton<GameController>.Instance.LoadScene(scene, spawnPoint);
    }

    private static bool SplitCheckPointName(string name, out string scene, out string spawnPoint)
    {
        int separator = name.IndexOf('_');
        if (separator <= 0 || separator == name.Length - 1)
        {
            scene = null;
            spawnPoint = null;
            return false;
        }
        scene = name.Substring(0, separator);
        spawnPoint = name.Substring(separator + 1);
        return true;
    }
}
