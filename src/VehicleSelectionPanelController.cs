/*
 * Vehicle selection panel: Init wires the select and buy-coins buttons to static events, and Show
 * displays the given catalog item's id as the vehicle name.
 */
using UnityEngine;
using UnityEngine.UI;

public class VehicleSelectionPanelController : BaseMonoBehaviour
{
    public delegate void SelectButtonClickEventHandler();
    public static event SelectButtonClickEventHandler SelectButtonClickEvent = delegate { };
    
    public delegate void BuyCoinsButtonClickEventHandler();
    public static event BuyCoinsButtonClickEventHandler BuyCoinsButtonClickEvent = delegate { };
    
    [SerializeField]
    private Text nameText;
    [SerializeField]
    private Button selectButton;
    [SerializeField]
    private Button buyCoinsButton;
    
    
    #region init
    
    public override void Init()
    {
        base.Init();
        
        selectButton.onClick.AddListener(() => { SelectButtonClickEvent.Invoke(); });
        buyCoinsButton.onClick.AddListener(() => { BuyCoinsButtonClickEvent.Invoke(); });
    }
    
    #endregion
    
    public void Show(CatalogItem vehicleItem)
    {
        base.Show();
        
        // The label is the id's ToString output, not a separate display name.
        nameText.text = vehicleItem.id.ToString();
    }
}
