/*
 * The male kobold gets oneliner group 1 about half the time, since Range(0, 10) gives 0 to 9 with
 * five even values; otherwise it gets group 0.
 */
using System;
using Lornevel.Story;
using UnityEngine.AI;

public class SBB_Kobold_Idle : StoryBehaviour
{
    protected override bool PreLoadOneliners
    {
        get { return true; }
    }

    protected override void DoInit()
    {
        bool useAlternative = Actor.Name == ActorId.KoboldMale.ToString() && UnityEngine.Random.Range(0, 10) % 2 == 0;
        Actor.State.OnelinerGroup = useAlternative ? 1 : 0;

        actorOneliners.enabled = true;
        actorOneliners.Refresh();
    }
}
