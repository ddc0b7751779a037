/*
 * Clicking opens the item display panel with the actor's store data; initialization does nothing.
 */
using UnityEngine;
using Lornevel;
using Lornevel.Story;
using Lornevel.Loca;

public class StoreRoomIngredient : StoryBehaviour
{
  protected override void DoInit()
  {
  }

  protected override void OnClick()
  {
    UIController.Instance.OpenPanel("DisplayItemPanel", Actor.Info.store);
  }
}
