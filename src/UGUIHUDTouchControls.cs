/*
 * Virtual joystick driven by touches. The first touch places the stick base where it lands.
 * Dragging moves the nub, clamped to range, and exposes the unclamped offset as MoveDirection. A
 * second touch that begins sets jump for that frame. The images appear only once the touch has
 * lasted 0.12 s, and they hide and reset when no touch remains.
 */
using UnityEngine;
using UnityEngine.UI;

public class UGUIHUDTouchControls : MonoBehaviour
{
  private Canvas myCanvas;
  private RectTransform myCanvasTransform;
  private Camera myCamera;
  private float startTime;
  private Vector2 pos;
  private Vector2 offset;

  public RectTransform nub;
  public float range;
  public float waitTimeHudActive;
  public bool jump;

  private Vector2 moveDirection = Vector2.zero;

  public Vector2 MoveDirection
  {
    get { return moveDirection; }
  }

  private void Start()
  {
    gameObject.GetComponent<Image>().enabled = false;
    nub.GetComponent<Image>().enabled = false;
    myCanvas = GetComponentInParent<Canvas>();
    myCanvasTransform = myCanvas.transform as RectTransform;
    myCamera = myCanvas.worldCamera;
  }

  private void Update()
  {
    if (Input.touchCount > 1)
    {
      // True only on the frame the second touch begins, so holding it does not repeat the jump.
      jump = Input.GetTouch(1).phase == TouchPhase.Began;
    }
    else
    {
      jump = false;
    }

    if (Input.touchCount > 0)
    {
      var touch = Input.GetTouch(0);
      switch (touch.phase)
      {
        case TouchPhase.Began:
          startTime = Time.time;
          RectTransformUtility.ScreenPointToLocalPointInRectangle(myCanvasTransform, touch.position, myCamera, out pos);
          // The base is moved only when exactly one finger is down.
          if (Input.touchCount == 1)
          {
            transform.position = myCanvas.transform.TransformPoint(pos);
          }
          break;
        case TouchPhase.Moved:
          RectTransformUtility.ScreenPointToLocalPointInRectangle(myCanvasTransform, touch.position, myCamera, out pos);
          offset.x = pos.x - transform.localPosition.x;
          offset.y = pos.y - transform.localPosition.y;
          // Only the nub is clamped; MoveDirection keeps the full offset. With range 100 and an
          // offset of (300, 0), the nub sits at (100, 0) and MoveDirection is (300, 0).
          nub.localPosition = Vector3.ClampMagnitude(offset, range);
          moveDirection = offset;
          break;
      }

      // The 0.12 s delay keeps short taps from flashing the joystick images.
      if (startTime + 0.12f <= Time.time)
      {
        gameObject.GetComponent<Image>().enabled = true;
        nub.GetComponent<Image>().enabled = true;
      }
    }
    else
    {
      nub.localPosition = new Vector3(0f, 0f, 0f);
      gameObject.GetComponent<Image>().enabled = false;
      nub.GetComponent<Image>().enabled = false;
      moveDirection = Vector2.zero;
    }
  }
}
