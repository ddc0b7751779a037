/*
 * After the far-away-glass quest is complete, the telescope base is put into Planetapie mode on
 * scene start; before that it is left unchanged.
 */
using Lornevel;
using UnityEngine;

public class SBA_MadameQOffice_Aquarie : MonoBehaviour
{
	void Start()
	{
		if (!GameController.Story.QuestMan.IsCompleted(QuestId.AA4_MakeFarAwayGlass))
		{
			return;
		}
		var telescope = GameObject.Find("Q_telescope");
		var telescopeBase = telescope.FindChild("b_base");
		telescopeBase.GetComponent<QTelescoperoomBehaviour>().SetOnPlanetapieMode(true);
	}
}
