/// <summary>
/// Kinds of pop-up; Info is the only one.
/// </summary>
public enum PopUpType
{
    Info
}
