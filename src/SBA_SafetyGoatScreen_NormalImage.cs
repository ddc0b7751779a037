/*
 * Behaviour that, on init, sets the SafetyGoatScreenBehaviour on the same object to its default
 * image.
 */
using Lornevel.Story;

public class SBA_SafetyGoatScreen_NormalImage : StoryBehaviour
{
    protected override void DoInit() {
        GetComponent<SafetyGoatScreenBehaviour>().ShowDefaultScreen();
    }
}
