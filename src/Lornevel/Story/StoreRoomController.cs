/*
 * Plain message-argument holders: each carries an actor, and one also carries a state save
 * request.
 */
using UnityEngine;

namespace Lornevel.Story
{
    public class ItemAquiredMessageArgs
    {
        public Actor actor;
    }

    public class ActorMessageArgs
    {
        public Actor actor;
        public StateSaveRequest ssr;
    }
}
