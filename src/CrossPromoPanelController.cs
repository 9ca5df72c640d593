/*
 * Holds one promo's data and the panel that shows it. Init(data) stores the data. Show displays
 * the panel only when data is set, the player has had more than one session and this session has
 * not shown it yet, and marks the session. The title image comes from the ResourcesSystem cache,
 * or is downloaded and cached under the id.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Another game's promo: id names its title image, which is fetched once from titleImageURL and cached.
/// </summary>
[Serializable]
public class CrossPromoPanelData
{
    public string id;
    public string titleImageURL;
    public string url;
}

public class CrossPromoPanelController : BaseMonoBehaviour
{
    [SerializeField]
    private RawImage titleImage;
    [SerializeField]
    private Button promoButton;
    [SerializeField]
    private Button closeButton;

    private CrossPromoPanelData crossPromoPanelData;

    public override void Init()
    {
        base.Init();

        // Listeners are added here, so calling Init a second time would add them twice.
        promoButton.onClick.AddListener(() =>
        {
            FirebaseSystem.LogEvent("cross_promo_event", "promo_id", crossPromoPanelData.id);
            Application.OpenURL(crossPromoPanelData.url);
            Hide();
        });
        closeButton.onClick.AddListener(Hide);
    }

    public void Init(CrossPromoPanelData crossPromoPanelData)
    {
        this.crossPromoPanelData = crossPromoPanelData;
    }

    /// <summary>
    /// Shown once a session, and never in the player's first session.
    /// </summary>
    public void Show(AnalyticsData analyticsData, Session session)
    {
        // totalSessions of 1 or less means the first session, so nothing is shown.
        if (crossPromoPanelData == null || analyticsData.totalSessions <= 1 || session.hasSeenCrossPromo)
        {
            return;
        }

        // The flag is set before the image is known, so a failed download still counts as seen.
        session.hasSeenCrossPromo = true;
        base.Show();

        titleImage.texture = ResourcesSystem.Instance.GetPromoTitleTextureByID(crossPromoPanelData.id);
        if (titleImage.texture == null)
        {
            StartCoroutine(TitleImageRoutine());
        }
    }

    IEnumerator TitleImageRoutine()
    {
        using WWW www = new WWW(crossPromoPanelData.titleImageURL);
        yield return www;
        // On an error the image stays as the cache returned it and nothing is cached.
        if (www.error is null)
        {
            ResourcesSystem.Instance.SetPromoTitleTexture(crossPromoPanelData.id, www.texture);
            titleImage.texture = www.texture;
        }
        else
        {
            Debug.LogWarning("Cross promo image: " + www.error);
        }
    }
}
