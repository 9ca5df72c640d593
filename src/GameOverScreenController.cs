/*
 * Game over screen whose buttons raise static continue, replay and return events, with the
 * continue offer limited by a countdown. Show makes the continue button visible and starts a
 * coroutine that writes the remaining seconds once per second and hides the button when the count
 * reaches zero. Clicking continue hides the button at once, but the coroutine keeps running and
 * still updates the timer text.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class GameOverScreenController : BaseMonoBehaviour
{
    [Header("GameOverScreenController")]
    [SerializeField]
    private Button continueButton = null;
    [SerializeField]
    private Text continueTimerText = null;
    [SerializeField]
    private Button replayButton = null;
    [SerializeField]
    private Button returnButton = null;

    public delegate void ContinueButtonClickEventHandler();
    public delegate void ReplayButtonClickEventHandler();
    public delegate void ReturnButtonClickEventHandler();

    public static event ContinueButtonClickEventHandler ContinueButtonClickEvent = delegate { };
    public static event ReplayButtonClickEventHandler ReplayButtonClickEvent = delegate { };
    public static event ReturnButtonClickEventHandler ReturnButtonClickEvent = delegate { };

    public override void Init()
    {
        base.Init();
        continueButton.onClick.AddListener(() =>
        {
            ContinueButtonClickEvent();
            continueButton.gameObject.SetActive(false);
        });
        replayButton.onClick.AddListener(() =>
        {
            ReplayButtonClickEvent();
        });
        returnButton.onClick.AddListener(() =>
        {
            ReturnButtonClickEvent();
        });
    }

    public void Show(RulesData rulesData)
    {
        base.Show();
        continueButton.gameObject.SetActive(true);
        StartCoroutine(ContinueRoutine(rulesData.secsToRespawn));
    }

    /// <summary>
    /// With secsToRespawn at 3 the text reads 3, then 2, then 1, each for one second, and then the
    /// button hides; 0 or less hides it at once and leaves the text as it was.
    /// </summary>
    IEnumerator ContinueRoutine(int secsToRespawn)
    {
        while (secsToRespawn > 0)
        {
            continueTimerText.text = secsToRespawn.ToString();
            yield return new WaitForSeconds(1f);
            secsToRespawn--;
        }
        continueButton.gameObject.SetActive(false);
    }
}
