/*
 * On init, turns Lycia off through her LyciaBehaviour component.
 */
using Lornevel.Story;

public class SBP_Lycia_StartAct1 : StoryBehaviour {

    protected override void DoInit() {
        GetComponent<LyciaBehaviour>().TurnOff();

    }
}
