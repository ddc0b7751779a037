using UnityEngine;

public class DeVliegendeVogelCord : MonoBehaviour
{
    public Transform topCord;
    public Transform bottomCord;

    public Transform topAttachPoint;
    public Transform bottomAttachPoint;

    //Sets the size of the cord and sets the cord in the correct location.
    private void LateUpdate()
    {
        //Size of the cord.
        Vector3 localScale = transform.localScale;
        localScale.y = 1;
        transform.localScale = localScale;

        // The scale is reset to 1 first so these heights are the unscaled cord length, making the
        // ratio below absolute rather than cumulative.
        float cordHeight = topCord.transform.position.y - bottomCord.transform.position.y;
        float attachPointHeight = topAttachPoint.transform.position.y - bottomAttachPoint.transform.position.y;

        localScale.y *= attachPointHeight / cordHeight;
        transform.localScale = localScale;


        //Position the cord.
        Vector3 pos = transform.position;
        Vector3 posRelativeToBottomCord = transform.position - bottomCord.position;
        // Keeps the cord's offset to its bottom end, moving it so that end sits on the bottom
        // attach point.
        pos.y = (bottomAttachPoint.position + posRelativeToBottomCord).y;
        transform.position = pos;
    }
}
