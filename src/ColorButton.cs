/*
 * Turns a UI image into a palette button: pressing it hands its color and tool to the DrawGame,
 * then tells every object under the same parent to resize, so at most the pressed button ends up
 * enlarged.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class ColorButton : MonoBehaviour, IPointerDownHandler {
    public Image image;
    public DrawGame drawGame;
    public PaintTool tool;

    private bool imBig;
    private Vector3 _defaultScale;
    public Vector3 sizeSelected = new Vector3 (1.2f, 1.2f, 1.2f);
    public Color PaintColor
    {
        get { return image.color; }
        set {image.color = value;}
    }

    public void Start()
    {
        _defaultScale = this.gameObject.transform.localScale;
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        // An already enlarged button ignores further presses until another press shrinks it.
        if(imBig == false)
        {
            drawGame.ActiveColor = PaintColor;
            drawGame.ActiveTool = tool;
            drawGame.toolClicked = true;
            transform.parent.BroadcastMessage("Grow", gameObject);
        }

    }

    private void Grow(GameObject sender)
    {
        // Each button receiving the broadcast runs this; only the pressed Bucket button grows, and
        // every other case eases back to the scale saved in Start over one second.
        if(imBig == false && gameObject == sender && tool == PaintTool.Bucket)
        {
            iTween.ScaleTo(gameObject, sizeSelected, 1f);
            imBig = true;
        }
        else
        {
            iTween.ScaleTo(gameObject, _defaultScale, 1f);
            imBig = false;
        }
    }

}
