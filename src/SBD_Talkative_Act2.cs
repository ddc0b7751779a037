/*
 * Picks the ring dialog name while the DA2_FindGorillaRing quest is active, otherwise the gift
 * one.
 */
using UnityEngine;

using Lornevel;

public class SBD_Talkative_Act2 : MonoBehaviour
{
    public string giftQuest;
    public string ringQuest;


    public string CurrentDialog
    {
        get
        {
            return GameController.Story.QuestMan.IsActive(QuestId.DA2_FindGorillaRing) ? ringQuest : giftQuest;
        }
    }
}
