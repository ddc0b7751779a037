/*
 * Per-pile data: the actor ids to draw trash from and how many pieces to give.
 */
using Lornevel.Story;
using UnityEngine;

public class SBBAct4TrashPileModel : MonoBehaviour
{
    public ActorId[] TrashObjects;
    public int nrOfGivenTrash;
}
