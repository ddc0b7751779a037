/*
 * Shows one spoken dialog line: it sets the text, picks a portrait for non-player actors, plays
 * the panel's elastic scale-in and then the line's audio. The portrait comes from
 * additionalPictures by actor name when an entry exists. Otherwise it comes from the first actor
 * found by trimmed name that has both an instance and a UI image. Missing audio is logged only
 * when PathInfo.IsLive is false.
 */
using UnityEngine;
using UnityEngine.UI;

using System;
using Lornevel;
using Lornevel.Story;
using System.Collections.Generic;

public class UGUITalkWindow : MonoBehaviour
{
    public Dictionary<string, Texture2D> additionalPictures;

    private DialogEntry myEntry;
    public UGUIDialogPanelController myPanel;

    public Image portrait;
    public Text talkLabel;

    public void SetTalkEntry(DialogEntry entry)
    {
      gameObject.SetActive(true);
      myEntry = entry;

      talkLabel.text = myEntry.Text;

      // Player lines skip this, so the portrait keeps whatever sprite it last had, as it does when
      // no picture or actor matches.
      if (!myEntry.Actor.IsPlayer)
        SetTalkLayout();

      iTween.ScaleFrom(gameObject, iTween.Hash(
        iTweenX.scale, myPanel.shakeScale,
        iTweenX.time, myPanel.shakeTime,
        iTweenX.easeType, iTween.EaseType.easeOutElastic
      ));

      PlayAudio();
    }

    private void SetTalkLayout()
    {
      // Additional portraits
      if (additionalPictures != null
        && additionalPictures.ContainsKey(myEntry.Actor.Name))
      {
        var texture = additionalPictures[myEntry.Actor.Name];
        portrait.sprite = Sprite.Create(texture,
          new Rect(0, 0, texture.width, texture.height), Vector2.one * .5f);
        portrait.SetNativeSize();
      }
      else // Actor portraits
      {
        var actors = GameController.Story.ActorMan.FindActorsByName(myEntry.Actor.Name.Trim());
        foreach (var a in actors)
        {
          if (a.ActorInstance != null && a.UIImage != null)
          {
            var texture = a.UIImage;
            portrait.sprite = Sprite.Create(texture,
              new Rect(0, 0, texture.width, texture.height), Vector2.one * .5f);
            portrait.SetNativeSize();
            break;
          }
        }
      }
    }

    private void PlayAudio()
    {
      AudioClip clip = myPanel.GetAudio(myEntry.GetCurrentAudioFilename());
      if (clip == null)
      {
        if (!PathInfo.IsLive)
          Debug.LogErrorFormat("AudioClip not found for '{0}'", myEntry.GetCurrentAudioFilename());
      }
      else
        myPanel.PlayAudio(clip, true);
    }
}
