// Stand-in for the Unify Community DebugConsole: an in-game text console that writes the lines logged to it to standard output and runs registered commands typed as lines.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class DebugConsole
{
    /// <summary>A console command; args[0] is the command's name as typed, the words after it follow.</summary>
    public delegate object DebugCommand(params string[] args);

    private static readonly Dictionary<string, DebugCommand> commands = new Dictionary<string, DebugCommand>(StringComparer.OrdinalIgnoreCase);

    /// <summary>Whether the console is shown.</summary>
    public static bool IsOpen { get; set; }

    /// <summary>Writes a line to the console; the console's screen here is standard output.</summary>
    public static void Log(object message)
    {
        Console.WriteLine("[console] " + (message == null ? "null" : message.ToString()));
    }

    /// <summary>Takes the engine's log messages (for Application.logMessageReceived); the engine stand-in prints them itself.</summary>
    public static void HandleLog(string message, string stackTrace, LogType type)
    {
    }

    public static void RegisterCommand(string commandString, DebugCommand commandCallback)
    {
        commands[commandString] = commandCallback;
    }

    /// <summary>
    /// Runs a line typed into the open console: its first word names the command, and the words
    /// (args[0] the name itself) go to it. The line and the command's result are logged; the
    /// result is returned. Lines can only be typed while the console is open.
    /// </summary>
    public static object Execute(string line)
    {
        if (!IsOpen)
        {
            return "The console is closed.";
        }
        if (string.IsNullOrWhiteSpace(line))
        {
            return null;
        }
        string[] args = line.Trim().Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
        Log("> " + line.Trim());
        DebugCommand command;
        if (!commands.TryGetValue(args[0], out command))
        {
            string unknown = "Command " + args[0] + " not found.";
            Log(unknown);
            return unknown;
        }
        object result;
        try
        {
            result = command(args);
        }
        catch (Exception e)
        {
            result = "Command " + args[0] + " failed: " + e.Message;
        }
        if (result != null)
        {
            Log(result);
        }
        return result;
    }
}
