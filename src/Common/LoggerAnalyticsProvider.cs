/*
 * Writes every analytics call to the Unity log instead of sending it to a backend. Each message
 * begins with Prefix. The typed one-parameter LogEvent overloads box their value and pass it to
 * the object overload, which prints "event key=value". The focus and pause callbacks do nothing.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Zalvevex.Common
{
    /// <summary>
    /// Analytics provider with no backend: every event and user property is written to the log as
    /// "Analytics: name key=value ...".
    /// </summary>
    public class LoggerAnalyticsProvider : IAnalyticsProvider
    {
        /// <summary>
        /// Shared start of every line, so a log filter on this text picks out all analytics output.
        /// </summary>
        private const string Prefix = "Analytics: ";

        public string Id => "logger";

        public void SetGender(string gender)
        {
            Debug.Log(Prefix + "gender=" + gender);
        }

        public void SetBirthYear(int age)
        {
            Debug.Log(Prefix + "birthYear=" + age);
        }

        public void LogEvent(string evt)
        {
            Debug.Log(Prefix + evt);
        }

        public void LogEvent(string evt, string paramKey, string paramValue)
        {
            // The cast selects the object overload; without it this call would resolve to this
            // same string overload and call itself without end.
            LogEvent(evt, paramKey, (object)paramValue);
        }

        public void LogEvent(string evt, string paramKey, float paramValue)
        {
            LogEvent(evt, paramKey, (object)paramValue);
        }

        public void LogEvent(string evt, string paramKey, int paramValue)
        {
            LogEvent(evt, paramKey, (object)paramValue);
        }

        public void LogEvent(string evt, string paramKey, object paramValue)
        {
            Debug.Log(Prefix + evt + " " + paramKey + "=" + paramValue);
        }

        public void LogEvent(string evt, Dictionary<string, object> parameters)
        {
            // Pairs are joined by spaces in the dictionary's enumeration order. For example,
            // {level: 3, mode: "hard"} under "start" gives "Analytics: start level=3 mode=hard".
            // An empty dictionary leaves a trailing space after the event name, and a null one
            // makes Select throw.
            Debug.Log(Prefix + evt + " " + string.Join(" ", parameters.Select(p => p.Key + "=" + p.Value)));
        }

        public void LogInAppPurchase(string evt, string transId, string productId, double price, string currancyCode, string receipt = null, string signature = null)
        {
            // Only transId, productId, price and the currency code are printed; receipt and
            // signature are accepted and dropped. The price is formatted with double's default
            // ToString.
            Debug.Log(Prefix + evt + " transId=" + transId + " productId=" + productId + " price=" + price + " " + currancyCode);
        }

        /// <summary>
        /// This provider holds no state, so there is nothing to do on a focus or pause change.
        /// </summary>
        public void OnApplicationFocus(bool hasFocus)
        {
        }

        public void OnApplicationPause(bool pauseStatus)
        {
        }
    }
}
