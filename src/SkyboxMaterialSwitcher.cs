/*
 * Polls once per frame until story actors are started. If the quest is already completed, it
 * applies its skybox material, and the fog colour when changeFogColor is set.
 */
using UnityEngine;
using System.Collections;

public class SkyboxMaterialSwitcher : MonoBehaviour
{
	public QuestId quest = QuestId.QA1_ResolvePinkFog;
	public Material material;
	public Color fogColor;
	public bool changeFogColor;
	
	IEnumerator Start () 
	{
		while (!GameController.Story.ActorMan.AreActorsStarted)
			yield return null;
		
		if (!GameController.Story.QuestMan.IsCompleted(quest))
			yield break;
			
		RenderSettings.skybox = material;
		
		if (changeFogColor)
			RenderSettings.fogColor = fogColor;
	}
}
