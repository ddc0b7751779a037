/*
 * Inspector-editable params asset that adds a doubles-allowed flag to the shared GameParams fields
 * read by the controller.
 */
using UnityEngine;


[CreateAssetMenu(menuName="Minigame Params/Master Mind Params")]
public class MasterMindParams : GameParams
{
	[SerializeField]
	private bool _doublesAreAllowed;

	public bool DoublesAreAllowed
	{
		get { return _doublesAreAllowed; }
		set { _doublesAreAllowed = value; }
	}
}
