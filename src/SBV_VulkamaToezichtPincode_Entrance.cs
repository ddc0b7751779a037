/*
 * Uses the default story behaviour unchanged, under its own behaviour name.
 */
using Lornevel.Story;

public class SBV_VulkamaToezichtPincode_Entrance : DefaultStoryBehaviour
{
}
