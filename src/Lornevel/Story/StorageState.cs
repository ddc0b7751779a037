/*
 * Keeps the actor ids awaiting refill as integers in a JSON array under one key of the story
 * state, which callers can read, add to, remove from or clear.
 */
using System.Collections.Generic;

using System.Linq;
using Lornevel;
using UnityEngine;

namespace Lornevel.Story
{
    public class StorageState : StoryState
    {
        private static readonly string arrayId = "actorsToRefill";
        public StorageState(JSONObject state, JSONObject data) : base(state, data) { }

        /// <summary>
        /// Each stored number is cast to int before ActorId, so a fractional value such as 3.7
        /// becomes actor 3.
        /// </summary>
        public IEnumerable<ActorId> ActorsToRefill => GetArrayEnumerable(arrayId).Select(jval => (ActorId)(int)jval.Number);

        public void AddToRefill(ActorId actorId)
        {
            AddArrayValue(arrayId, (int)actorId);
        }

        public void RemoveFromRefill(ActorId actorId)
        {
            RemoveArrayValue(arrayId, new JSONValue((int)actorId));
        }

        public void ClearRefill()
        {
            ClearArray(arrayId);
        }
    }
}
