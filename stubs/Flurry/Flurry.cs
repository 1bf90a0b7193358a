// Stand-in for the Flurry analytics plugin, not the plugin: there is no network; it writes what it
// is given through Debug.Log while logging is enabled.
using UnityEngine;

namespace Analytics
{
    public static class FlurryAndroid
    {
        internal static bool logEnabled;

        public static void SetLogEnabled(bool enabled)
        {
            logEnabled = enabled;
        }
    }

    public class Flurry
    {
        public static readonly Flurry Instance = new Flurry();
        bool sessionStarted;

        public void StartSession(string apiKey, string secondApiKey)
        {
            sessionStarted = true;
            Log("session started");
        }

        /// <summary>Failed before a session has started, Recorded after.</summary>
        public EventRecordStatus LogEvent(string eventName)
        {
            if (!sessionStarted)
                return EventRecordStatus.Failed;
            Log("event " + eventName);
            return EventRecordStatus.Recorded;
        }

        static void Log(string message)
        {
            if (FlurryAndroid.logEnabled)
                Debug.Log("Flurry: " + message);
        }
    }
}
