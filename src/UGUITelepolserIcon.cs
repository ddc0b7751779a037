/*
 * Gives icon prefabs an Image reference that other code fills with a sprite.
 */
using UnityEngine;
using UnityEngine.UI;

public class UGUITelepolserIcon : MonoBehaviour
{
    public Image image;
}
