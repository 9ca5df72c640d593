/*
 * Stores and reads one privacy-accepted flag in PlayerPrefs as the string "true", and saves to
 * disk right away.
 */
using UnityEngine;

public class GDPRService
{
    const string GDPR = "PrivacyAccepted";
    const string TRUE = "true";

    public static bool GetPrivacyAccepted()
    {
        return PlayerPrefs.GetString(GDPR) == TRUE;
    }

    public static void SetPrivacyAccepted()
    {
        PlayerPrefs.SetString(GDPR, TRUE);
        PlayerPrefs.Save();
    }
}
