// Stand-in for Firebase Analytics for Unity: events are printed.
namespace Firebase.Analytics
{
    public static class FirebaseAnalytics
    {
        /// <summary>
        /// Starts false, so nothing prints until collection is enabled; Firebase collects by
        /// default.
        /// </summary>
        static bool enabled;

        public static void SetAnalyticsCollectionEnabled(bool enabled) => FirebaseAnalytics.enabled = enabled;

        public static void LogEvent(string name) => LogEvent(name, null, null);

        public static void LogEvent(string name, string parameterName, string parameterValue)
        {
            if (enabled)
            {
                UnityEngine.Debug.Log("Analytics event " + name + (parameterName == null ? "" : " " + parameterName + "=" + parameterValue));
            }
        }
    }
}
