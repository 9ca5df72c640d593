/*
 * Relays clicks on its skip button to the static SkipButtonClickEvent, so listeners subscribe to
 * the class and need no reference to the screen instance.
 */
using UnityEngine;
using UnityEngine.UI;

public class ArenaModeStartScreenController : BaseMonoBehaviour
{
    [SerializeField]
    private Button skipButton = null;

    public delegate void SkipButtonClickEventHandler();
    public static event SkipButtonClickEventHandler SkipButtonClickEvent = delegate { };

    public override void Init()
    {
        base.Init();
        skipButton.onClick.AddListener(() =>
        {
            SkipButtonClickEvent();
        });
    }
}
