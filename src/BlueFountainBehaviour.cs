/*
 * Supplies the blue fountain's values to DierieFountainBehaviour: its colour, use target name,
 * quest, bucket actor and use dialog.
 */
using UnityEngine;
using Lornevel.Story;

public class BlueFountainBehaviour : DierieFountainBehaviour {

    protected override Color FountainColor {
        // Red 0.06, green 0.16, blue 0.78; alpha defaults to 1.
        get { return new Color(0.06f, 0.16f, 0.78f); }
    }

    protected override string TargetName {
        get { return "BlueFountainUseTarget";  }
    }

    protected override QuestId FountainQuest {
        get { return QuestId.DA5_OpenBlueEntrance; }
    }

    protected override ActorId Bucket {
        get { return ActorId.BucketBlue; }
    }

    protected override string DialogName {
        get { return DialogNames.DA5_UseIconBlauweVerf; }
    }
}
