/*
 * Drop target that deletes inventory items. Dropping a dragged item asks for confirmation if the
 * item's state allows discarding by hand; otherwise a message is shown. A Yes answer removes the
 * actor from the backpack through a save request.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using Lornevel;
using Lornevel.Loca;
using Lornevel.Story;

public class UGUIInventoryBin : MonoBehaviour, IDropHandler
{
  #region Implementation of IDropHandler

  /// <summary>
  /// Kept between the drop and the answer callback; a later drop replaces it.
  /// </summary>
  private UGUIInventoryItem item;

  public void OnDrop(PointerEventData eventData)
  {
    if (!eventData.dragging || UGUIInventoryItem.ItemBeeingDragged == null)
    {
      return;
    }

    item = eventData.pointerDrag.GetComponentInParent<UGUIInventoryItem>();
    if (item == null || !item.BeeingDragged || item.Actor == null)
    {
      return;
    }

    if (item.Actor.State.DiscardByHandEnabled)
    {
      MonoSingleton<UIController>.Instance.OpenPanel("QuestionPanel",
        new QuestionPanelParams{Text = TextLocalization.Get("doyouwanttodestroy")},
        OnRemoveAnswered);
    }
    else
    {
      MonoSingleton<UIController>.Instance.DisplayMessage("cannotbedestroyed");
    }
  }

  private void OnRemoveAnswered(IPanelController controller)
  {
    // Any answer other than Yes, or a panel that is not a UGUIQuestion, leaves the backpack
    // unchanged.
    var question = controller as UGUIQuestion;
    if (question == null || question.Answer != QuestionPanelAnswers.Yes)
    {
      return;
    }

    var actorId = item.Actor.Id;

    var req = new StateSaveRequest();
    GameController.Story.BackPack.Remove(actorId, req);
    req.Execute();
  }
  #endregion
}
