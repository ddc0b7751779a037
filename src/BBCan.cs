/*
 * Sets each can's material from its type and reports hits by the ball to the parent controller.
 * Bonus cans start holding one bonus ball.
 */
using UnityEngine;
using Lornevel;

public class BBCan : MonoBehaviour {

	public enum type {normal, explode, bonus}

    public type myType;
	public GameObject mesh;
    public Material[] materials = new Material[3];
    private int bonusBalls = 0;
    /// <summary>
    /// Static, so every can shares one reference, set by whichever can's Start ran last.
    /// </summary>
    private static BlinkendeBlikjesController controller;

	// Use this for initialization
	void Start () 
	{
		controller = GetComponentInParent<BlinkendeBlikjesController>();

		switch (myType)
		{
		case type.normal:  
			mesh.GetComponent<Renderer>().material = materials[0]; 
			break;
		case type.explode: 
			mesh.GetComponent<Renderer>().material = materials[1]; 
			break;
		case type.bonus:   
			mesh.GetComponent<Renderer>().material = materials[2]; 
			bonusBalls = 1;
			break;
		}
	}

    void OnCollisionEnter(Collision col)
    {
        // The ball is recognised by its GameObject name.
        if(col.gameObject.name == controller.ballName)
        {
            controller.HitCan(this, col);
        }
    }

    public int GetBonusBall()
    {
        // Returns the value before decrementing: a bonus can gives 1 and then 0, and a normal can
        // gives 0. Every call lowers the count.
        return bonusBalls--;
    }
}
