/// <summary>
/// The two sound channels; each value indexes AudioSystem's sources.
/// </summary>
public enum AudioLayer
{
    Music,
    Gameplay
}
