/*
 * Counts a wall as knocked down once its Rigidbody2D is asleep more than 0.15 units away from its
 * start on x or y. It lowers CatapultsGame.wallNo and, if delOnSleep is set, destroys the wall.
 */
using UnityEngine;

public class CatapultsWall : MonoBehaviour 
{
	public Vector3 cPos;
    public bool destroy = false;
	public static int count = 0;
	public Rigidbody2D body;

	void Awake(){
		
			if(body != null){
				cPos = body.transform.position;
			}
		

	}
	// Update is called once per frame
	void Update () 
	{
		    // destroy marks a wall already counted, so wallNo drops only once for each wall.
		    if(!destroy){
					
				if (body.IsSleeping()){

					var posX = body.transform.position.x;
					var posY = body.transform.position.y;

					var offsetX = Mathf.Abs(cPos.x - posX);
					var offsetY = Mathf.Abs(cPos.y - posY);

					if(offsetX > 0.15 || offsetY > 0.15){
						CatapultsGame.wallNo--;
						destroy = true;

						if(CatapultsGame.delOnSleep)
						{
						Destroy(gameObject);
						}
					}
				}
		
	}

	}
}
