/*
 * Static pass-throughs to Firebase Analytics. Init turns collection on, and LogEvent sends an
 * event with either no parameter or one string parameter.
 */
using Firebase.Analytics;

public class FirebaseSystem {
    public static void Init() {
        FirebaseAnalytics.SetAnalyticsCollectionEnabled(true);
    }

    public static void LogEvent(string name) {
        FirebaseAnalytics.LogEvent(name);
    }

    public static void LogEvent(string name, string parameterName, string parameterValue) {
        FirebaseAnalytics.LogEvent(name, parameterName, parameterValue);
    }
}
