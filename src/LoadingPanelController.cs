/*
 * Frame-by-frame loading spinner. Show starts a coroutine that, every animationFrameRate seconds,
 * hides the current icon and shows the next one, wrapping back to the first. Hide turns off the
 * visible icon and stops the coroutine. Only one icon is active at a time.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class LoadingPanelController : BaseMonoBehaviour
{
    [SerializeField]
    private List<Image> icons;
    
    private int currentImageIndex = 0;
    
    [Header("LoaderPanelController")]
    
    [SerializeField]
    private float animationFrameRate = 0.1f;
    
    
    /// <summary>
    /// True once the routine has shown a frame, because some icon is active; Show checks it so a
    /// second coroutine is not started.
    /// </summary>
    public bool IsPlaying { get => icons.Any(icon => icon.gameObject.activeInHierarchy); }

    
    public override void Init()
    {
        base.Init();
        
        icons.ForEach(icon => { icon.gameObject.SetActive(false); });

        currentImageIndex = 0;
    }
    
    public override void Show()
    {
        if (!IsPlaying)
        {
            base.Show();
            StartCoroutine(AnimationRoutine());
        }
    }
    
    public override void Hide()
    {
        base.Hide();
        
        icons[currentImageIndex].gameObject.SetActive(false);
        
        StopAllCoroutines();
    }
    
    private IEnumerator AnimationRoutine()
    {
        // The loop also ends on its own if the object is deactivated.
        while (gameObject.activeInHierarchy)
        {
            ShowNextImage();

            yield return new WaitForSeconds(animationFrameRate);
        }
    }
    
    private void ShowNextImage()
    {
        icons[currentImageIndex].gameObject.SetActive(false);

        // Wraps after the last icon: with 4 icons, index 3 goes back to 0.
        currentImageIndex = currentImageIndex < (icons.Count - 1) ? (currentImageIndex + 1) : 0;

        icons[currentImageIndex].gameObject.SetActive(true);
    }
}
