using GameAnalyticsSDK;

/// <summary>
/// Lazily created plain singleton that hands each named event to GameAnalytics as the start or the
/// end of that progression.
/// </summary>
public class GA_TestLogEvents
{
    private static GA_TestLogEvents instance;

    public static GA_TestLogEvents Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new GA_TestLogEvents();
            }
            return instance;
        }
    }

    public void GameAnalyticeEventStart(string name)
    {
        GameAnalytics.NewProgressionEvent(GAProgressionStatus.Start, name);
    }

    public void GameAnalyticeEventEnd(string name)
    {
        GameAnalytics.NewProgressionEvent(GAProgressionStatus.Complete, name);
    }
}
