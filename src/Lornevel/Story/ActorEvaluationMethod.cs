namespace Lornevel.Story
{
    /// <summary>
    /// How an actor is evaluated again after a dialog (Actor.ForceEvaluate). None is 0, the value
    /// of an unset state number.
    /// </summary>
    public enum ActorEvaluationMethod
    {
        None,
        ForceInitialize,
        ForceLoader
    }
}
