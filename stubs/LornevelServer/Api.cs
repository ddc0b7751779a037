// Stands in for the game's web API: answers each call from the kept state and the request.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.WebUtilities;

namespace LornevelServer
{
    public class Reply
    {
        public int Status;
        public string ContentType = "application/json";
        public byte[] Body = new byte[0];

        public static Reply Json(int status, JsonNode body)
        {
            return new Reply { Status = status, Body = Encoding.UTF8.GetBytes(body.ToJsonString()) };
        }

        public static Reply Ok(JsonNode body)
        {
            return Json(200, body);
        }

        // Error bodies are {"error":"<code>"}; the status decides how the game maps the code.
        public static Reply Error(int status, string code)
        {
            return Json(status, new JsonObject { ["error"] = code });
        }
    }

    /// <summary>
    /// The web API of the game (paths relative to its ApiURL) in front of the data host: a GET that
    /// is no API call is answered with the file of that path.
    /// </summary>
    public class Api
    {
        static readonly string[] ActionTypes =
        {
            "unlock_cloth", "made_purchase", "read_book", "played_game", "entered_room", "harvest",
            "talked_with_npc", "completed_quest", "collected", "finished_maze", "run_through",
            "activated_hint", "pressed_button", "danced", "changed_avatar", "made_drawing"
        };

        static readonly Regex AvatarNamePattern = new Regex("^[a-z0-9]{2,14}$");
        static readonly Regex FileNamePattern = new Regex(@"^[A-Za-z0-9_\-]+\.png$");

        readonly Store store;
        readonly DataHost dataHost;

        public Api(Store store, DataHost dataHost)
        {
            this.store = store;
            this.dataHost = dataHost;
        }

        public async Task Handle(HttpContext context)
        {
            HttpRequest request = context.Request;
            string method = request.Method.ToUpperInvariant();
            string path = (request.Path.Value ?? "/").TrimStart('/');
            Dictionary<string, string> form = null;
            string body = string.Empty;

            // Multipart forms are read as fields; any other body is kept as text (JSON, or the
            // url-encoded login form).
            if (request.HasFormContentType && request.ContentType.StartsWith("multipart/", StringComparison.OrdinalIgnoreCase))
            {
                IFormCollection collection = await request.ReadFormAsync();
                form = collection.ToDictionary(kv => kv.Key, kv => kv.Value.ToString());
            }
            else
            {
                using (var reader = new StreamReader(request.Body, Encoding.UTF8))
                {
                    body = await reader.ReadToEndAsync();
                }
            }

            string token = request.Cookies["access_token"];

            Reply reply;
            lock (store.Sync)
            {
                reply = Route(method, path, body, form, token);
            }
            if (reply == null)
            {
                reply = ServeData(method, path);
            }

            context.Response.StatusCode = reply.Status;
            context.Response.ContentType = reply.ContentType;
            context.Response.ContentLength = reply.Body.Length;
            if (method != "HEAD")
            {
                await context.Response.Body.WriteAsync(reply.Body, 0, reply.Body.Length);
            }
        }

        Reply ServeData(string method, string path)
        {
            if (method != "GET" && method != "HEAD")
            {
                return Reply.Error(404, "not_found");
            }
            string file = dataHost.Find(path);
            if (file == null)
            {
                return Reply.Error(404, "not_found");
            }
            return new Reply { Status = 200, ContentType = DataHost.ContentType(file), Body = File.ReadAllBytes(file) };
        }

        /// <summary>
        /// The API call for method and path, or null when the path is none of them.
        /// </summary>
        Reply Route(string method, string path, string body, Dictionary<string, string> form, string token)
        {
            string[] seg = path.TrimEnd('/').Split('/');
            string p = string.Join("/", seg);

            if (method == "OPTIONS" && p.Length == 0)
            {
                return new Reply { Status = 200, ContentType = "text/plain" };
            }
            if (method == "POST" && p == "v2/login")
            {
                return Login(body, form);
            }
            if (method == "GET" && seg.Length == 2 && seg[0] == "gameversion")
            {
                return GameVersion(seg[1]);
            }
            if (method == "GET" && seg.Length == 3 && seg[0] == "schools" && seg[2] == "groups")
            {
                return Groups(seg[1]);
            }
            if (method == "GET" && seg.Length == 3 && seg[0] == "children" && seg[2] == "name")
            {
                return ChildName(seg[1]);
            }
            int ownerId;
            if (method == "GET" && seg.Length >= 2 && int.TryParse(seg[0], out ownerId) && (seg[1] == "drawings" || seg[1] == "avatar.png"))
            {
                return PublicFile(ownerId, string.Join("/", seg.Skip(1)));
            }

            // Logging out ends the session given, also one a later login replaced: it answers no error.
            if (method == "POST" && p == "logout")
            {
                return Logout(token);
            }
            if (p != "profile" && seg[0] != "child")
            {
                return null;
            }

            Child child;
            Reply refused = Authorize(token, out child);
            if (refused != null)
            {
                return refused;
            }

            switch (method + " " + p)
            {
                case "GET profile": return Reply.Ok(ProfileJson(child));
                case "GET child/coins": return Reply.Ok(new JsonObject { ["coins"] = child.Coins });
                case "GET child/avatar": return Reply.Ok(child.Account["avatar"].DeepClone());
                case "PUT child/avatar": return WithBody(body, json => PutAvatar(child, json));
                case "PUT child/avatarname": return WithBody(body, json => PutAvatarName(child, json));
                case "PUT child/pincode": return WithBody(body, json => PutPincode(child, json));
                case "GET child/achievements": return Reply.Ok(new JsonObject { ["array"] = new JsonArray(AchievementDefinitions().Select(a => AchievementJson(a, child)).ToArray()) });
                case "GET child/profile/externalplatformurl": return ExternalPlatformUrl(child);
                case "GET child/states": return Reply.Ok(child.Story.DeepClone());
                case "PUT child/states":
                case "POST child/states": return WithBody(body, json => SaveStates(child, json));
                case "GET child/quests": return Reply.Ok(new JsonObject { ["array"] = child.Quests.DeepClone() });
                case "POST child/actions": return WithBody(body, json => PostAction(child, json));
                // The actions posted so far: the game only posts them, the tests read them back.
                case "GET child/actions": return Reply.Ok(new JsonObject { ["array"] = new JsonArray(child.Actions.Select(a => (JsonNode)a.DeepClone()).ToArray()) });
                case "GET child/clothes": return Reply.Ok(new JsonObject { ["array"] = child.Clothes.DeepClone() });
                case "PUT child/purchase": return WithBody(body, json => PutPurchase(child, json));
                case "PUT child/files/avatar": return WithBody(body, json => PutFile(child, json, "avatar.png"));
                case "PUT child/files/drawing": return WithBody(body, json => PutFile(child, json, null));
                case "GET child/drawings": return Reply.Ok(new JsonObject { ["array"] = child.Drawings.DeepClone() });
                case "GET child/files/drawings": return Reply.Ok(new JsonObject { ["array"] = new JsonArray(child.Files.Keys.Where(k => k.StartsWith("drawings/")).Select(k => (JsonNode)k.Substring("drawings/".Length)).ToArray()) });
                case "GET child/externalgames": return Reply.Ok(new JsonObject { ["array"] = store.Seed["externalgames"].DeepClone() });
                case "GET child/stories": return Reply.Ok(new JsonObject { ["array"] = store.Seed["audiostories"].DeepClone() });
                case "GET child/methods": return Reply.Ok(new JsonObject { ["array"] = store.Seed["methods"].DeepClone() });
                case "GET child/tasks/list": return Reply.Ok(new JsonObject { ["array"] = (child.Account["tasks"] ?? new JsonArray()).DeepClone() });
            }

            if (method == "DELETE" && seg.Length == 3 && seg[1] == "states")
            {
                return DeleteState(child, Uri.UnescapeDataString(seg[2]));
            }
            if (method == "GET" && seg.Length == 3 && seg[1] == "highscores")
            {
                return Highscores(child, Uri.UnescapeDataString(seg[2]));
            }
            return null;
        }

        #region Sessions

        Reply Authorize(string token, out Child child)
        {
            child = null;
            int id;
            if (!string.IsNullOrEmpty(token) && store.Sessions.TryGetValue(token, out id))
            {
                child = store.FindChild(id);
                return null;
            }
            if (!string.IsNullOrEmpty(token) && store.ReplacedSessions.ContainsKey(token))
            {
                return Reply.Error(500, "logged_in_elsewhere");
            }
            return Reply.Error(401, "invalid_credentials");
        }

        Reply Login(string body, Dictionary<string, string> form)
        {
            Dictionary<string, string> fields = form;
            if (fields == null)
            {
                fields = new Dictionary<string, string>();
                JsonObject json = body.TrimStart().StartsWith("{") ? ParseObject(body) : null;
                if (json == null)
                {
                    foreach (var kv in QueryHelpers.ParseQuery(body))
                    {
                        fields[kv.Key] = kv.Value.ToString();
                    }
                }
                else
                {
                    foreach (var kv in json)
                    {
                        fields[kv.Key] = kv.Value == null ? string.Empty : IdString(kv.Value);
                    }
                }
            }

            int schoolCode, groupId, classNumber;
            string password;
            fields.TryGetValue("password", out password);
            if (!TryField(fields, "schoolcode", out schoolCode) || !TryField(fields, "groupid", out groupId) || !TryField(fields, "classnumber", out classNumber))
            {
                return Reply.Error(401, "unknown_user");
            }

            Child child = store.Children.FirstOrDefault(c => (int)c.Account["schoolcode"] == schoolCode && (int)c.Account["groupid"] == groupId && (int)c.Account["classnumber"] == classNumber);
            if (child == null)
            {
                return Reply.Error(401, "unknown_user");
            }
            if (password != child.Str("password"))
            {
                return Reply.Error(401, "invalid_credentials");
            }

            return Reply.Ok(new JsonObject { ["access_token"] = store.StartSession(child), ["id"] = child.Id });
        }

        Reply Logout(string token)
        {
            store.Sessions.Remove(token ?? string.Empty);
            store.ReplacedSessions.Remove(token ?? string.Empty);
            return Reply.Ok(new JsonObject { ["loggedout"] = true });
        }

        static bool TryField(Dictionary<string, string> fields, string key, out int value)
        {
            value = 0;
            string text;
            return fields.TryGetValue(key, out text) && int.TryParse(text, out value);
        }

        #endregion

        #region Before login

        Reply GameVersion(string platform)
        {
            JsonNode version = store.Seed["gameversion"][platform];
            if (version == null)
            {
                return Reply.Error(404, "unknown_platform");
            }
            return Reply.Ok(new JsonObject { ["platform"] = platform, ["version"] = version.DeepClone() });
        }

        Reply Groups(string code)
        {
            int schoolCode;
            JsonObject school = int.TryParse(code, out schoolCode) ? store.FindSchool(schoolCode) : null;
            if (school == null)
            {
                return Reply.Error(400, "school_not_found");
            }
            return Reply.Ok(new JsonObject { ["array"] = school["groups"].DeepClone() });
        }

        Reply ChildName(string id)
        {
            int childId;
            Child child = int.TryParse(id, out childId) ? store.FindChild(childId) : null;
            if (child == null)
            {
                return Reply.Error(400, "profile_not_found");
            }
            return Reply.Ok(new JsonObject { ["id"] = child.Id, ["username"] = child.Str("username"), ["avatarname"] = child.Str("avatarname") });
        }

        Reply PublicFile(int ownerId, string name)
        {
            Child child = store.FindChild(ownerId);
            byte[] bytes;
            if (child == null || !child.Files.TryGetValue(name, out bytes))
            {
                return Reply.Error(404, "not_found");
            }
            return new Reply { Status = 200, ContentType = "image/png", Body = bytes };
        }

        #endregion

        #region Profile

        JsonObject ProfileJson(Child child)
        {
            JsonObject avatar = child.Account["avatar"].AsObject();
            return new JsonObject
            {
                ["id"] = child.Id,
                ["username"] = child.Str("username"),
                ["avatarname"] = child.Str("avatarname"),
                ["sex"] = avatar["gender"] != null ? (string)avatar["gender"] : string.Empty,
                ["grade"] = child.Grade,
                ["coins"] = child.Coins,
                ["schoolcode"] = (int)child.Account["schoolcode"],
                ["groupid"] = (int)child.Account["groupid"],
                ["classnumber"] = (int)child.Account["classnumber"],
                ["schoolweek"] = child.Account["schoolweek"] != null ? (int)child.Account["schoolweek"] : 0,
                ["schoolweekdaysleft"] = child.SchoolWeekDaysLeft,
                ["timelocks"] = new JsonArray(child.Purchased.Where(x => x.StartsWith("timelock:")).Select(x => (JsonNode)x.Substring("timelock:".Length)).ToArray()),
                ["kabas"] = child.Account["kabas"] != null && (bool)child.Account["kabas"],
                ["avatar"] = avatar.DeepClone(),
                ["pincode"] = child.Account["pincode"].DeepClone()
            };
        }

        Reply PutAvatar(Child child, JsonObject json)
        {
            JsonObject avatar = child.Account["avatar"].AsObject();
            // A slot the avatar leaves empty (the dress room sends its config of every body part) is null.
            foreach (var kv in json)
            {
                if (kv.Value != null && kv.Value.GetValueKind() != JsonValueKind.String)
                {
                    return Reply.Error(400, "validation_error");
                }
                if (kv.Key == "gender" && (kv.Value == null || ((string)kv.Value != "male" && (string)kv.Value != "female")))
                {
                    return Reply.Error(400, "validation_error");
                }
            }
            foreach (var kv in json.ToList())
            {
                avatar[kv.Key] = kv.Value != null ? kv.Value.DeepClone() : null;
            }
            return Reply.Ok(avatar.DeepClone());
        }

        Reply PutAvatarName(Child child, JsonObject json)
        {
            string name = json["avatarname"] != null && json["avatarname"].GetValueKind() == JsonValueKind.String ? (string)json["avatarname"] : null;
            // A name must never carry "denied": the game reads any reply holding it as refused.
            if (name == null || !AvatarNamePattern.IsMatch(name) || name.Contains("denied"))
            {
                return Reply.Error(400, "validation_error");
            }
            if (store.Children.Any(c => c.Id != child.Id && (c.Str("avatarname") == name || c.Str("username") == name)))
            {
                return Reply.Error(400, "username_not_unique");
            }
            child.Account["avatarname"] = name;
            return Reply.Ok(new JsonObject { ["avatarname"] = name });
        }

        Reply PutPincode(Child child, JsonObject json)
        {
            JsonObject pincode = child.Account["pincode"].AsObject();
            foreach (string key in new[] { "symbol", "color", "number" })
            {
                if (json[key] != null)
                {
                    if (json[key].GetValueKind() != JsonValueKind.Number)
                    {
                        return Reply.Error(400, "validation_error");
                    }
                    pincode[key] = NumberOf(json[key]);
                }
            }
            if (json["letter"] != null)
            {
                pincode["letter"] = IdString(json["letter"]);
            }
            return Reply.Ok(pincode.DeepClone());
        }

        Reply ExternalPlatformUrl(Child child)
        {
            if (child.Account["kabas"] == null || !(bool)child.Account["kabas"])
            {
                return Reply.Error(400, "not_a_kabas_user");
            }
            return Reply.Ok(new JsonObject { ["url"] = store.Seed["externalplatformurl"].DeepClone() });
        }

        IEnumerable<JsonObject> AchievementDefinitions()
        {
            return store.Seed["achievements"].AsArray().Select(a => a.AsObject());
        }

        static JsonObject AchievementJson(JsonObject definition, Child child)
        {
            var json = new JsonObject();
            foreach (string key in new[] { "name", "icon", "label", "shortlabel", "lockeddescription", "unlockeddescription" })
            {
                json[key] = definition[key] != null ? definition[key].DeepClone() : string.Empty;
            }
            json["completed"] = child.Achievements.Contains((string)definition["name"]);
            return json;
        }

        #endregion

        #region Story state

        Reply SaveStates(Child child, JsonObject json)
        {
            JsonArray gameObjects = child.Story["gameObjects"].AsArray();
            JsonArray states = child.Story["states"].AsArray();
            JsonArray newObjects = json["gameObjects"] as JsonArray ?? new JsonArray();
            JsonArray newStates = json["states"] as JsonArray ?? new JsonArray();
            JsonArray questSaves = json["quests"] as JsonArray ?? new JsonArray();

            // Everything is checked before anything is kept, so a refused save changes nothing.
            var knownObjects = new HashSet<int>(gameObjects.Select(o => NumberOf(o["id"])));
            foreach (JsonNode o in newObjects)
            {
                if (o == null || o["id"] == null || o["id"].GetValueKind() != JsonValueKind.Number || o["type"] == null)
                {
                    return Reply.Error(400, "invalid_gameobject");
                }
                knownObjects.Add(NumberOf(o["id"]));
            }
            foreach (JsonNode s in newStates)
            {
                if (s == null || s["id"] == null || s["object"] == null || s["object"].GetValueKind() != JsonValueKind.Number)
                {
                    return Reply.Error(400, "invalid_state");
                }
                if (!knownObjects.Contains(NumberOf(s["object"])))
                {
                    return Reply.Error(400, "unknown_gameobject");
                }
            }
            foreach (JsonNode q in questSaves)
            {
                if (q == null || q["qid"] == null || FindQuest(child, IdString(q["qid"])) == null)
                {
                    return Reply.Error(400, "unknown_quest");
                }
            }

            foreach (JsonNode o in newObjects)
            {
                int id = NumberOf(o["id"]);
                if (!gameObjects.Any(g => NumberOf(g["id"]) == id))
                {
                    gameObjects.Add(o.DeepClone());
                }
            }
            foreach (JsonNode s in newStates)
            {
                string id = IdString(s["id"]);
                JsonNode existing = states.FirstOrDefault(x => IdString(x["id"]) == id);
                if (existing != null)
                {
                    states[states.IndexOf(existing)] = s.DeepClone();
                }
                else
                {
                    states.Add(s.DeepClone());
                }
            }
            foreach (JsonNode q in questSaves)
            {
                // A quest is saved once it has been assigned; loading reads "conditions_completed".
                JsonObject quest = FindQuest(child, IdString(q["qid"]));
                quest["assigned"] = 1;
                quest["conditions_completed"] = q["completed_conditions"] != null ? IdString(q["completed_conditions"]) : string.Empty;
                quest["adjusted_conditions"] = q["adjusted_conditions"] != null ? IdString(q["adjusted_conditions"]) : string.Empty;
            }

            return Reply.Ok(new JsonObject { ["states"] = newStates.Count, ["quests"] = questSaves.Count, ["gameObjects"] = newObjects.Count });
        }

        Reply DeleteState(Child child, string stateId)
        {
            JsonArray states = child.Story["states"].AsArray();
            JsonNode state = states.FirstOrDefault(s => IdString(s["id"]) == stateId);
            if (state != null)
            {
                states.Remove(state);
            }
            return Reply.Ok(new JsonObject { ["deleted"] = state != null ? 1 : 0 });
        }

        static JsonObject FindQuest(Child child, string qid)
        {
            return child.Quests.Select(q => q.AsObject()).FirstOrDefault(q => IdString(q["id"]) == qid);
        }

        #endregion

        #region Actions and purchases

        Reply PostAction(Child child, JsonObject json)
        {
            string type = json["type"] != null ? IdString(json["type"]) : null;
            JsonObject data = json["data"] as JsonObject ?? new JsonObject();
            if (type == null || !ActionTypes.Contains(type))
            {
                return Reply.Error(400, "unknown_action");
            }

            if (type == "unlock_cloth")
            {
                JsonObject cloth = FindById(child.Clothes, data["clothId"]);
                if (cloth == null)
                {
                    return Reply.Error(400, "unknown_item");
                }
                cloth["unlocked"] = 1;
            }
            else if (type == "finished_maze")
            {
                int coins = NumberOf(data["coins"]);
                if (coins < 0)
                {
                    return Reply.Error(400, "validation_error");
                }
                child.Coins += coins;
            }
            else if (type == "played_game")
            {
                store.Scores.Add(new Score
                {
                    Id = store.Scores.Count + 1,
                    ChildId = child.Id,
                    GameId = data["gameId"] != null ? IdString(data["gameId"]) : string.Empty,
                    Value = NumberOf(data["score"]),
                    Date = DateTime.Now
                });
            }

            child.Actions.Add(json.DeepClone().AsObject());
            int count;
            child.ActionCounts.TryGetValue(type, out count);
            child.ActionCounts[type] = count + 1;

            // Achievements earned by this action: those counting this action type whose count
            // is now reached.
            var earned = new JsonArray();
            foreach (JsonObject definition in AchievementDefinitions())
            {
                string name = (string)definition["name"];
                if ((string)definition["action"] == type && !child.Achievements.Contains(name) && count + 1 >= NumberOf(definition["count"]))
                {
                    child.Achievements.Add(name);
                    earned.Add(AchievementJson(definition, child));
                }
            }

            return Reply.Ok(new JsonObject { ["type"] = type, ["coins"] = child.Coins, ["achievements"] = earned });
        }

        Reply PutPurchase(Child child, JsonObject json)
        {
            string type = json["type"] != null ? IdString(json["type"]) : string.Empty;
            string id = json["id"] != null ? IdString(json["id"]) : string.Empty;
            int cost;
            bool once = true;
            JsonObject item = null;

            switch (type)
            {
                case "cloth":
                    item = FindById(child.Clothes, json["id"]);
                    if (item == null) return Reply.Error(400, "unknown_item");
                    if (NumberOf(item["unlocked"]) > 0) return Reply.Error(409, "already_purchased");
                    cost = NumberOf(item["cost"]);
                    break;
                case "externalgame":
                    item = FindById(store.Seed["externalgames"].AsArray(), json["id"]);
                    if (item == null) return Reply.Error(400, "unknown_item");
                    if (NumberOf(item["min_grade"]) > child.Grade) return Reply.Error(403, "grade_too_low");
                    // A game is paid for each time it is played.
                    once = false;
                    cost = NumberOf(item["cost"]);
                    break;
                case "story":
                    item = FindById(store.Seed["audiostories"].AsArray(), json["id"]);
                    if (item == null) return Reply.Error(400, "unknown_item");
                    // A story is paid for each time it is listened to.
                    once = false;
                    cost = NumberOf(item["cost"]);
                    break;
                case "gameobject":
                    // The price is the game object's "cost" in the seed, the one the game shows
                    // (StoryState.ShopCost); what the game saves in its states does not set it.
                    JsonNode gameObject = store.Seed["storytemplate"]["gameObjects"].AsArray().FirstOrDefault(g => IdString(g["id"]) == id);
                    JsonNode price = gameObject != null ? gameObject["cost"] : null;
                    if (price == null) return Reply.Error(400, "unknown_item");
                    cost = NumberOf(price);
                    // An object its shop sells more than once is paid for each time.
                    once = !CanBuyMultiple(id);
                    break;
                case "timelock":
                    JsonNode week = store.Seed["timelocks"][id];
                    if (week == null) return Reply.Error(400, "unknown_item");
                    int weeksLeft = NumberOf(week) - (child.Account["schoolweek"] != null ? (int)child.Account["schoolweek"] : 0);
                    if (weeksLeft <= 0) return Reply.Error(409, "already_open");
                    // 100 coins a day until the lock's school week begins, at most a week, as the game
                    // counts it (TimelockManager.DaysLeft).
                    cost = Math.Min((weeksLeft - 1) * 7 + child.SchoolWeekDaysLeft, 7) * 100;
                    break;
                default:
                    return Reply.Error(400, "unknown_item");
            }

            if (cost < 0)
            {
                return Reply.Error(400, "invalid_price");
            }
            string key = type + ":" + id;
            if (once && child.Purchased.Contains(key))
            {
                return Reply.Error(409, "already_purchased");
            }
            // Too few coins is told with status 402, so the game still gets the error text.
            if (child.Coins < cost)
            {
                return Reply.Error(402, "not_enough_coins");
            }

            child.Coins -= cost;
            if (once)
            {
                child.Purchased.Add(key);
            }
            if (type == "cloth")
            {
                item["unlocked"] = 1;
            }
            return Reply.Ok(new JsonObject { ["type"] = type, ["id"] = id, ["cost"] = cost, ["coins"] = child.Coins });
        }

        /// <summary>
        /// Whether the seed sells the game object more than once: "canbuymultiple" in its state
        /// (ActorState.CanBuyMultiple) or in its entry of a shop's list (ShopState).
        /// </summary>
        bool CanBuyMultiple(string objectId)
        {
            JsonArray states = store.Seed["storytemplate"]["states"].AsArray();
            var stateIds = states.Where(s => IdString(s["object"]) == objectId).Select(s => IdString(s["id"])).ToList();
            Func<JsonNode, bool> soldMoreThanOnce = entry => entry is JsonObject && entry["canbuymultiple"] != null && entry["canbuymultiple"].GetValueKind() == JsonValueKind.True;
            return states.Any(s => stateIds.Contains(IdString(s["id"])) && soldMoreThanOnce(s["data"])
                || s["data"] is JsonObject data && data["actors"] is JsonArray actors && actors.Any(a => a != null && stateIds.Contains(IdString(a["id"])) && soldMoreThanOnce(a)));
        }

        Reply PutFile(Child child, JsonObject json, string fixedName)
        {
            string name = fixedName ?? (json["filename"] != null ? IdString(json["filename"]) : string.Empty);
            if (!FileNamePattern.IsMatch(name) || json["data"] == null)
            {
                return Reply.Error(400, "validation_error");
            }
            byte[] bytes;
            try
            {
                bytes = Convert.FromBase64String(IdString(json["data"]));
            }
            catch (FormatException)
            {
                return Reply.Error(400, "validation_error");
            }
            string key = fixedName != null ? name : "drawings/" + name;
            child.Files[key] = bytes;
            return Reply.Ok(new JsonObject { ["filename"] = name, ["size"] = bytes.Length });
        }

        Reply Highscores(Child child, string gameId)
        {
            Func<Score, Child> owner = s => store.FindChild(s.ChildId);
            IEnumerable<Score> game = store.Scores.Where(s => s.GameId == gameId).OrderByDescending(s => s.Value).ThenBy(s => s.Id);
            Func<Score, Child, bool> sameGroup = (s, c) => (int)c.Account["groupid"] == (int)child.Account["groupid"];
            Func<Score, Child, bool> sameSchool = (s, c) => (int)c.Account["schoolcode"] == (int)child.Account["schoolcode"];

            var mine = new JsonArray(game.Where(s => s.ChildId == child.Id).Take(10)
                .Select(s => (JsonNode)new JsonObject { ["id"] = s.Id, ["child"] = s.ChildId, ["score"] = s.Value, ["date"] = s.Date.ToString("yyyy-MM-dd") }).ToArray());
            var group = new JsonArray(game.Where(s => sameGroup(s, owner(s))).Take(10)
                .Select(s => (JsonNode)new JsonObject { ["id"] = s.Id, ["child"] = s.ChildId, ["score"] = s.Value, ["avatarname"] = NameOf(owner(s)) }).ToArray());
            var school = new JsonArray(game.Where(s => sameSchool(s, owner(s))).Take(10)
                .Select(s => (JsonNode)new JsonObject { ["id"] = s.Id, ["child"] = s.ChildId, ["score"] = s.Value, ["avatarname"] = NameOf(owner(s)) }).ToArray());
            var last = new JsonArray(store.Scores.Where(s => s.GameId == gameId && s.ChildId == child.Id).OrderByDescending(s => s.Id).Take(1)
                .Select(s => (JsonNode)new JsonObject { ["id"] = s.Id }).ToArray());

            return Reply.Ok(new JsonObject { ["myscores"] = mine, ["groupscores"] = group, ["schoolscores"] = school, ["last"] = last });
        }

        static string NameOf(Child child)
        {
            string name = child.Str("avatarname");
            return string.IsNullOrEmpty(name) ? child.Str("username") : name;
        }

        #endregion

        #region Helpers

        static Reply WithBody(string body, Func<JsonObject, Reply> handler)
        {
            JsonObject json = ParseObject(body);
            if (json == null)
            {
                return Reply.Error(500, "Error: invalid json");
            }
            return handler(json);
        }

        static JsonObject ParseObject(string body)
        {
            try
            {
                return JsonNode.Parse(body) as JsonObject;
            }
            catch (JsonException)
            {
                return null;
            }
        }

        // Ids come as strings or numbers; both are compared as their text.
        static string IdString(JsonNode node)
        {
            if (node == null)
            {
                return string.Empty;
            }
            return node.GetValueKind() == JsonValueKind.String ? node.GetValue<string>() : node.ToJsonString();
        }

        static int NumberOf(JsonNode node)
        {
            if (node == null)
            {
                return 0;
            }
            double value;
            return double.TryParse(IdString(node), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out value) ? (int)value : 0;
        }

        static JsonObject FindById(JsonArray array, JsonNode id)
        {
            string key = IdString(id);
            return array.Select(x => x.AsObject()).FirstOrDefault(x => IdString(x["id"]) == key);
        }

        #endregion
    }
}
