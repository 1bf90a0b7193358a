// Stand-in for the Google Analytics plugin, not the plugin: there is no network; it writes what it
// is given through Debug.Log.
using UnityEngine;

public class GoogleAnalytics
{
    public static readonly GoogleAnalytics instance = new GoogleAnalytics();

    public void LogEvent(string eventCategory, string eventAction)
    {
        Debug.Log("GoogleAnalytics: event " + eventCategory + " / " + eventAction);
    }

    public void LogScreen(string title)
    {
        Debug.Log("GoogleAnalytics: screen " + title);
    }
}
