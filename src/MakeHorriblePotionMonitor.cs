/*
 * Hap Hamster gives the horrible potion quest after the quest to find its recipe is completed.
 */
using System.Collections.Generic;
using Lornevel.Story;

public class MakeHorriblePotionMonitor : QuestMonitor
{
    public MakeHorriblePotionMonitor()
    {
    }

    public override bool IsAssignable
    {
        get
        {
            return QuestMan.IsCompleted(QuestId.AA3_FindRecipeHorriblePotion);
        }
    }

    public override ActorId[] Givers
    {
        get
        {
            return new ActorId[]
            {
                ActorId.HapHamster
            };
        }
    }

    public override ActorId[] Targets
    {
        get
        {
            // Builds the target list. Hap Hamster is always on it; Norman is added when the
            // backpack check for the lime and raspberry crates fails, and Hippie Hamster when the
            // rainbow lemonade is missing. With the crates and the lemonade held, the list is Hap
            // Hamster alone; with none of them, it has all three.
            List<ActorId> list = new List<ActorId>
            {
                ActorId.HapHamster
            };
            if (!GameController.Story.BackPack.ContainsActorsByObjectId(new ActorId[]
            {
                ActorId.CrateLimes,
                ActorId.CrateRaspberries,
            }))
            {
                list.Add(ActorId.Norman);
            }
            if (!GameController.Story.BackPack.ContainsActorByObjectId(ActorId.RainbowLemonade))
            {
                list.Add(ActorId.HippieHamster);
            }
            return list.ToArray();
        }
    }
}
