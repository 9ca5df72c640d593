using UnityEngine;

[CreateAssetMenu(fileName = "Config", menuName = "ScriptableObject/Config", order = 0)]
public class Config : SingletonScriptableObject<Config>
{
    public LaunchMode launchMode;

    [Header("AdSystem")]
    public string AdSystemAppID;
    public string AdSystemInterstitialID;
    public string AdSystemRewardedID;
    public string adSystemTestDeviceID;

    [Header("Login")]
    public string deviceID;
    /// <summary>
    /// Fetched once before login; any error means there is no connection.
    /// </summary>
    public string connectionCheckURL;

    /// <summary>
    /// Only stageType, gameMode and vehicleType are read, by the Test launch mode.
    /// </summary>
    public Level testLevelData;

    public SettingsData settingsData;
}
