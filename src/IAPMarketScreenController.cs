/*
 * Coin store screen. Show stores the player, shows or hides the restore-purchases panel according
 * to IAPSystem, and fills the pre-placed item panels with the catalog items sorted by coin amount.
 * Update then redraws the player's coin balance every frame. The return button only raises a
 * static event, so whoever listens decides where to go next.
 */
using System.Linq;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class IAPMarketScreenController : BaseMonoBehaviour
{
    public delegate void ReturnButtonClickEventHandler();
    public static event ReturnButtonClickEventHandler ReturnButtonClickEvent = delegate { };
    
    [Header("MarketScreenController")]
    
    [SerializeField]
    private Text coinsText;
    [SerializeField]
    private Button returnButton;
    [SerializeField]
    private List<IAPItemPanelController> iapItemPanelControllers;
    [SerializeField]
    private GameObject restorePurchasesPanel;
    
    private Player player;
    
    /// <summary>
    /// Reads player, which is set only in Show.
    /// </summary>
    private void Update()
    {
        coinsText.text = string.Format("{0:n0}", player.coins.value);
    }

    public override void Init()
    {
        base.Init();
        
        returnButton.onClick.AddListener(() => { ReturnButtonClickEvent.Invoke(); });
    }

    public void Show(Player player, List<CatalogIAPItem> catalogIAPItems)
    {
        // base.Show runs only when the screen is not already active, so calling Show again just
        // refreshes the data.
        if (!gameObject.activeInHierarchy)
        {
            base.Show();
        }

        this.player = player;
        
        restorePurchasesPanel.SetActive(IAPSystem.Instance.IsRestorePurchasesAvailable);
    
        ShowIAPItemControllers(catalogIAPItems);
    }
    
    private void ShowIAPItemControllers(List<CatalogIAPItem> catalogIAPItems)
    {
        // Ascending sort by bundledCoins: with bundles of 500, 100 and 1000 coins, the first panel
        // gets 100, the second 500 and the third 1000.
        catalogIAPItems = catalogIAPItems.OrderBy(item => item.bundledCoins).ToList();

        // Each item goes to the panel at the same index; panels past the item count keep their
        // previous content.
        for (int i = 0; i < catalogIAPItems.Count; i++)
        {
            iapItemPanelControllers[i].Show(catalogIAPItems[i]);
        }
    }
}
