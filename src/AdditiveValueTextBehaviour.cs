/*
 * Counts "+N" from fromValue up to value over one second in a coroutine, then sets the exact
 * value.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows a value as "+N", counting up to it over COUNT_SECS.
/// </summary>
public class AdditiveValueTextBehaviour : BaseMonoBehaviour
{
    private const float COUNT_SECS = 1f;

    [SerializeField]
    private Text valueText;

    public void Show(int value, int fromValue)
    {
        base.Show();
        StartCoroutine(CountRoutine(value, fromValue));
    }

    IEnumerator CountRoutine(int value, int shownValue)
    {
        for (float secs = 0f; secs < COUNT_SECS; secs += Time.deltaTime)
        {
            // The int cast truncates: counting from 0 to 50, the halfway frame shows "+25".
            valueText.text = "+" + (int) Mathf.Lerp(shownValue, value, secs / COUNT_SECS);
            yield return null;
        }
        // The loop ends before secs reaches COUNT_SECS, so the final value is written here.
        valueText.text = "+" + value;
    }
}
