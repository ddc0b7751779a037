/*
 * Holds one dial's state: its option count, its button, its display transform and a display-update
 * action, with an index that starts unset at -1.
 */
using System;
using UnityEngine;

public class PinPassComponent
{
    public int NbOptions;
    public GameObject Button;
    public Transform ScreenItem;
    public Action<int> UpdateScreenItemAction;
    private int currentIndex = -1;

    public int CurrentIndex
    {
        get
        {
            return this.currentIndex;
        }
        set
        {
            // Wraps by modulo, e.g. 9 + 1 on a 10-option dial gives 0, and refreshes the display
            // only for non-negative indexes.
            this.currentIndex = (value % this.NbOptions);
            if (this.currentIndex >= 0)
            {
                this.UpdateScreenItemAction(this.currentIndex);
            }
        }
    }
}
