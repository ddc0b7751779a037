/*
 * Base for components that animate a given graphic; subclasses implement StartTraverseAnim.
 */
using UnityEngine;

public abstract class TraverseAnim : MonoBehaviour
{
	public abstract void StartTraverseAnim(GameObject graphic);
}
