/// <summary>
/// Picks the follow distance; indexes CameraController's FOLLOW_OFFSETS.
/// </summary>
public enum CameraMode
{
    Far,
    Near
}
