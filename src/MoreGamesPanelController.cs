using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class MoreGamesPanelData
{
    public string url;
}

public class MoreGamesPanelController : BaseMonoBehaviour
{
    [SerializeField]
    private Button moreGamesButton;

    private MoreGamesPanelData moreGamesPanelData;

    public override void Init()
    {
        base.Init();

        moreGamesButton.onClick.AddListener(() => { Application.OpenURL(moreGamesPanelData.url); });
    }

    /// <summary>
    /// Only stores the data, which arrives after the parameterless Init wired the button.
    /// </summary>
    public void Init(MoreGamesPanelData moreGamesPanelData)
    {
        this.moreGamesPanelData = moreGamesPanelData;
    }
}
