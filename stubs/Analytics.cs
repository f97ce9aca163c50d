// Stand-in for the analytics service, which can't run here: a screen is logged, not sent.
using UnityEngine;
using WelbeVel.Analytics.Api;

public class AnalyticsHandler : IAnalyticsHandler
{
    public void LogScreen(string name)
    {
        Debug.Log("Analytics: screen " + name);
    }
}
