using UnityEngine;

public class CatapultsFire : MonoBehaviour 
{
    //Attached to Fire Button
	
    //aktiviert alle Actions, die der Klick auf den Feuerknopf auslöst
    public void OnFireClicked()
    {
		// Firing needs no pause, title, help or end state, balls left, and a ready scoop. canShoot
		// is cleared at once so another click cannot fire again.
		if(!CatapultsGame.Exit && !CatapultsGame.titel && !CatapultsGame.gameOver && !CatapultsGame.levelWon && CatapultsGame.ballsLeft > 0
			&& !CatapultsGame.gameHelp && CatapultsScoop.canShoot)
        {
            CatapultsScoop.shooting = true;
            CatapultsScoop.canShoot = false;
            // The camera follows the ball during the shot.
            CatapultsCam.focusObject = CatapultsScoop.b;
        }
    } //OnFireClicked

} //CatapultsFire
