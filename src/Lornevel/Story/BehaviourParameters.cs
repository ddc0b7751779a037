/*
 * Abstract base for behaviour parameter sets tied to an actor state.
 */
namespace Lornevel.Story
{
    public abstract class BehaviourParameters
    {
        public ActorState State { get; set; }

        public abstract string BehaviourTypeName { get; }
        public abstract void SetDefaults();
    }
}
