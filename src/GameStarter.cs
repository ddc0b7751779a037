using UnityEngine;

public class GameStarter : MonoBehaviour 
{
	/// <summary>
	/// An empty string is the default and means no spawn point has been given.
	/// </summary>
	public string spawnPoint = string.Empty;
	/// <summary>
	/// Static, so the flag is shared by every instance and keeps its value across scene loads.
	/// </summary>
	public static bool didTouch = false;	//to detect first touch for euler and opa
}
