public enum LaunchMode
{
    Production,
    /// <summary>
    /// Goes straight to the test level, without login or data.
    /// </summary>
    Test,
    /// <summary>
    /// Starts as a fresh install, with every PlayerPref deleted.
    /// </summary>
    Tutorial
}
