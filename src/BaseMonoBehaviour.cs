using UnityEngine;

/// <summary>
/// Base of the screens and panels. Init hides the object without going through Hide, since several Hide overrides
/// need what Show sets up.
/// </summary>
public class BaseMonoBehaviour : MonoBehaviour
{
    public virtual void Init()
    {
        gameObject.SetActive(false);
    }

    public virtual void Show()
    {
        gameObject.SetActive(true);
    }

    public virtual void Hide()
    {
        gameObject.SetActive(false);
    }
}
