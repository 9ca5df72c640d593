/*
 * In-level HUD that, after Show supplies a game mode and vehicle, redraws the boost and energy
 * bars and the coin, rival and overspeed readouts from that vehicle every frame. Init must run
 * first to initialize the nested input panels.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelScreenController : BaseMonoBehaviour
{
    [Header("LevelScreenController")]
    public InputPanelsController inputPanelsController = null;
    [SerializeField]
    private Text countdownText = null;

    [Header("HUD")]
    [SerializeField]
    private Image energyValueImage = null;
    [SerializeField]
    private Image boostValueImage = null;
    [SerializeField]
    private GameObject overspeedPanel = null;
    [SerializeField]
    private Text overspeedText = null;
    [SerializeField]
    private Text coinsValueText = null;
    [SerializeField]
    private Text rivalsValueText = null;
    GameMode gameMode;
    Vehicle vehicle;

    void Update()
    {
        if (vehicle != null)
        {
            RefreshHUD();
        }
    }

    public override void Init()
    {
        base.Init();
        inputPanelsController.Init();
    }

    public void Show(GameMode gameMode, Vehicle vehicle)
    {
        // Skipping base.Show while already active lets Show be called again to swap the mode or
        // vehicle without repeating it.
        if (!gameObject.activeInHierarchy)
        {
            base.Show();
        }
        this.gameMode = gameMode;
        this.vehicle = vehicle;
        SetModeHUD();
        ShowCountdownText(-1);
    }

    public override void Hide()
    {
        base.Hide();
        inputPanelsController.Hide();
    }

    public void ShowCountdownText(int count)
    {
        countdownText.gameObject.SetActive(false);
        // A positive count shows the number, 0 shows Go!, and a negative count such as the -1 from
        // Show leaves it blank.
        countdownText.text = count > 0 ? count.ToString() : count == 0 ? "Go!" : string.Empty;
        countdownText.gameObject.SetActive(true);
    }

    public void HideCountdownText()
    {
        countdownText.text = string.Empty;
    }

    void RefreshHUD()
    {
        boostValueImage.fillAmount = vehicle.boost.value / vehicle.boost.maxValue;
        energyValueImage.fillAmount = vehicle.energy.value / vehicle.energy.maxValue;

        coinsValueText.text = vehicle.coins.value.ToString();

        ShowRivalsText();
        ShowOverspeedText();
    }

    void SetModeHUD()
    {
        // Energy and coins groups show only in Free mode and rivals only in Arena; any other mode
        // hides all three, though RefreshHUD still writes their text.
        energyValueImage.transform.parent.gameObject.SetActive(gameMode == GameMode.Free);
        coinsValueText.transform.parent.gameObject.SetActive(gameMode == GameMode.Free);
        rivalsValueText.transform.parent.gameObject.SetActive(gameMode == GameMode.Arena);
        overspeedPanel.SetActive(false);
    }

    void ShowOverspeedText()
    {
        // Any nonzero value, negative included, shows the panel.
        overspeedPanel.SetActive(vehicle.overSpeedCoins != 0);
        overspeedText.text = vehicle.overSpeedCoins.ToString();
    }

    void ShowRivalsText()
    {
        rivalsValueText.text = vehicle.ActiveRivals.Count.ToString() + " / " + vehicle.rivals.Count.ToString();
    }
}
