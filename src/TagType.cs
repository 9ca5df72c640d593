/// <summary>
/// Scene tag names; DeadZone is the only one.
/// </summary>
public enum TagType
{
    DeadZone
}
