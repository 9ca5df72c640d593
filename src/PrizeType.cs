/// <summary>
/// The reasons a prize is given: a finished rewarded video, an arena win.
/// </summary>
public enum PrizeType
{
    RewardedVideoCompleted,
    ArenaWin
}
