// Stand-in for the Unity engine: the input side of the frame driver (clicks, drags, typing and keys from the start program).
using System.Collections.Generic;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace UnityEngine
{
    public static partial class EngineStandIn
    {
        private static GameObject s_Hovered;

        /// <summary>Called by Reset: input state, the hovered object, cached Resources assets and loaded bundles are dropped.</summary>
        static partial void ResetOtherParts()
        {
            s_Hovered = null;
            Input.Reset();
            Resources.ResetCache();
            AssetBundle.ResetAll();
        }

        /// <summary>
        /// Delivers a left click to an active object at once, as a mouse click over it would:
        /// pointer enter (and exit on the object hovered before), then pointer down, pointer up and
        /// pointer click to the object or its nearest parent with a handler (ExecuteEvents style; this
        /// reaches Button.onClick when interactable, Toggle, Dropdown, InputField and EventTrigger
        /// entries), and the messages OnMouseEnter, OnMouseDown, OnMouseUp and OnMouseUpAsButton on the
        /// object itself. Input.mousePosition moves to the object's screen point. Returns false when the
        /// object is missing or not live (inactive, destroyed, or a prefab asset), or when nothing on it or its parents took the click.
        /// </summary>
        public static bool Click(GameObject go)
        {
            if (go == null || !go.IsLive)
            {
                return false;
            }

            PointerEventData data;
            bool handled = Press(go, out data);

            // Release.
            if (data.pointerPress != null)
            {
                handled |= ExecuteEvents.Execute(data.pointerPress, data, ExecuteEvents.pointerUpHandler);
            }
            GameObject clickHandler = ExecuteEvents.GetEventHandler<IPointerClickHandler>(go);
            if (data.pointerPress != null && data.pointerPress == clickHandler && data.eligibleForClick)
            {
                handled |= ExecuteEvents.Execute(data.pointerPress, data, ExecuteEvents.pointerClickHandler);
            }
            data.eligibleForClick = false;
            data.pointerPress = null;
            data.rawPointerPress = null;
            if (go != null && go.IsLive)
            {
                go.SendMessage("OnMouseUp", SendMessageOptions.DontRequireReceiver);
            }
            if (go != null && go.IsLive)
            {
                go.SendMessage("OnMouseUpAsButton", SendMessageOptions.DontRequireReceiver);
            }
            return handled || HasMouseHandler(go);
        }

        /// <summary>
        /// The pointer moves onto the object and the left button goes down there: pointer enter (exit on the
        /// object hovered before), pointer down to the object or its nearest parent with a handler, the message
        /// OnMouseDown. Returns true when a pointer down handler took it.
        /// </summary>
        private static bool Press(GameObject go, out PointerEventData data)
        {
            Vector3 screen = ScreenPointOf(go);
            Input.SetMousePosition(screen);

            EventSystem eventSystem = EventSystem.current;
            data = new PointerEventData(eventSystem)
            {
                button = PointerEventData.InputButton.Left,
                pointerId = -1,
                position = screen,
                pressPosition = screen,
                eligibleForClick = true,
                clickCount = 1,
                clickTime = Time.unscaledTime,
                useDragThreshold = true
            };
            RaycastResult hit = new RaycastResult { gameObject = go, worldPosition = go.transform.position, screenPosition = screen };
            data.pointerCurrentRaycast = hit;
            data.pointerPressRaycast = hit;
            Hover(go, data);

            bool handled = false;
            if (eventSystem != null)
            {
                GameObject selectHandler = ExecuteEvents.GetEventHandler<ISelectHandler>(go);
                if (selectHandler != eventSystem.currentSelectedGameObject)
                {
                    eventSystem.SetSelectedGameObject(null, data);
                }
            }
            GameObject pressed = ExecuteEvents.ExecuteHierarchy(go, data, ExecuteEvents.pointerDownHandler);
            if (pressed == null)
            {
                pressed = ExecuteEvents.GetEventHandler<IPointerClickHandler>(go);
            }
            else
            {
                handled = true;
            }
            data.pointerPress = pressed;
            data.rawPointerPress = go;
            if (go != null && go.IsLive)
            {
                go.SendMessage("OnMouseDown", SendMessageOptions.DontRequireReceiver);
            }
            return handled;
        }

        /// <summary>Hover: the pointer leaves the object hovered before and enters this one (pointer exit/enter, OnMouseExit/OnMouseEnter).</summary>
        private static void Hover(GameObject go, PointerEventData data)
        {
            if (s_Hovered != go)
            {
                if (s_Hovered != null)
                {
                    PointerEventData exitData = new PointerEventData(EventSystem.current) { position = data.position, pointerId = -1 };
                    ExecuteEvents.ExecuteHierarchy(s_Hovered, exitData, ExecuteEvents.pointerExitHandler);
                    if (s_Hovered != null)
                    {
                        s_Hovered.SendMessage("OnMouseExit", SendMessageOptions.DontRequireReceiver);
                    }
                }
                s_Hovered = go;
                data.pointerEnter = go;
                ExecuteEvents.ExecuteHierarchy(go, data, ExecuteEvents.pointerEnterHandler);
                if (go != null && go.IsLive)
                {
                    go.SendMessage("OnMouseEnter", SendMessageOptions.DontRequireReceiver);
                }
            }
            data.pointerEnter = go;
        }

        /// <summary>
        /// Drags an active object onto another at once, as the input module delivers a mouse drag: the press on
        /// the object (as Click), initialize potential drag to the object or its nearest parent with a drag handler;
        /// the pointer moves onto the target (exit/enter), begin drag and drag (pointer up to a pressed object that
        /// is not the dragged one); on release pointer up, drop to the target or its nearest parent with a drop
        /// handler, end drag; the messages OnMouseDown, OnMouseDrag and OnMouseUp on the object. Returns whether something took the drag and whether something took the drop.
        /// </summary>
        public static bool Drag(GameObject go, GameObject target, out bool dropped)
        {
            dropped = false;
            if (go == null || !go.IsLive || target == null || !target.IsLive)
            {
                return false;
            }
            PointerEventData data;
            Press(go, out data);
            data.pointerDrag = ExecuteEvents.GetEventHandler<IDragHandler>(go);
            if (data.pointerDrag != null)
            {
                ExecuteEvents.Execute(data.pointerDrag, data, ExecuteEvents.initializePotentialDrag);
            }

            // Move onto the target.
            Vector3 screen = ScreenPointOf(target);
            Input.SetMousePosition(screen);
            data.delta = (Vector2)screen - data.position;
            data.position = screen;
            data.pointerCurrentRaycast = new RaycastResult { gameObject = target, worldPosition = target.transform.position, screenPosition = screen };
            Hover(target, data);
            if (go.IsLive)
            {
                go.SendMessage("OnMouseDrag", SendMessageOptions.DontRequireReceiver);
            }
            bool dragged = data.pointerDrag != null;
            if (dragged)
            {
                ExecuteEvents.Execute(data.pointerDrag, data, ExecuteEvents.beginDragHandler);
                data.dragging = true;
                if (data.pointerPress != data.pointerDrag)
                {
                    ExecuteEvents.Execute(data.pointerPress, data, ExecuteEvents.pointerUpHandler);
                    data.eligibleForClick = false;
                    data.pointerPress = null;
                    data.rawPointerPress = null;
                }
                ExecuteEvents.Execute(data.pointerDrag, data, ExecuteEvents.dragHandler);
            }

            // Release over the target.
            data.delta = Vector2.zero;
            ExecuteEvents.Execute(data.pointerPress, data, ExecuteEvents.pointerUpHandler);
            if (data.pointerPress != null && data.pointerPress == ExecuteEvents.GetEventHandler<IPointerClickHandler>(target) && data.eligibleForClick)
            {
                ExecuteEvents.Execute(data.pointerPress, data, ExecuteEvents.pointerClickHandler);
            }
            else if (dragged)
            {
                dropped = ExecuteEvents.ExecuteHierarchy(target, data, ExecuteEvents.dropHandler) != null;
            }
            data.eligibleForClick = false;
            data.pointerPress = null;
            data.rawPointerPress = null;
            if (dragged)
            {
                ExecuteEvents.Execute(data.pointerDrag, data, ExecuteEvents.endDragHandler);
            }
            data.dragging = false;
            data.pointerDrag = null;
            if (go.IsLive)
            {
                go.SendMessage("OnMouseUp", SendMessageOptions.DontRequireReceiver);
            }
            return dragged;
        }

        private static bool HasMouseHandler(GameObject go)
        {
            if (go == null)
            {
                return false;
            }
            foreach (MonoBehaviour behaviour in go.GetComponents<MonoBehaviour>())
            {
                if (behaviour == null)
                {
                    continue;
                }
                for (System.Type t = behaviour.GetType(); t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                {
                    System.Reflection.BindingFlags flags = System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.DeclaredOnly;
                    if (t.GetMethod("OnMouseDown", flags) != null || t.GetMethod("OnMouseUp", flags) != null || t.GetMethod("OnMouseUpAsButton", flags) != null)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>Where the object is on the screen: a UI element's own position, else the main camera's projection of it.</summary>
        private static Vector3 ScreenPointOf(GameObject go)
        {
            if (go.transform is RectTransform)
            {
                Canvas canvas = go.GetComponentInParent<Canvas>();
                if (canvas == null || canvas.renderMode == RenderMode.ScreenSpaceOverlay || canvas.worldCamera == null)
                {
                    return new Vector3(go.transform.position.x, go.transform.position.y, 0f);
                }
                return canvas.worldCamera.WorldToScreenPoint(go.transform.position);
            }
            Camera camera = Camera.main;
            return camera != null ? camera.WorldToScreenPoint(go.transform.position) : Vector3.zero;
        }

        /// <summary>
        /// Types text into the InputField on the object (or the first one below it): the text is set,
        /// onValueChanged and then onEndEdit are raised. Returns false when there is no active InputField.
        /// </summary>
        public static bool Type(GameObject go, string text)
        {
            if (go == null || !go.IsLive)
            {
                return false;
            }
            InputField field = go.GetComponent<InputField>();
            if (field == null)
            {
                field = go.GetComponentInChildren<InputField>();
            }
            if (field == null)
            {
                return false;
            }
            field.TypeText(text);
            return true;
        }

        /// <summary>The key goes down in the next frame (GetKeyDown and GetKey true there) and up in the frame after (GetKeyUp).</summary>
        public static void PressKey(KeyCode key)
        {
            Input.Press(key);
        }

        /// <summary>The key goes down in the next frame and stays held until ReleaseKey.</summary>
        public static void HoldKey(KeyCode key)
        {
            Input.Hold(key);
        }

        /// <summary>A held key goes up in the next frame.</summary>
        public static void ReleaseKey(KeyCode key)
        {
            Input.Release(key);
        }
    }
}
