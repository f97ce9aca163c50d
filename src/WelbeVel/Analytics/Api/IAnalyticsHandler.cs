/*
 * Contract for reporting, by name, that a screen was shown.
 */
namespace WelbeVel.Analytics.Api
{
    public interface IAnalyticsHandler
    {
        void LogScreen(string name);
    }
}
