/*
 * Forwards a click on the alarm clock to the Act4_OwlBehaviour on the object named "OwlLeader"; if
 * either is missing, the click does nothing.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class SBDAct4AlarmClockBehaviour : MonoBehaviour, IPointerClickHandler
{
	void OnClick()
	{
		GameObject owlLeaderObj = GameObject.Find("OwlLeader");
		if(owlLeaderObj == null)
		{
			return;
		}
		
		Act4_OwlBehaviour owlLeaderComp = owlLeaderObj.GetComponent<Act4_OwlBehaviour>();
		if(owlLeaderComp == null)
		{
			return;
		}
		
		owlLeaderComp.OnClickAlarmClock();
	}
	
	public void OnPointerClick(PointerEventData eventData)
	{
		OnClick ();
		eventData.Use ();
	}
}
