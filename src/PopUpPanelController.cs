/*
 * PopUpData bundles a popup's type, title, body and an optional callback. PopUpPanelController
 * shows that data, fills the texts for Info popups, and on hide runs the callback and deactivates
 * itself. Init wires the exit button to Hide.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class PopUpData
{
    public PopUpType type;
    public string title;
    public string body;
    /// <summary>
    /// Left null by the three-argument constructor; Hide skips the call in that case.
    /// </summary>
    public Action onHide;
    
    
    public PopUpData(PopUpType type, string title, string body)
    {
        this.type = type;
        this.title = title;
        this.body = body;
    }
    
    public PopUpData(PopUpType type, string title, string body, Action onHide) : this(type, title, body)
    {
        this.onHide = onHide;
    }
}

public class PopUpPanelController : BaseMonoBehaviour
{
    [SerializeField]
    private Text titleText;
    [SerializeField]
    private Text bodyText;
    [SerializeField]
    private Button exitButton;

    /// <summary>
    /// Kept from Show so Hide can reach onHide; Hide reads it, so Show has to run first.
    /// </summary>
    private PopUpData popUpData;
    
    #region init
    
    public override void Init()
    {
        base.Init();
        
        exitButton.onClick.AddListener(Hide);
    }
    
    #endregion

    #region show & hide

    public void Show(PopUpData popUpData)
    {
        base.Show();
    
        this.popUpData = popUpData;
    
        // Only Info fills the texts; any other type shows the panel with whatever text it already
        // had.
        switch (popUpData.type)
        {
            case PopUpType.Info:
            {
                InitInfoPopUp();
            }
            break;
        
            default:
            break;
        }
    }
    
    public override void Hide()
    {
        base.Hide();
    
        if (popUpData.onHide != null)
        {
            popUpData.onHide();
        }
        
        gameObject.SetActive(false);
    }
    
    #endregion

    #region controls

    private void InitInfoPopUp()
    {
        titleText.text = popUpData.title;

        bodyText.text = popUpData.body;
    }

    #endregion
}
