/*
 * Drives the night jasmine holder. On init it reads the saved plucked flag and either shows the
 * plucked state or makes the holder pluckable with PluckedJasmine as the callback. Plucking sets
 * the flag, adds the night jasmine flower actor to the backpack only when it is new, and saves
 * both changes through one state save request.
 */
using Lornevel.Story;
//Behaviour ReadyToBePlucked for NightJasmineHolder

public class SBA_NightJasmineHolder_ReadyToBePlucked : StoryBehaviour
{
    const string PluckedState = "plucked";
	NightJasminHolderBehaviour _nightJasminHolderBehaviour;

	protected override void DoInit()
	{
		_nightJasminHolderBehaviour = GetComponent<NightJasminHolderBehaviour>();
		if (Actor.State.GetBool(PluckedState))
		{
			_nightJasminHolderBehaviour.SetPlucked();
        }
        else
        {
            _nightJasminHolderBehaviour.SetPluckable(PluckedJasmine);
        }
    }

    private void PluckedJasmine()
    {
		StateSaveRequest ssr = new StateSaveRequest();
		Actor.State.SetBool(PluckedState, true);
        ActorManager actorMan = GameController.Story.ActorMan;
        Actor nightJasmineActor = actorMan.FindActorByObjectId(ActorId.NightJasmineFlower);
        nightJasmineActor.AddToBackPack(ssr, AddToBackpackAcquireOption.WhenNew);
        ssr.Add(Actor.State, false);
        ssr.Execute();
    }
}
