/*
 * Declares an analytics backend: user attributes, events with no, one or many parameters, in-app
 * purchase records, forwarding of application focus and pause, and an identifier.
 */
using System.Collections.Generic;

namespace Zalvevex.Common
{
    public interface IAnalyticsProvider
    {
        void SetGender(string gender);

        void SetBirthYear(int age);

        void LogEvent(string evt);
        void LogEvent(string evt, string paramKey, string paramValue);
        void LogEvent(string evt, string paramKey, float paramValue);
        void LogEvent(string evt, string paramKey, int paramValue);
        /// <summary>
        /// Catches any other parameter type; string, float and int arguments pick their typed
        /// overloads, while a double, which converts implicitly to neither float nor int, lands
        /// here.
        /// </summary>
        void LogEvent(string evt, string paramKey, object paramValue);

        /// <summary>
        /// Wysyla event o parametrach jak powyzej.
        /// </summary>
        void LogEvent(string evt, Dictionary<string, object> parameters);

        void LogInAppPurchase(string evt, string transId, string productId, double price, string currancyCode, string receipt = null, string signature = null);

        void OnApplicationFocus(bool hasFocus);

        void OnApplicationPause(bool pauseStatus);

        string Id { get; }
    }
}
