/*
 * Base component whose subclasses switch an object into its preview look.
 */
using UnityEngine;

public abstract class BasePathPreview : MonoBehaviour 
{
    public abstract void SetToPreviewMode();

}
