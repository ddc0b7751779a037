/*
 * Empty component that can only be added alongside a Camera.
 */
using UnityEngine;

[RequireComponent(typeof(Camera))]
public class FrustrumViewer : MonoBehaviour
{

}
