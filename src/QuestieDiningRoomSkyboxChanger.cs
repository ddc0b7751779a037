/*
 * Waits for story actors to start, then sets scene rendering from quest progress. Fog is switched
 * off until the racket quest is completed. Completing the configured quest swaps the skybox and,
 * optionally, the fog color.
 */
using Lornevel;
using Lornevel.Story;
using System.Collections;
using UnityEngine;

public class QuestieDiningRoomSkyboxChanger : MonoBehaviour
{
  public Material material;
  public bool changeFogColor = false;
  public Color fogColor;
  public QuestId quest = QuestId.QA1_ResolvePinkFog;

  IEnumerator Start()
  {
    while (!GameController.Story.ActorMan.AreActorsStarted)
      yield return null;

    // Fog is only ever turned off here. Once the racket quest is done, the scene's own fog setting
    // stays as it is.
    if (!GameController.Story.QuestMan.IsCompleted(QuestId.QA1_FixRacket))
      RenderSettings.fog = false;

    if (GameController.Story.QuestMan.IsCompleted(quest))
    {
      RenderSettings.skybox = material;

      if (changeFogColor)
      {
        RenderSettings.fogColor = fogColor;
      }
    }
  }
}
