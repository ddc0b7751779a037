/*
 * Broadcasting trigger holding inside and outside bar transforms and a path.
 */
using UnityEngine;
using Lornevel;

public class CalypsosBarTrigger : BroadcastingTrigger
{
    public Transform insideBar;
    public Transform outsideBar;
    public iTweenPathX path;
}
