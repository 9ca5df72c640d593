/// <summary>
/// The two level modes; HouseController shows pickups only in Free.
/// </summary>
public enum GameMode
{
    Free,
    Arena
}
