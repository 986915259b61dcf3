/*
 * Passes every analytics event, with its parameters, to each provider in the injected list, in
 * list order, through five LogEvent overloads that differ only in the parameter shape.
 * AnalyticsInstaller binds the service and its providers as singletons. With an empty list every
 * call does nothing.
 */
using System.Collections.Generic;
using Zenject;

namespace Zalvevex.Common
{
    /// <summary>
    /// Hands every event to each bound IAnalyticsProvider.
    /// </summary>
    public class AnalyticsService
    {
        private readonly List<IAnalyticsProvider> _providers;

        /// <summary>
        /// The list is kept as the very instance given, not copied. Zenject fills a List parameter
        /// with every IAnalyticsProvider binding, which with AnalyticsInstaller is the one
        /// LoggerAnalyticsProvider.
        /// </summary>
        public AnalyticsService(List<IAnalyticsProvider> providers)
        {
            _providers = providers;
        }

        public void LogEvent(string evt)
        {
            foreach (var provider in _providers)
            {
                provider.LogEvent(evt);
            }
        }

        public void LogEvent(string evt, string paramKey, string paramValue)
        {
            foreach (var provider in _providers)
            {
                provider.LogEvent(evt, paramKey, paramValue);
            }
        }

        public void LogEvent(string evt, string paramKey, float paramValue)
        {
            foreach (var provider in _providers)
            {
                provider.LogEvent(evt, paramKey, paramValue);
            }
        }

        public void LogEvent(string evt, string paramKey, int paramValue)
        {
            foreach (var provider in _providers)
            {
                provider.LogEvent(evt, paramKey, paramValue);
            }
        }

        /// <summary>
        /// The same dictionary instance goes to each provider in turn.
        /// </summary>
        public void LogEvent(string evt, Dictionary<string, object> parameters)
        {
            foreach (var provider in _providers)
            {
                provider.LogEvent(evt, parameters);
            }
        }
    }

    public class AnalyticsInstaller : Installer<AnalyticsInstaller>
    {
        public override void InstallBindings()
        {
            // Each extra provider needs its own binding here to be reached by every LogEvent.
            Container.Bind<IAnalyticsProvider>().To<LoggerAnalyticsProvider>().AsSingle();
            Container.Bind<AnalyticsService>().AsSingle();
        }
    }
}
