/*
 * Immutable pairing of a oneliner group number with the story act current at construction; the
 * parameterless constructor uses group 0.
 */
namespace Lornevel.Story
{
    public class OnelinerGroup
    {
        private readonly int group;
        private readonly int act;

        public OnelinerGroup()
        {
            this.group = 0;
            this.act = GameController.Story.CurrentAct;
        }

        public OnelinerGroup(int group)
        {
            this.group = group;
            this.act = GameController.Story.CurrentAct;
        }

        public int Group { get { return group; } }
        public int Act { get { return act; } }
    }
}
