/*
 * Settings panel that binds five toggle groups to game settings. Init gives each group a callback
 * that writes the chosen index into Config.Instance.settingsData, or into QualitySettings, and
 * applies side effects such as muting audio. Show reads the current values back into the groups so
 * they match the stored settings. The Init(Action) overload stores a callback that Hide runs, and
 * the return button triggers Hide.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class SettingsPanelController : BaseMonoBehaviour
{
    [Header("SettingsScreenController")]
    
    [SerializeField]
    private ToggleGroupController inputToggleGroupController;
    [SerializeField]
    private ToggleGroupController musicToggleGroupController;
    [SerializeField]
    private ToggleGroupController sfxsToggleGroupController;
    [SerializeField]
    private ToggleGroupController cameraToggleGroupController;
    [SerializeField]
    private ToggleGroupController qualityToggleGroupController;
    [SerializeField]
    private Button returnButton;

    /// <summary>
    /// Set only through Init(Action); otherwise it stays null and Hide skips it.
    /// </summary>
    private Action OnHide = null;
    
    #region init
    
    public override void Init()
    {
        base.Init();
        
        inputToggleGroupController.Init((index) =>
        {
            OnInputToggleGroupClickEvent(index);
        });
        
        musicToggleGroupController.Init((index) =>
        {
            OnMusicToggleGroupClickEvent(index);
        });

        sfxsToggleGroupController.Init((index) =>
        {
            OnSFXsToggleGroupClickEvent(index);
        });
        
        cameraToggleGroupController.Init((index) =>
        {
            OnCameraToggleGroupClickEvent(index);
        });

        qualityToggleGroupController.Init((index) =>
        {
            OnQualityToggleGroupController(index);
        });
        
        returnButton.onClick.AddListener(Hide);
    }
    
    /// <summary>
    /// Only stores the callback and wires nothing, so the parameterless Init must also run for the
    /// toggles and return button to work.
    /// </summary>
    public void Init(Action OnHide)
    {
        this.OnHide = OnHide;
    }
    
    #endregion

    #region show & hide
    
    public override void Show()
    {
        base.Show();

        // Enum values are cast to int, so each group's toggle order has to match the declaration
        // order of its enum.
        inputToggleGroupController.Show((int)Config.Instance.settingsData.inputMode);
        musicToggleGroupController.Show((int)Config.Instance.settingsData.musicMode);
        sfxsToggleGroupController.Show((int)Config.Instance.settingsData.sfxsMode);
        cameraToggleGroupController.Show((int)Config.Instance.settingsData.cameraMode);
        // Quality comes from the engine's current quality level index, not from settingsData.
        qualityToggleGroupController.Show(QualitySettings.GetQualityLevel());
    }
    
    public override void Hide()
    {
        base.Hide();

        if (this.OnHide != null)
        {
            this.OnHide();
        }
    }
    
    #endregion

    #region controls
    
    public void OnInputToggleGroupClickEvent(int index)
    {
        // The toggle index becomes the enum value directly: index 1 stores the InputMode member
        // whose value is 1.
        Config.Instance.settingsData.inputMode = (InputMode)index;
    }
    
    public void OnMusicToggleGroupClickEvent(int index)
    {
        Config.Instance.settingsData.musicMode = (AudioMode)index;
        
        // Only Off and On lead to audio calls; any other AudioMode value is stored without muting
        // or unmuting.
        if (Config.Instance.settingsData.musicMode == AudioMode.Off)
        {
            AudioSystem.Instance.MuteMusic();
        }
        
        if (Config.Instance.settingsData.musicMode == AudioMode.On)
        {    
            AudioSystem.Instance.UnMuteMusic();
        }
    }

    public void OnSFXsToggleGroupClickEvent(int index)
    {
        Config.Instance.settingsData.sfxsMode = (AudioMode)index;
        
        if (Config.Instance.settingsData.sfxsMode == AudioMode.Off)
        {
            AudioSystem.Instance.MuteSFXs();
        }

        if (Config.Instance.settingsData.sfxsMode == AudioMode.On)
        {    
            AudioSystem.Instance.UnMuteSFXs();
        }
    }
    
    public void OnCameraToggleGroupClickEvent(int index)
    {
        Config.Instance.settingsData.cameraMode = (CameraMode)index;

        // The chosen camera mode is also logged as an analytics event, with the enum name as the
        // parameter value.
        FirebaseSystem.LogEvent("settings_camera_event", "camera_mode", ((CameraMode)index).ToString());      
    }
    
    public void OnQualityToggleGroupController(int value)
    {
        // Applied immediately through Unity's QualitySettings; nothing is written to settingsData.
        QualitySettings.SetQualityLevel(value);
    }
    
    #endregion
}
