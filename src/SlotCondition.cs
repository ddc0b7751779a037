/// <summary>
/// When a mesh of a character part is used, depending on what else is worn. Read from the
/// "condition" attribute of a mesh in the parts XML; without it the mesh is always used.
/// </summary>
public enum SlotCondition
{
    None,
    Top,
    NoTop,
    NoLegging
}
