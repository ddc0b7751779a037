// Stands in for the game's web API and data host: the accounts, coins and saved game state, in memory.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace LornevelServer
{
    /// <summary>
    /// One child account with everything the server keeps for it.
    /// </summary>
    public class Child
    {
        public JsonObject Account;
        public JsonObject Story;
        public JsonArray Quests;
        public JsonArray Clothes;
        public JsonArray Drawings;
        public readonly HashSet<string> Purchased = new HashSet<string>();
        public readonly Dictionary<string, byte[]> Files = new Dictionary<string, byte[]>(StringComparer.OrdinalIgnoreCase);
        public readonly Dictionary<string, int> ActionCounts = new Dictionary<string, int>();
        public readonly HashSet<string> Achievements = new HashSet<string>();
        public readonly List<JsonObject> Actions = new List<JsonObject>();

        public int Id { get { return (int)Account["id"]; } }
        public int Grade { get { return (int)Account["grade"]; } }
        public int Coins { get { return (int)Account["coins"]; } set { Account["coins"] = value; } }
        // The days until the next school week begins, 1 to 7 (a whole week when the seed does not say).
        public int SchoolWeekDaysLeft { get { return Account["schoolweekdaysleft"] != null ? (int)Account["schoolweekdaysleft"] : 7; } }
        public string Str(string key) { return Account[key] != null ? (string)Account[key] : string.Empty; }
    }

    public class Score
    {
        public int Id;
        public int ChildId;
        public string GameId;
        public int Value;
        public DateTime Date;
    }

    public class Store
    {
        public readonly object Sync = new object();
        public JsonObject Seed;
        public readonly List<Child> Children = new List<Child>();
        public readonly List<Score> Scores = new List<Score>();
        // Token of each child's current session; tokens of sessions replaced by a later login are
        // kept apart so their calls can answer "logged in elsewhere".
        public readonly Dictionary<string, int> Sessions = new Dictionary<string, int>();
        public readonly Dictionary<string, int> ReplacedSessions = new Dictionary<string, int>();

        public static Store Load(string seedFile)
        {
            var store = new Store();
            var options = new JsonDocumentOptions { CommentHandling = JsonCommentHandling.Skip };
            store.Seed = JsonNode.Parse(File.ReadAllText(seedFile), null, options).AsObject();
            string storyTemplate = store.Seed["storytemplate"].ToJsonString();
            foreach (var entry in store.Seed["children"].AsArray())
            {
                var child = new Child { Account = entry.DeepClone().AsObject() };
                // Each child starts with the minimum story state of the story its grade plays.
                child.Story = JsonNode.Parse(storyTemplate.Replace("%STORY%", StoryName(child.Grade))).AsObject();
                child.Quests = new JsonArray(store.Seed["quests"].AsArray().Select(q => q.DeepClone()).ToArray());
                child.Clothes = new JsonArray(store.Seed["clothes"].AsArray().Select(q => q.DeepClone()).ToArray());
                child.Drawings = new JsonArray(store.Seed["drawings"].AsArray().Select(q => q.DeepClone()).ToArray());
                if (child.Account["avatar"] == null)
                {
                    child.Account["avatar"] = new JsonObject();
                }
                if (child.Account["pincode"] == null)
                {
                    child.Account["pincode"] = new JsonObject { ["symbol"] = -1, ["color"] = -1, ["number"] = -1, ["letter"] = string.Empty };
                }
                store.Children.Add(child);
            }
            return store;
        }

        /// <summary>
        /// The story a grade plays, as the game chooses it (GameController.CurrentStoryName).
        /// </summary>
        public static string StoryName(int grade)
        {
            switch (grade)
            {
                case 1: return "Dierie";
                case 2: return "Boomenie";
                case 3: return "Questie";
                case 4: return "Vernie";
                case 5: return "Aquarie";
                default: return "Planetapie";
            }
        }

        public Child FindChild(int id)
        {
            return Children.FirstOrDefault(c => c.Id == id);
        }

        public JsonObject FindSchool(int code)
        {
            return Seed["schools"].AsArray().Select(s => s.AsObject()).FirstOrDefault(s => (int)s["code"] == code);
        }

        public string StartSession(Child child)
        {
            foreach (var old in Sessions.Where(kv => kv.Value == child.Id).Select(kv => kv.Key).ToList())
            {
                Sessions.Remove(old);
                ReplacedSessions[old] = child.Id;
            }
            string token = Guid.NewGuid().ToString("N");
            Sessions[token] = child.Id;
            return token;
        }
    }
}
