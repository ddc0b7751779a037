/*
 * Story-side base for a jacuzzi. It keeps the water level and cork flag in its actor state and
 * syncs the JacuzziBehaviour visuals on init. It passes cork clicks to the OnCorkClicked hook only
 * when the player is in range.
 */
using Lornevel;
using UnityEngine;

public class JacuzziStoryBehaviour : StoryBehaviour
{
    protected JacuzziBehaviour jacuzzi;
    
    protected int WaterLevel
    {
        get { return (int)Actor.State.GetNumber("WaterLevel"); }
        set { Actor.State.SetNumber("WaterLevel", value); }
    }

    protected bool IsFull
    {
        // Full at nbIntervals (4) or any higher level.
        get { return WaterLevel >= JacuzziBehaviour.nbIntervals; }
    }

    protected bool InsertedCork
    {
        get { return Actor.State.GetBool("insertedcork"); }
        set { Actor.State.SetBool("insertedcork", value); }
    }
    
    protected override void DoInit()
    {
        jacuzzi = GetComponent<JacuzziBehaviour>();
        
        UpdateVisually();
    }

    protected void UpdateVisually()
    {
        jacuzzi.MoveWaterTo(WaterLevel);
        jacuzzi.SetCorkVisible(InsertedCork);
    }

    private void InformCorkClicked()
    {
        if (PlayerIsInRange)
        {
            OnCorkClicked();
        }
    }

    /// <summary>
    /// Empty hook for subclasses, reached only from a clickable-cork click with the player in
    /// range.
    /// </summary>
    protected virtual void OnCorkClicked()
    {
    }
}
