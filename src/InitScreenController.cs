/// <summary>
/// The screen behind local init, data init and player init; it has no controls.
/// </summary>
public class InitScreenController : BaseMonoBehaviour
{
}
