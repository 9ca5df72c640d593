/// <summary>
/// The player's control scheme, kept in SettingsData and saved with it.
/// </summary>
public enum InputMode
{
    Joystick,
    Tilt,
    Chopper
}
