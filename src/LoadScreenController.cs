/*
 * Loads the scene at build index 1 in the background behind a loading panel, and activates it only
 * when loading reaches 0.9 and the accepted flag is set. The flag comes from GDPRService at start
 * or from the accept button; the panel shows after one second unless acceptance is already stored.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LoadScreenController : BaseMonoBehaviour
{
    const string PRIVACY_URL = "http://studio.example/privacy.html";

    [SerializeField]
    private LoadingPanelController loadingPanelController;
    [SerializeField]
    private GameObject privacyPanel;
    [SerializeField]
    private Button linkButton;
    [SerializeField]
    private Button acceptButton;

    /// <summary>
    /// Set by the accept handler or by the stored value, and polled by LoadSceneRoutine.
    /// </summary>
    private bool accepted;

    void Awake()
    {
        linkButton.onClick.AddListener(() =>
        {
            Application.OpenURL(PRIVACY_URL);
        });

        acceptButton.onClick.AddListener(() =>
        {
            privacyPanel.gameObject.SetActive(false);
            GDPRService.SetPrivacyAccepted();
            accepted = true;
        });
    }
    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(PrivacyPanelRoutine());
        StartCoroutine(LoadSceneRoutine());
        loadingPanelController.Show();
    }

    IEnumerator LoadSceneRoutine()
    {
        yield return new WaitForSeconds(0.1f);

        AsyncOperation async = SceneManager.LoadSceneAsync(1);
        // With activation held off, progress stops at 0.9, which is why the loop waits for that
        // value.
        async.allowSceneActivation = false;
        while (async.progress < 0.9f || !accepted)
        {
            yield return new WaitForSeconds(Time.deltaTime);
        }
        async.allowSceneActivation = true;
    }

    IEnumerator PrivacyPanelRoutine()
    {
        // Set here before LoadSceneRoutine's first check, so users who have already accepted never
        // wait on the button.
        accepted = GDPRService.GetPrivacyAccepted();
        privacyPanel.SetActive(false);
        yield return new WaitForSeconds(1f);
        privacyPanel.SetActive(!GDPRService.GetPrivacyAccepted());
    }
}
