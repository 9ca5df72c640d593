using UnityEngine.EventSystems;

/// <summary>
/// A hold button: inputValue is 1 while it is pressed and 0 once released or hidden.
/// </summary>
public class ButtonController : BaseMonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
    public float inputValue;

    public void OnPointerDown(PointerEventData eventData)
    {
        inputValue = 1f;
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        inputValue = 0f;
    }

    public override void Hide()
    {
        base.Hide();
        inputValue = 0f;
    }
}
