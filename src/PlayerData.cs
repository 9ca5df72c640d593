using System;

/// <summary>
/// Saved on the server as the player's user data.
/// </summary>
[Serializable]
public class PlayerData
{
    public SettingsData settingsData = new SettingsData();
    public AnalyticsData analyticsData = new AnalyticsData();
    public bool hasAcceptedPrivacy;
    public bool noAds;
}

[Serializable]
public class AnalyticsData
{
    public int totalSessions;
    public bool hasRatedUs;
}

[Serializable]
public class SettingsData
{
    public InputMode inputMode;
    public AudioMode musicMode;
    public AudioMode sfxsMode;
    public CameraMode cameraMode;
}
