/// <summary>
/// Records the game's analytics events.
/// </summary>
public class CAnalytics
{
    public static void Report(string eventName)
    {
        Analytics.Tracker.LogEvent(eventName);
    }
}
