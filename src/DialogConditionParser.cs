/*
 * Parses dialog text that holds commands in braces, and either evaluates them as conditions or
 * applies them as state changes. Validate takes each {...} body and splits it on dots, spaces and
 * commas. It offers the parts to a fixed chain of resolvers: quests, actors, scenes, named
 * dialogs, the player, a table of custom checks, then the given dialog state. The first resolver
 * that claims the parts gives a string, the results are put back into the input, and
 * DialogConditionEvaluator.Solve decides the final boolean. SetStates uses the same extraction but
 * sends each command through a parallel chain of setters that change state in GameController.Story
 * and save it. A condition that no resolver claims becomes "false", and a command that no setter
 * claims only logs a warning.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lornevel;
using Lornevel.Networking;
using Lornevel.Story;
using UnityEngine;

/// <summary>
/// Parser of dialog conditions.
/// </summary>
public static class DialogConditionParser
{
    #region fields
    
    /// <summary>
    /// Alias to set string to empty
    /// </summary>
    private static readonly string EmptyStringAlias = "emptystring";
    /// <summary>
    /// Characters that require a split when found
    /// </summary>
    private static readonly char[] SpecialChars = new char[]{'.', ' ', ','};
    /// <summary>
    /// Character denoting the start of a command
    /// </summary>
    private static readonly char StartOfCommand = '{';
    /// <summary>
    /// Character denoting the end of a command
    /// </summary>
    private static readonly char EndOfCommand = '}';

    /// <summary>
    /// Hardcoded checks of scenario
    /// Key is the name of the validation
    /// Val is the command that returns true or false
    /// </summary>
    static Dictionary<string, CustomCheck> customChecks = new Dictionary<string, CustomCheck>()
    {
        {"Backpack", IsInBackpack},
        {"BackpackCount", NbInBackpack},
        {"ActorsInSceneCount", ActorsInSceneCount},
        {"OvenMittsInStock", OvenMittsInStock},
        {"CompletedAct3Conditions", CompletedAct3Conditions},
        {"CompletedMonkeyPicture", CompletedMonkeyPicture},
        {"NoWrappingPaperInBackpack", NoWrappingPaperInBackpack},
        {"IsMaleAvatar", IsMaleAvatar},
        {"TimeLockPassed", TimeLockPassed},
        {"IsCharged", IsCharged},
        {"HasLieflangcocktail", HasLieflangcocktail},
        {"HasAllFuelstones", HasAllFuelstones},
        {"InterviewedAct3Npcs", InterviewedAct3Npcs},
        {"GotAllElixirIngredients", GotAllElixirIngredients},
        {"GotEnoughKwetonsFor", GotEnoughKwetonsFor},
        {"HasStateKey", HasStateKey},
        {"DragonAcceptingBathBrush", DragonAcceptingBathBrush},
        {"ReadBook", ReadBook},
        {"GivingAirFilter", GivingAirFilter},
        {"IsJacksActionPlanFilledOut", IsActionPlanFilledOut},
        {"AllAPBsApplied", AreAllAPBsApplied},
    };
         

    /// <summary>
    /// Hardcoded commands of scenario
    ///  Key is the name of the command
    ///  Val is the command that performs a specific code snippet
    /// </summary>
    static Dictionary<string, CustomCommand> customCommands = new Dictionary<string, CustomCommand>()
    {
        {"Give", GiveActor},
        {"SetChecklistItem", SetChecklistItem},
        {"AddToShop", AddToShop},
        {"AddSceneQuestNav", AddSceneQuestNav},
        {"RemoveSceneQuestNav", RemoveSceneQuestNav},
        {"StartKangarooChallenge", StartKangarooChallenge},
    };

    /// <summary>
    /// Public flag read only by OvenMittsInStock. While it is true, that check returns "true"
    /// without asking the timelock manager.
    /// </summary>
    public static bool OverrideOvenMittsInStock = false;

    #endregion //fields

    #region members

    /// <summary>
    /// Validates the specified state. Return true or false based in whether the given
    /// state satisfies the given condition
    /// </summary>
    /// <param name="dialogState"></param>
    /// <param name="input"></param>
    /// <returns>false if the state does not satisfy the input condition, otherwise true</returns>
    public static bool Validate(DialogState dialogState, string input)
    {
        //Empty commands don't need validation
        if (string.IsNullOrEmpty(input))
        {
            // A null or empty condition string counts as satisfied, so dialog entries without
            // conditions always pass.
            return true;
        }

        //Start parse by evaluating every condition between the command brackets
        string oneLine = input.Replace(Environment.NewLine, string.Empty);
        // Newlines are removed, everything before the first '{' is dropped, the rest is split on
        // '{', and each piece is cut at its first '}'. For "a{Q.x}b{Player.y}" this gives "Q.x}b"
        // and "Player.y}", then the conditions "Q.x" and "Player.y". Each is evaluated to a string
        // in that order.
        string[] parsed = oneLine
                        .Substring(oneLine.IndexOf(StartOfCommand) + 1)
            .Split(StartOfCommand)
            .Select(s => s.Split(EndOfCommand).FirstOrDefault())
            .Select(condition => EvaluateCondition(dialogState, condition))
            .ToArray();

        // The substitution starts from the original input, not the newline-free copy. Each
        // evaluated result is handed to ReplaceBetween with the two brace characters, one call per
        // extracted condition, in extraction order.
        string res = input;
        foreach (string s in parsed)
        {
            res = res.ReplaceBetween(StartOfCommand, EndOfCommand, s);
        }

        // The text passed to Solve mixes result forms: "True"/"False" from bool.ToString,
        // lowercase "true"/"false" from the custom checks, and numbers or strings read from stored
        // state values.
        return DialogConditionEvaluator.Solve(res);
    }

    /// <summary>
    /// Offers one condition's parts to each resolver in a fixed order, and the first that returns
    /// true supplies the value. A first part that is both a quest id and an actor name is therefore
    /// always read as a quest. When no resolver claims the parts, res still holds the "false" set
    /// by the last resolver, and that is returned.
    /// </summary>
    private static string EvaluateCondition(DialogState dialogState, string condition)
    {
        if (string.IsNullOrEmpty(condition))
        {
            // An empty body, as produced by "{}", becomes an empty string in the substituted text.
            return string.Empty;
        }
        
        // Splitting on '.', ' ' and ',' and dropping blank parts turns both "Player .
        // hasvalue,key" and "Player.hasvalue.key" into ["Player","hasvalue","key"]. As a
        // consequence, a value such as "2.5" arrives as two separate parts.
        string[] validation = condition.Split(SpecialChars).Where(s => !string.IsNullOrEmpty(s.Trim())).ToArray();

        string res;

        if (TryParseQuestValidation(validation, out res))
        {
            return res;
        }

        if (TryParseActorValidation(validation, out res))
        {
            return res;
        }

        if (TryParseSceneValidation(validation, out res))
        {
            return res;
        }

        if (TryParseDialogValidation(validation, out res))
        {
            return res;
        }

        if (TryParsePlayerValidation(validation, out res))
        {
            return res;
        }

        if (TryParseCustomValidation(validation, out res))
        {
            return res;
        }

        // The current dialog is tried last, so its keys are read only when no quest, actor, scene,
        // named dialog, player or custom check claims the first part.
        if (TryParseCurrentDialogValidation(dialogState, validation, out res))
        {
            return res;
        }

        return res;
    }

    /// <summary>
    /// The first part must match a QuestId name exactly, since the Contains check is
    /// case-sensitive. Two parts query assigned, completed/isfinished/complete, activated/active,
    /// or unfinishedconditions. Three parts support only conditioncompleted/conditioncomplete, with
    /// the condition name as the third part.
    /// </summary>
    private static bool TryParseQuestValidation(string[] validation, out string result)
    {
        result = "false";
        
        if (!Enum.GetNames(typeof(QuestId)).Contains(validation[0]))
        {
            return false;
        }

        // A quest name with the wrong part count returns false. The parts then fall through to the
        // actor, scene and later resolvers instead of stopping here.
        if (validation.Length < 2 || validation.Length > 3)
        {
            Debug.LogWarning("Cannot validate questproperty, incorrect number of parameters");
            return false;
        }

        QuestId id = (QuestId)Enum.Parse(typeof(QuestId), validation[0]);
        // Lowercasing overwrites the element in place, so "Completed" and "completed" behave
        // alike. If this resolver then declines, the later resolvers see the lowercased second
        // part.
        validation[1] = validation[1].ToLower();
        
        if (validation.Length == 2)
        {
            if ("assigned" == validation[1])
            {
                result = GameController.Story.QuestMan.IsAssigned(id).ToString();
                return true;
            }
            
            if ("completed" == validation[1] || "isfinished" == validation[1] || "complete" == validation[1])
            {
                result = GameController.Story.QuestMan.IsCompleted(id).ToString();
                return true;
            }

            if ("activated" == validation[1] ||"active" == validation[1])
            {
                result = GameController.Story.QuestMan.IsActive(id).ToString();
                return true;
            }

            if ("unfinishedconditions" == validation[1])
            {
                // This case substitutes a count, for example "2", rather than a boolean text.
                int nrCond = GameController.Story.QuestMan.NrUnfinishedConditions(id);
                result = nrCond.ToString();
                return true;
            }
            
            Debug.LogWarning("Command '" + validation[1] + "' not recognized for a QuestState!");
            return false;
        }
        
        if ("conditioncompleted" == validation[1] || "conditioncomplete" == validation[1])
        {
            Quest quest = GameController.Story.QuestMan.GetQuest(id);
            result = quest.HasCompletedCondition(validation[2]).ToString();
            return true;
        }
        
        Debug.LogWarning("Command '" + validation[1] + "' not recognized for a QuestState!");
        return false;
    }

    /// <summary>
    /// Looks the actor up by name first, then by state id. Exactly two parts are needed, and the
    /// second must be an existing key of the actor's state, whose value is returned as text. A
    /// missing key declines, which lets the scene and later resolvers try the same parts.
    /// </summary>
    private static bool TryParseActorValidation(string[] validation, out string result)
    {
        result = "false";
        
        Actor actor = GameController.Story.ActorMan.FindActorByName(validation[0]);

        if (actor == null)
        {
            actor = GameController.Story.ActorMan.GetActorByStateId(validation[0]);
            if (actor == null)
            {
                return false;
            }
        }

        if (validation.Length != 2)
        {
            Debug.LogWarning("Cannot validate actorproperty, incorrect number of parameters");
            return false;
        }

        if (!actor.State.HasValue(validation[1]))
        {
            return false;
        }
        
        result = actor.State.GetValue(validation[1]).ToString();
        return true;
    }

    private static bool TryParseSceneValidation(string[] validation, out string result)
    {
        result = "false";
        
        // Scene conditions follow the actor pattern: a scene state name, then an existing key
        // whose value is returned as text.
        SceneState scene = GameController.Story.SceneStateMan.GetSceneState(validation[0]);
        if (scene == null)
        {
            return false;
        }

        if (validation.Length != 2)
        {
            Debug.LogWarning("Cannot validate sceneproperty, incorrect number of parameters");
            return false;
        }

        if (!scene.HasValue(validation[1]))
        {
            return false;
        }
        
        result = scene.GetValue(validation[1]).ToString();
        return true;
    }
    
    private static bool TryParseDialogValidation(string[] validation, out string result)
    {
        result = "false";
        
        // Named dialog states use the same two-part pattern. This is separate from the DialogState
        // passed to Validate, which is only consulted by the last resolver.
        DialogState diag = GameController.Story.DialogMan.GetDialogState(validation[0]);
        if (diag == null)
        {
            return false;
        }

        if (validation.Length != 2)
        {
            Debug.LogWarning("Cannot validate dialogProperty, incorrect number of parameters");
            return false;
        }

        if (!diag.HasValue(validation[1]))
        {
            return false;
        }
        
        result = diag.GetValue(validation[1]).ToString();
        return true;
    }
    
    /// <summary>
    /// "Player" is matched case-sensitively. With two parts, the second is read as a key of the
    /// player state. With three, only "hasvalue" is accepted, so "Player.hasvalue.gold" yields
    /// "True" or "False" by key existence. The second part is not lowercased here.
    /// </summary>
    private static bool TryParsePlayerValidation(string[] validation, out string result)
    {
        result = "false";
        
        if (validation[0] != "Player")
        {
            return false;
        }

        PlayerState player = GameController.Story.PlayerState;

        if (validation.Length == 2)
        {
            if (!player.HasValue(validation[1]))
            {
                return false;
            }
        
            result = player.GetValue(validation[1]).ToString();
            return true;
        }

        if (validation.Length == 3)
        {
            switch(validation[1])
            {
                case "hasvalue":
                    result = player.HasValue(validation[2]).ToString();
                    return true;
                default:
                    Debug.LogWarning("Command '" + validation[1] + "' not recognized for PlayerState validation");
                    return false;
            }
        }
        
        Debug.LogWarning("Cannot validate PlayerState property, incorrect number of parameters");
        return false;
    }


    private static bool TryParseCustomValidation(string[] validation, out string result)
    {
        result = "false";
        
        if (customChecks.ContainsKey(validation[0]))
        {
            // Custom checks receive only the parts after the check name. For example,
            // "BackpackCount.Lamp" calls NbInBackpack with ["Lamp"], and the returned string is
            // substituted as is.
            result = customChecks[validation[0]](validation.Skip(1).ToArray());
            return true;
        }

        return false;
    }
    
    /// <summary>
    /// Looks up only the first part in the dialog state passed to Validate and ignores any further
    /// parts, so "{j0}" reads j0 of that dialog. A null state logs a warning and yields "false".
    /// </summary>
    private static bool TryParseCurrentDialogValidation(DialogState dialogState, string[] validation, out string result)
    {
        result = "false";
        
        if (null == dialogState)
        {
            Debug.LogWarning("Could not get the current DialogState. Does it exist in the database?");
            return false;
        }
        
        if (!dialogState.HasValue(validation[0]))
        {
            return false;
        }

        result = dialogState.GetValue(validation[0]).ToString();
        return true;
    }
    
    /// <summary>
    /// Runs every braced command in the input, using the same extraction as Validate. Commands
    /// return nothing and each setter saves its own changes.
    /// </summary>
    public static void SetStates(string input)
    {
        string oneLine = input.Replace(Environment.NewLine, string.Empty);
        string[] setstates = oneLine
            .Substring(oneLine.IndexOf(StartOfCommand) + 1)
            .Split(StartOfCommand)
            .Select(s => s.Split(EndOfCommand).FirstOrDefault())
            .ToArray();

        // Commands run one after another, so a later command in the same string sees the state an
        // earlier one left.
        foreach (string setstate in setstates)
        {
            ParseSetStateCommand(setstate);
        }
    }

    /// <summary>
    /// The setters are tried in a different order from the condition resolvers: custom commands
    /// come before named dialogs, and there is no player setter. The first setter that returns true
    /// ends the search; if all decline, the raw command is logged as a warning.
    /// </summary>
    private static void ParseSetStateCommand(string cmd)
    {
        if (string.IsNullOrEmpty(cmd))
        {
            return;
        }
        
        string[] parameters = cmd.Split(SpecialChars).Where(s => !string.IsNullOrEmpty(s.Trim())).ToArray();

        if (TryParseQuestCommand(parameters))
        {
            return;
        }
        
        if (TryParseActorCommand(parameters))
        {
            return;
        }

        if (TryParseSceneCommand(parameters))
        {
            return;
        }

        if (TryParseCustomCommand(parameters))
        {
            return;
        }

        if (TryParseDialogCommand(parameters))
        {
            return;
        }

        if (TryParseCurrentDialogCommand(parameters))
        {
            return;
        }
        
        Debug.LogWarning("State '" + cmd + "': something went wrong while parsing parameters");
    }

    /// <summary>
    /// Handles "assign", "complete" with a condition name, and "assignadjusted" with one or more
    /// adjustment parts. For example, "QuestX.assignadjusted.a,b" passes ["a","b"]. All three share
    /// one StateSaveRequest, which is executed once at the end.
    /// </summary>
    private static bool TryParseQuestCommand(string[] cmd)
    {
        if (!Enum.GetNames(typeof(QuestId)).Contains(cmd[0]))
        {
            return false;
        }

        if (cmd.Length < 2)
        {
            Debug.LogWarning("Cannot set questproperty, incorrect number of parameters");
            return false;
        }

        QuestId id = (QuestId)Enum.Parse(typeof(QuestId), cmd[0]);
        cmd[1] = cmd[1].ToLower();
        
        //we gonna save it, so may as well request saving now
        StateSaveRequest request = new StateSaveRequest();
        if (cmd[1] == "assign")
        {
            GameController.Story.QuestMan.AssignQuest(id, request, null);
        }
        else if (cmd[1] == "complete")
        {
            // A wrong part count returns false before request.Execute runs. Nothing from this
            // request is saved, and the command falls through to the remaining setters.
            if (cmd.Length != 3)
            {
                Debug.LogWarning("Cannot set questcondition, incorrect number of parameters");
                return false;
            }
            GameController.Story.QuestMan.CompleteCondition(id, cmd[2], request);
        }
        else if (cmd[1] == "assignadjusted")
        {
            if (cmd.Length < 3)
            {
                Debug.LogWarning("Cannot check quest complete, incorrect number of parameters");
                return false;
            }
            string[] adjustments = cmd.Skip(2).ToArray();
            GameController.Story.QuestMan.AssignQuest(id, request, adjustments);
        }
        else
        {
            // An unknown subcommand only logs an error and still returns true. The command is
            // consumed here, and the request is executed without anything added by this method.
            Debug.LogError("No command named '" + cmd[1] + "' can be applied to quests");
        }

        request.Execute();
        return true;
    }

    /// <summary>
    /// Needs exactly three parts: actor name, state key and value, as in "Lamp.lit.true". Lookup is
    /// by name only, with no state-id fallback as in the actor condition. A missing key only logs a
    /// warning; the value is still set.
    /// </summary>
    private static bool TryParseActorCommand(string[] cmd)
    {
        Actor actor = GameController.Story.ActorMan.FindActorByName(cmd[0]);
        
        if (null == actor)
        {
            return false;
        }

        if (cmd.Length != 3)
        {
            Debug.LogWarning("Cannot set actor property, incorrect number of parameters");
            return false;
        }
        
        if (!actor.State.HasValue(cmd[1]))
        {
            Debug.LogWarning(actor.Name + " has no state '" + cmd[1] + "'. Creating it...");
        }

        SetActorState(actor, cmd[1], cmd[2]);
        return true;
    }
    
    /// <summary>
    /// Sets a new value for a specific scenestate
    /// Example commands:
    ///  - {Tutorial.scene1.Music,asset}, (sets a new value for a specific scene state)
    ///  - {Tutorial.scene1.Music,emptystring}
    /// </summary>
    /// <param name="cmd"></param>
    /// <returns></returns>
    private static bool TryParseSceneCommand(string[] cmd)
    {
        // Scene states are tried after quests and actors but before custom commands, so a scene
        // name that equals a custom command name is handled as a scene.
        SceneState sceneState = GameController.Story.SceneStateMan.GetSceneState(cmd[0]);
        
        if (null == sceneState)
        {
            return false;
        }

        if (cmd.Length != 3)
        {
            Debug.LogWarning("Cannot set actor property, incorrect number of parameters");
            return false;
        }

        if (!sceneState.HasValue(cmd[1]))
        {
            Debug.LogWarning(sceneState.Name + " has no state '" + cmd[1] + "'. Creating it...");
        }
        
        SetSceneState(sceneState, cmd[1], cmd[2]);
        return true;
    }
    
    private static bool TryParseCustomCommand(string[] cmd)
    {
        if (!customCommands.ContainsKey(cmd[0]))
        {
            return false;
        }
        
        // The command gets the parts after its name, so "Give.Lamp,0" calls GiveActor with
        // ["Lamp","0"]. Once the name matches, the command counts as handled even if the method
        // rejects its arguments.
        customCommands[cmd[0]](cmd.Skip(1).ToArray());
        return true;
    }

    /// <summary>
    /// Executes 'Set' commands for DialogStates
    /// Example commands:
    ///  - {SpaceStation.Biochem.Start,PassThreshold.25}, (sets a new value for a specific state at the current dialog)
    ///  - {SpaceStation.Biochem.Start,HasPassed.true},
    ///  - {SpaceStation.Biochem.Start,j0.true}
    /// </summary>
    /// <param name="cmd"></param>
    /// <returns></returns>
    private static bool TryParseDialogCommand(string[] cmd)
    {
        DialogState diagState = GameController.Story.DialogMan.GetDialogState(cmd[0]);

        if (null == diagState)
        {
            return false;
        }
        
        if (cmd.Length != 3)
        {
            Debug.LogWarning("Cannot set diagState property, incorrect number of parameters");
            return false;
        }

        if (!diagState.HasValue(cmd[1]))
        {
            Debug.LogWarning(diagState.Name + " has no state '" + cmd[1] + "'. Creating it...");
        }

        // The value is typed and saved by the same rules as actor and scene values.
        SetDiagState(diagState, cmd[1], cmd[2]);
        return true;
    }

    /// <summary>
    /// Executes the (Set) command on the current dialog.
    /// Example commands:
    ///  - {PassThreshold.25}, (sets a new value for a specific state at the current dialog)
    ///  - {HasPassed.true},
    ///  - {j0.true}, (set the j-value to true)
    /// </summary>
    /// <param name="cmd"></param>
    /// <returns></returns>
    private static bool TryParseCurrentDialogCommand(string[] cmd)
    {
        // Takes exactly two parts, key and value. As the last setter, it receives every command no
        // earlier setter claimed, so "j0.true" sets j0 on the current dialog's state.
        if (cmd.Length != 2)
        {
            Debug.LogWarning("Cannot set current dialog property, incorrect number of parameters");
            return false;
        }
        
        // The target is the dialog manager's current dialog, not a DialogState argument as in
        // Validate.
        DialogState diagState = GameController.Story.DialogMan.CurrentDialog.State;

        if (!diagState.HasValue(cmd[0]))
        {
            Debug.LogWarning(diagState.Name + " has no state '" + cmd[0] + "'. Creating it...");
        }

        SetDiagState(diagState, cmd[0], cmd[1]);
        return true;
    }
    
    /// <summary>
    /// Sets the value of an actor's state
    /// </summary>
    /// <param name="actor"></param>
    /// <param name="state"></param>
    /// <param name="param"></param>
    private static void SetActorState(Actor actor, string state, string param)
    {
        // "true"/"false" in any case become a bool, since bool.Parse ignores case. Otherwise
        // anything double.TryParse accepts becomes a number, so "25" gives 25.0. The alias
        // "emptystring" in any case stores an empty string, and anything else is stored as raw
        // text.
        if (param.ToLower() == bool.TrueString.ToLower() || param.ToLower() == bool.FalseString.ToLower())
        {
            actor.State.SetBool(state, bool.Parse(param));
        }
        else
        {
            double asNum;
            bool isNum = double.TryParse(param, out asNum);
            if (isNum)
            {
                actor.State.SetNumber(state, asNum);
            }
            else
            {
                if (param.ToLower() == EmptyStringAlias)
                {
                    actor.State.SetString(state, string.Empty);
                }
                else
                {
                    actor.State.SetString(state, param);
                }
            }
        }
        // Saving right after each set makes every single command persist on its own, unlike quest
        // commands, which share one request.
        StateSaveRequest.SaveState(actor.State);
    }
    
    private static void SetSceneState(SceneState sceneState, string state, string param)
    {
        // Scene values are typed by the same rules as in SetActorState and saved immediately.
        if (param.ToLower() == bool.TrueString.ToLower() || param.ToLower() == bool.FalseString.ToLower())
        {
            sceneState.SetBool(state, bool.Parse(param));
        }
        else
        {
            double asNum;
            bool isNum = double.TryParse(param, out asNum);
            if (isNum)
            {
                sceneState.SetNumber(state, asNum);
            }
            else
            {
                if (param.ToLower() == EmptyStringAlias)
                {
                    sceneState.SetString(state, string.Empty);
                }
                else
                {
                    sceneState.SetString(state, param);
                }
            }
        }
        StateSaveRequest.SaveState(sceneState);
    }
    
    private static void SetDiagState(DialogState diagState, string state, string param)
    {
        // Dialog values are typed by the same rules as in SetActorState and saved immediately.
        if (param.ToLower() == bool.TrueString.ToLower() || param.ToLower() == bool.FalseString.ToLower())
        {
            diagState.SetBool(state, bool.Parse(param));
        }
        else
        {
            double asNum;
            bool isNum = double.TryParse(param, out asNum);
            if (isNum)
            {
                diagState.SetNumber(state, asNum);
            }
            else
            {
                if (param.ToLower() == EmptyStringAlias)
                {
                    diagState.SetString(state, string.Empty);
                }
                else
                {
                    diagState.SetString(state, param);
                }
            }
        }
        StateSaveRequest.SaveState(diagState);
    }
    
    

    /// <summary>
    /// Hardcoded validation for all parameters whether they are in the backpack.
    /// All params must be in the backpack to be valid.
    /// </summary>
    /// <param name="parameters"></param>
    /// <returns></returns>
    private static string IsInBackpack(string[] parameters)
    {
        // At least one item is required. Items are checked in turn, and the first missing one
        // returns "false", so "Backpack.Lamp,Key" is "true" only when both are carried.
        if (parameters.Length < 1)
        {
            Debug.LogWarning("IsInBackpack requires at least one actor name");
            return "false";
        }
        for (int i = 0; i < parameters.Length; i++)
        {
            if (!IsInBackpack(parameters[i]))
            {
                return "false";
            }
        }
        return "true";
    }

    /// <summary>
    /// Hardcoded validation whether a single parameter is in the backpack
    /// </summary>
    /// <param name="singleParameter"></param>
    /// <returns></returns>
    private static bool IsInBackpack(string singleParameter)
    {
        ActorManager actorMan = GameController.Story.ActorMan;
        BackPack backpack = GameController.Story.BackPack;
        
        //Try to parse as number
        int id;
        // A numeric part is used directly as an object id. A name is resolved to its actor's
        // object id, and a name with no matching actor is passed to ContainsActor as text.
        bool asNumber = int.TryParse(singleParameter, out id);
        if (!asNumber)
        {
            Actor a = actorMan.FindActorByName(singleParameter);

            if (null == a)
            {
                return backpack.ContainsActor(singleParameter);
            }

            id = a.State.ObjectId;
        }
        
        return backpack.ContainsActorByObjectId(id);
    }
    
    /// <summary>
    /// Hardcoded validation for returning the count of the given actor in the backpack
    /// </summary>
    /// <param name="parameters"></param>
    /// <returns></returns>
    private static string NbInBackpack(string[] parameters)
    {
        // Needs exactly one name or id, and an unknown name yields "0". The result is the instance
        // count stored at the backpack index of that object id.
        if (parameters.Length != 1)
        {
            Debug.LogWarning("BackpackCount requires exactly one parameter: actor name or id");
            return "0";
        }
        
        ActorManager actorMan = GameController.Story.ActorMan;
        
        //Try to parse as number
        int id;
        bool asNumber = int.TryParse(parameters[0], out id);
        if (!asNumber)
        {
            Actor a = actorMan.FindActorByName(parameters[0]);

            if (null == a)
            {
                Debug.LogWarning("Cannot search for '" + parameters[0] + "' in backpack, it is unknown");
                return "0";
            }

            id = a.State.ObjectId;
        }

        BackPack backpack = GameController.Story.BackPack;
        int index = backpack.IndexOfObjectId(id);

        return backpack.GetInstanceCount(index).ToString();
    }
    
    /// <summary>
    /// Custom check to return the current amount of actors with a specific object id and in a specific scene
    /// expects two parameters: actor name or id and scene name
    /// </summary>
    /// <param name="parameters"></param>
    /// <returns></returns>
    private static string ActorsInSceneCount(string[] parameters)
    {
        if (parameters.Length != 2)
        {
            Debug.LogWarning("ActorsInSceneCount requires exactly 2 parameters: actor name or id and the scenename");
            return "0";
        }

        ActorManager actorMan = GameController.Story.ActorMan;
        
        //Try to parse as number
        int id;
        bool asNumber = int.TryParse(parameters[0], out id);
        if (!asNumber)
        {
            Actor a = actorMan.FindActorByName(parameters[0]);

            if (null == a)
            {
                Debug.LogWarning("Cannot search for '" + parameters[0] + "' in backpack, it is unknown");
                return "0";
            }

            id = a.State.ObjectId;
        }

        string sceneName = parameters[1];
        
        // Counts every actor sharing the object id whose current scene equals the second part and
        // whose spawn point is set. "ActorsInSceneCount.Lamp,Garden" counts placed lamps in
        // Garden; lamps there without a spawn point are left out.
        return actorMan.FindActorsByObjectId(id).Count(a => a.State.CurrentScene == sceneName && !string.IsNullOrEmpty(a.State.SpawnPoint)).ToString();
    }

    private static string OvenMittsInStock(string[] parameters)
    {
        // Parameters are ignored. The answer is "true" if either the static override flag is set
        // or the oven mitts timelock has passed.
        if (DialogConditionParser.OverrideOvenMittsInStock)
        {
            return "true";
        }
        if (MonoSingleton<TimelockManager>.Instance.IsTimelockPassed(TimeLockId.DA2_Ovenmitts))
        {
            return "true";
        }

        return "false";
    }
    
    /// <summary>
    /// Hardcoded check that returns true if all act 3 quests and monkey picture parts are complete
    /// </summary>
    /// <param name="parameters"></param>
    /// <returns></returns>
    private static string CompletedAct3Conditions(string[] parameters)
    {
        QuestManager questMan = GameController.Story.QuestMan;
        
        // All seven conditions must hold. The && chain stops at the first one that fails, so later
        // quests are not queried.
        if (questMan.IsCompleted(QuestId.DA3_BakePartyPies) 
            && questMan.IsCompleted(QuestId.DA3_PaintPeacock)
            && questMan.IsCompleted(QuestId.DA3_CollectGifts)
            && questMan.IsCompleted(QuestId.DA3_FetchInstruments)
            && questMan.GetQuest(QuestId.DA1_FindMonkeyPicture).HasCompletedCondition("part4")
            && questMan.GetQuest(QuestId.DA1_FindMonkeyPicture).HasCompletedCondition("part5")
            && questMan.GetQuest(QuestId.DA1_FindMonkeyPicture).HasCompletedCondition("part6"))
        {
            return "true";
        }

        return "false";
    }

    /// <summary>
    /// Custom validation that tells whether the player has 0 wrapping paper in their backpack
    /// </summary>
    /// <param name="param"></param>
    /// <returns></returns>
    private static string NoWrappingPaperInBackpack(string[] param)
    {
        BackPack backpack = GameController.Story.BackPack;
        // Any id from WrappingPaper.WrappingPaperIds found in the backpack makes the answer
        // "false"; a backpack with none of them gives "true".
        bool hasWrappingPaperInBackpack = WrappingPaper.WrappingPaperIds.Any(backpack.ContainsActorByObjectId);

        return hasWrappingPaperInBackpack ? "false" : "true";
    }

    /// <summary>
    /// Custom validation that tells whether all different pictures are collected
    /// </summary>
    /// <param name="param"></param>
    /// <returns></returns>
    private static string CompletedMonkeyPicture(string[] param)
    {
        Actor monkeyManual = GameController.Story.ActorMan.FindActorByObjectId(ActorId.MonkeyPicture);
        int[] collectedPictures = monkeyManual.State.GetIntArray("foundids");
        // Duplicates in "foundids" are removed before counting, so [3,3,5] counts as 2. That count
        // is compared with the number of ids in MonkeyPictureCombiner.MonkeyPictureIds.
        collectedPictures = collectedPictures.Distinct().ToArray();
        return collectedPictures.Count() == MonkeyPictureCombiner.MonkeyPictureIds.Count() ? "true" : "false";
    }

    private static string IsMaleAvatar(string[] param)
    {
        // The static HasProfile is checked before the singleton's Profile is read. Without a
        // profile, the answer is "false" and a warning is logged.
        if(!ProfileMan.HasProfile)
        {
            Debug.LogWarning("No profile for ismale request");
            return "false";
        }

        return MonoSingleton<ProfileMan>.Instance.Profile.IsProfileMale ? "true" : "false";
    }
    
    /// <summary>
    /// Validation that returns whether a timelock has passed, expects exactly one parameter: the timelock key
    /// </summary>
    /// <param name="parameters"></param>
    /// <returns></returns>
    private static string TimeLockPassed(string[] parameters)
    {
        if (parameters.Length != 1)
        {
            Debug.LogWarning("TimeLockPassed requires exactly one parameter: timelock key");
            return "false";
        }

        // The answer comes from bool.ToString, so it reads "True" or "False".
        return MonoSingleton<TimelockManager>.Instance.IsTimelockPassed(parameters[0]).ToString();
    }

    private static string IsCharged(string[] parameters)
    {
        // A wrong parameter count or an unknown actor logs or reads as false.
        if (parameters.Length != 1)
        {
            Debug.LogWarning("IsCharged requires exact one parameters: actor name");
            return "false";
        }
        Actor a = GameController.Story.ActorMan.FindActorByName(parameters[0]);
        if (a == null)
        {
            return "false";
        }

        // Requires a "charge" key holding a number greater than zero. A charge of zero or less, or
        // no key at all, gives "false".
        if (a.State.HasValue("charge") && a.State.GetNumber("charge") > 0)
        {
            return "true";
        }

        return "false";
    }

    private static string HasLieflangcocktail(string[] parameters)
    {
        Actor[] cocktails = GameController.Story.BackPack.GetActorsWithObjectId(ActorId.Cocktail).ToArray();
        int count = cocktails.Length;
        // With no cocktails in the backpack, the answer is "false" at once. Otherwise only
        // cocktails that carry a "cocktaildata" object are inspected, and the first one
        // IsSweetLongCocktail accepts returns "true".
        if (cocktails.Length <= 0)
        {
            return "false";
        }

        for (int i = 0; i < count; i++)
        {
            if (!cocktails[i].State.HasValue("cocktaildata"))
            {
                continue;
            }
            JSONObject cocktailData = cocktails[i].State.GetObject("cocktaildata");
            if (MakeSweetLongCocktailMonitor.IsSweetLongCocktail(cocktailData))
            {
                return "true";
            }
        }
        
        return "false";
    }

    private static string HasAllFuelstones(string[] param)
    {
        return "false";
    }

    private static string InterviewedAct3Npcs(string[] parameters)
    {
        // Passes through another class's static result as text, ignoring the parameters. The
        // checks below up to AreAllAPBsApplied work the same way.
        return FindOutSecretLornevelTreeMonitor.Ba3InterviewsDone().ToString();
    }

    private static string GotAllElixirIngredients(string[] parameters)
    {
        return ElixirMachine.GotAllElixirIngredients().ToString();
    }

    private static string GotEnoughKwetonsFor(string[] parameters)
    {
        if (parameters.Length != 1)
        {
            Debug.LogWarning("GotEnoughKwetonsFor requires exactly 1 parameter: actor name");
            return "false";
        }

        // The actor is found by name, and the coins must be at least its ShopCost. With a cost of
        // 30, 30 coins pass and 29 do not.
        int cost = GameController.Story.ActorMan.FindActorByName(parameters[0]).State.ShopCost;
        int nrKwetons = MonoSingleton<ProfileMan>.Instance.Profile.NbCoins;

        return nrKwetons >= cost ? "true" : "false";
    }

    private static string HasStateKey(string[] parameters)
    {
        if (parameters.Length != 2)
        {
            Debug.LogWarning("HasStateKey requires exact two parameters: actor name, and the key");
            return "false";
        }

        // Resolves the actor by name, then by state id. The answer reports whether the key exists,
        // not what it holds.
        Actor a = GameController.Story.ActorMan.FindActorByName(parameters[0]);
        
        if (a == null)
        {
            a = GameController.Story.ActorMan.GetActorByStateId(parameters[0]);
            if (a == null)
            {
                return "false";                
            }
        }
        
        return a.State.HasValue(parameters[1]).ToString();
    }

    private static string ReadBook(string[] parameters)
    {
        if (parameters.Length != 1)
        {
            Debug.LogWarning("ReadBook requires exact one parameter: state ID name");
            return "false";
        }

        // Looks the actor up by state id only. When found, its stored "bookread" value is returned
        // as text.
        Actor actor = GameController.Story.ActorMan.GetActorByStateId(parameters[0]);

        return (actor != null) ? actor.State.GetValue("bookread").ToString() : "false";
    }
    
    private static string GivingAirFilter(string[] parameters)
    {
        return SBQ_EnignePartVerifier.StillNeedToGivePart(ActorId.Airfilter).ToString();
    }

    private static string DragonAcceptingBathBrush(string[] parameters)
    {
        return SBQ_Dragon_WaitingForSolutions.IsAcceptingBathBrush().ToString();
    }

    private static string IsActionPlanFilledOut(string[] parameters)
    {
        return DrawUpActionPlanCalypsoBarMonitor.IsActionPlanFilledOut().ToString();
    }

    private static string AreAllAPBsApplied(string[] parameters)
    {
        return SBP_APBBoardMorten_AcceptAPB.AllAPBsPosted.ToString();
    }
    
    /// <summary>
    /// Custom command to give the player an actor (item). 
    /// </summary>
    /// <param name="parameters">Actor name, and acquire config 1 for copy, 0 for original, 1 if not supplied</param>
    private static void GiveActor(string[] parameters)
    {
        // Accepts one or two parts: actor name and an optional copy flag that defaults to 1. A
        // second part other than "0" or "1" aborts with a warning.
        if (parameters.Length > 2 || parameters.Length <= 0)
        {
            Debug.LogWarning("GiveActor requires one or two parameters: actorname[,copy]");
            return;
        }

        int asCopy = 1;
        if (parameters.Length > 1)
        {
            bool asNumber = int.TryParse(parameters[1], out asCopy);
            if (!asNumber || (1 != asCopy && 0 != asCopy))
            {
                Debug.LogWarning("GiveActor failed, second param should be '0' or '1', not " + parameters[1]);
                return;
            }
        }
        
        
        Actor actor = GameController.Story.ActorMan.FindActorByName(parameters[0]);
        
        if (null == actor)
        {
            Debug.LogWarning("Cannot give player a '" + parameters[0] + "', it does not exist!");
            return;
        }
        
        StateSaveRequest request = new StateSaveRequest();

        // With 0, the named actor itself is added to the backpack. With 1, a duplicate is created,
        // initialised in the current scene and added instead. Both paths fill one request,
        // executed at the end.
        if (0 == asCopy)
        {
            actor.AddToBackPack(request, AddToBackpackAcquireOption.WhenNew);
        }
        else
        {
            Actor copy = GameController.Story.ActorMan.CreateDuplicate(actor.Id, string.Empty, string.Empty,
                string.Empty);
            copy.Init(MonoSingleton<GameController>.Instance.CurrentScene);
            copy.AddToBackPack(request, AddToBackpackAcquireOption.WhenNew);
        }

        request.Execute();
    }

    private static void SetChecklistItem(string[] parameters)
    {
        // Needs three parts: actor name, item name and a 0/1 flag. "SetChecklistItem.Lamp,Map,1"
        // stores 1.0 under "Map" in the actor's "checklist" object.
        if (parameters.Length != 3)
        {
            Debug.LogWarning("SetChecklistItem syntax should be SetChecklistItem.Actorname,Itemname,Discovered");
            return;
        }

        Actor actor = GameController.Story.ActorMan.FindActorByName(parameters[0]);

        if (null == actor)
        {
            Debug.LogWarning("Cannot set SetChecklistItem, actor '" + parameters[0] + "' not found");
            return;
        }
        
        int asNumber = -1;
        bool conv = int.TryParse(parameters[2], out asNumber);
        if (!conv || (1 != asNumber && 0 != asNumber))
        {
            Debug.LogWarning("Cannot set SetChecklistItem, enabled param should be '0' or '1', not " + parameters[2]);
            return;
        }
        
        // The flag is stored as a double JSON value, and the actor state is then saved through a
        // request.
        actor.State.GetObject("checklist").Add(parameters[1], new JSONValue((double)asNumber));
        
        StateSaveRequest request = new StateSaveRequest();
        request.Add(actor.State, true);
        request.Execute();
    }

    private static void AddToShop(string[] parameters)
    {
        if (parameters.Length != 1)
        {
            Debug.LogWarning("AddToShop requires exactly 1 parameter: the actor name");
            return;
        }
        
        // Needs exactly one actor name, and an unknown name only logs a warning. The found actor
        // is put up for sale.
        Actor actor = GameController.Story.ActorMan.FindActorByName(parameters.First());

        if (null == actor)
        {
            Debug.LogWarning("Cannot add '" + parameters.First() + "' to shop, it does not exist!");
            return;
        }
        
        // Every AddToShop command stocks the same shop, Esmeralda's, whatever scene is active.
        GameController.Story.ShopMan.GetShop(ShopId.Esmeralda).SetForSale(actor);
    }

    private static void AddSceneQuestNav(string[] parameters)
    {
        // Needs four parts: scene, quest id, icon type and navpoint name. The scene must exist,
        // and both enum names must match exactly, because GetNames with Contains is
        // case-sensitive. Only then does the case-insensitive parse run.
        if (parameters.Length != 4)
        {
            Debug.LogWarning("AddQuestNav requires exactly 4 parameters: scene, quest, statustype & navpointName");
            return;
        }

        SceneState state = GameController.Story.SceneStateMan.GetSceneState(parameters[0]);
        if (null == state)
        {
            Debug.LogWarning("Cannot add questnav to scene '" + parameters[0] +"', scenestate not found");
            return;
        }

        if (!Enum.GetNames(typeof(QuestId)).Contains(parameters[1]))
        {
            Debug.LogWarning("Cannot add questnav, '" + parameters[1] +"' is not a questId");
            return;
        }

        QuestId questId = (QuestId)Enum.Parse(typeof(QuestId), parameters[1], true);
        
        if (!Enum.GetNames(typeof(QuestNavInfo.QuestIconType)).Contains(parameters[2]))
        {
            Debug.LogWarning("Cannot add questnav, '" + parameters[2] +"' is not a valid queststatus");
            return;
        }

        QuestNavInfo.QuestIconType iconType = (QuestNavInfo.QuestIconType) Enum.Parse(typeof(QuestNavInfo.QuestIconType), parameters[2], true);
        
        // The scene state is saved right after the icon is added.
        state.AddQuestNavIcon(questId, iconType, parameters[3]);
        StateSaveRequest.SaveState(state);
    }
    
    private static void RemoveSceneQuestNav(string[] parameters)
    {
        // Mirrors AddSceneQuestNav: the same four parts and checks, but the icon is removed before
        // saving.
        if (parameters.Length != 4)
        {
            Debug.LogWarning("RemoveQuestNav requires exactly 4 parameters: scene, quest, statustype & navpointName");
            return;
        }

        SceneState state = GameController.Story.SceneStateMan.GetSceneState(parameters[0]);
        if (null == state)
        {
            Debug.LogWarning("Cannot remove questnav from scene '" + parameters[0] +"', scenestate not found");
            return;
        }

        if (!Enum.GetNames(typeof(QuestId)).Contains(parameters[1]))
        {
            Debug.LogWarning("Cannot remove questnav, '" + parameters[1] +"' is not a questId");
            return;
        }

        QuestId questId = (QuestId)Enum.Parse(typeof(QuestId), parameters[1], true);
        
        if (!Enum.GetNames(typeof(QuestNavInfo.QuestIconType)).Contains(parameters[2]))
        {
            Debug.LogWarning("Cannot remove questnav, '" + parameters[2] +"' is not a valid queststatus");
            return;
        }

        QuestNavInfo.QuestIconType iconType = (QuestNavInfo.QuestIconType) Enum.Parse(typeof(QuestNavInfo.QuestIconType), parameters[2], true);
        
        state.RemoveQuestNavIcon(questId, iconType, parameters[3]);
        StateSaveRequest.SaveState(state);
    }
    
    /// <summary>
    /// Parameterless custom command that starts the Act 3 Kangaroo Challenge
    /// </summary>
    /// <param name="parameters"></param>
    private static void StartKangarooChallenge(string[] parameters)
    {
        //Stop the "Go!" command from ending the Ben dialog - force the dialog to end
        MonoSingleton<UIController>.Instance.GetPanel("DialogPanel").GetComponent<UGUIDialogPanelController>().ForceEndDialog();
        
        //Start a Match-3 game that reports to our new goal:
        MatchThreeParams Ben_GameParams = ScriptableObject.CreateInstance<MatchThreeParams>();
        // The params object comes from ScriptableObject.CreateInstance, as Unity requires for
        // ScriptableObject types. Challenge mode, a target score of 5000 and ReportToAPI turned
        // off are set before the game starts.
        Ben_GameParams.ChallengeMode = true;
        Ben_GameParams.TargetScore = 5000;
        Ben_GameParams.ReportToAPI = false;
        MonoSingleton<GameController>.Instance.StartGame(GlobalNames.GameMatch3Name, Act3_KangarooBehaviour.GameFinishedSpawn, MonoSingleton<GameController>.Instance.CurrentScene, true, Ben_GameParams);
    
    }

    #endregion members

    #region autoproperties

    /// <summary>
    /// A custom check - A way of implementing hardcoded checks for DialogConditions  
    /// </summary>
    /// <param name="param"></param>
    /// <returns></returns>
    private delegate string CustomCheck(string[] param);
    

    /// <summary>
    /// A custom command - A way of implementing custom setstates for DialogConditions 
    /// </summary>
    /// <param name="param"></param>
    private delegate void CustomCommand(string[] param);

    #endregion
}
