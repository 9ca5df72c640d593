using UnityEngine;
using UnityEngine.UI;

public class RateUsPanelController : BaseMonoBehaviour
{
    [SerializeField]
    private Button rateButton;
    [SerializeField]
    private Button laterButton;

    private PublisherData publisherData;
    private PlayerData playerData;

    /// <summary>
    /// A prompt queued by a level for the title to show.
    /// </summary>
    public bool HasEventPrompt { get; private set; }

    public override void Init()
    {
        base.Init();

        // Rating opens the store page and is remembered on the player data.
        rateButton.onClick.AddListener(() =>
        {
            FirebaseSystem.LogEvent("rate_us_event");
            Application.OpenURL(publisherData.storeURL);
            playerData.analyticsData.hasRatedUs = true;
            PlayerDataService.SetPlayerData(playerData);
            Hide();
        });
        laterButton.onClick.AddListener(Hide);
    }

    public void Init(PublisherData publisherData, PlayerData playerData)
    {
        this.publisherData = publisherData;
        this.playerData = playerData;
    }

    /// <summary>
    /// Showing the panel answers any queued prompt.
    /// </summary>
    public override void Show()
    {
        base.Show();
        HasEventPrompt = false;
    }

    public void SetEventPrompt()
    {
        HasEventPrompt = true;
    }
}
