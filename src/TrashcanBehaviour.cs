/*
 * Trash can bowl that adds nothing to BaseBowlBehaviour.
 */
using UnityEngine;

public class TrashcanBehaviour : BaseBowlBehaviour
{
    
}
