using UnityEngine;
using UnityEngine.EventSystems;

public class TT_UIController : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler
{
  private int _lastPointerId = -1;
  public bool IsMouseOverGUI { get; private set; }

  private void Update()
  {
    // A pointer exit can be missed, so the flag is checked each frame against the last pointer id.
    if (IsMouseOverGUI)
      // If for some reason the user pressed UI without NOT moving the mouse, a OnPointerRemove won't follow.
      // By saving the id's after an Enter and a Exit we solve this
    {
      if (!EventSystem.current.IsPointerOverGameObject(_lastPointerId))
      {
        IsMouseOverGUI = false;
      }
    }
  }

  public void OnPointerEnter(PointerEventData eventData)
  {
    IsMouseOverGUI = true;
    // Stored so Update can test the same pointer later.
    _lastPointerId = eventData.pointerId;
  }

  public void OnPointerExit(PointerEventData eventData)
  {
    IsMouseOverGUI = false;
  }
}
