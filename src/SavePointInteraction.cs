using UnityEngine;

public class SavePointInteraction : MonoBehaviour {

    public RingController ringController;

	void OnTriggerEnter(Collider other)
    {
		if (other.name == "Center"){
			//don't switch from danger to secure if not needed
			if (ringController.state == RingController.MessageBoxStates.HIT)
			{
				ringController.HitSnake();
			} else if (ringController.state == RingController.MessageBoxStates.START) {
				ringController.OnEnterStart();
			}
			else if (ringController.state == RingController.MessageBoxStates.GAMEOVER) {
				// GAMEOVER is left unchanged so the game-over text is not replaced by the secure
				// text.
				ringController.EnteredSecureZone();
			}
			else
			{
				ringController.state = RingController.MessageBoxStates.SECURE;		
				ringController.EnteredSecureZone();
			}
		}	
	}

	void OnTriggerExit(Collider other)
	{
		if (other.name == "Center"){
			//don't switch from secure to danger zone if not needed
			if (ringController.state != RingController.MessageBoxStates.DANGER){
				ringController.state = RingController.MessageBoxStates.DANGER;
				ringController.dangerZoneEntered();
			}
		}
	}

}
