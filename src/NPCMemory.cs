/// <summary>
/// Oneliner groups of an NPC that remembers what happened to it.
/// </summary>
public static class NPCMemory
{
    public const int DefaultSpeech = 0;
    public const int StartAct2Speech = 1;
}
