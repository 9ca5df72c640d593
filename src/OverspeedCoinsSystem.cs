/// <summary>
/// Counts the coins earned while over the speed limit, one each time Apply runs, until they are banked and Reset.
/// </summary>
public class OverspeedCoinsSystem {
    public static int Value { get; private set; }

    public static bool CanApply(float minimumSpeedForOverspeed, float speed) {
        return speed > minimumSpeedForOverspeed;
    }

    public static void Apply() {
        Value++;
    }

    public static void Reset() {
        Value = 0;
    }
}
