/*
 * Chooses Esmeralda's idle oneliner keys from story progress, testing the latest stage first so
 * the first match wins. The order is: act above 5, act above 4, two BA4 quest completions, act
 * above 2, a BA2 completion, an assigned BA1 quest, and otherwise a default pair. Each key is a
 * prefix plus a number from Enumerable.Range(start, count).
 */
using System.Linq;
using Lornevel.Story;

public class SBB_Esmeralda_Idle : StoryBehaviour
{
    protected override void DoInit()
    {
        var qm = GameController.Story.QuestMan;
        if (GameController.Story.CurrentAct > 5)
        {
            actorOneliners.oneliners = Enumerable.Range(8, 4).Select(i => "oneliner_Esmeralda_BA5_" + i).ToArray();
        }
        else if (GameController.Story.CurrentAct > 4)
        {
            actorOneliners.oneliners = Enumerable.Range(3, 3).Select(i => "oneliner_Esmeralda_BA5_" + i).ToArray();
        }
        else if (qm.IsCompleted(QuestId.BA4_FindSpeurneusBack))
        {
            // Range(4, 9) yields suffixes 4 through 12.
            actorOneliners.oneliners = Enumerable.Range(4, 9).Select(i => "oneliner_Esmeralda_BA4_" + i).ToArray();
        }
        else if (qm.IsCompleted(QuestId.BA4_FindEarringEsmeralda))
        {
            actorOneliners.oneliners = Enumerable.Range(0, 8).Select(i => "oneliner_Esmeralda_BA4_" + i).ToArray();
        }
        else if (GameController.Story.CurrentAct > 2)
        {
            actorOneliners.oneliners = Enumerable.Range(0, 10).Select(i => "oneliner_Esmeralda_BA3_" + i).ToArray();
        }
        else if (qm.IsCompleted(QuestId.BA2_RepairShopEsmeralda))
        {
            actorOneliners.oneliners = Enumerable.Range(0, 10).Select(i => "oneliner_Esmeralda_BA2_" + i).ToArray();
        }
        else if (qm.IsAssigned(QuestId.BA1_RepairBeehive))
        {
            var GigaActor = GameController.Story.ActorMan.GetActorByStateId(InstanceIds.GigaBalloon);
            // Suffixes 8 to 11 when the GigaBalloon is purchased or shop 118 holds it, otherwise 4
            // to 7.
            var oneLinerOffset = GigaActor.State.GetBool("ispurchased") || GameController.Story.ShopMan.GetShop(118).ContainsActor(InstanceIds.GigaBalloon) ? 8 : 4;
            actorOneliners.oneliners = Enumerable.Range(oneLinerOffset, 4).Select(i => "oneliner_Esmeralda_BA1_" + i).ToArray();
        }
        else
        {
            actorOneliners.oneliners = Enumerable.Range(2, 2).Select(i => "oneliner_Esmeralda_BA1_" + i).ToArray();
        }
        actorOneliners.enabled = true;
    }
}
