/// <summary>
/// The acts of a story, by the names GameController.currentActName gives them.
/// </summary>
public enum Acts
{
    Act1 = 1,
    Act2,
    Act3,
    Act4,
    Act5,
    Act6
}
