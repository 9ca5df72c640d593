/// <summary>
/// How a level ended: play it again or leave it.
/// </summary>
public enum LevelEndMode
{
    Replay,
    Exit
}
