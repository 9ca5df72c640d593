/*
 * Screen whose try-again button raises a static event; the event starts with an empty delegate, so
 * Invoke works even with no subscribers.
 */
using UnityEngine;
using UnityEngine.UI;

public class NoConnectionScreenController : BaseMonoBehaviour
{
    public delegate void TryAgainButtonClickEventHandler();
    public static event TryAgainButtonClickEventHandler TryAgainButtonClickEvent = delegate { };
    
    [SerializeField]
    private Button tryAgainButton;
    
    
    public override void Init()
    {
        base.Init();

        tryAgainButton.onClick.AddListener(() => { TryAgainButtonClickEvent.Invoke(); } );
    }
}
