/*
 * Answers feature-flag questions through a Split client, and falls back to an offline store when
 * the client returns "control" for a feature. Every live decision other than "control" is also
 * handed to a refresher on a background task. This keeps the offline store up to date for later
 * fallback. The logger, fallback, refresher, factory and client are picked from the constructor
 * arguments by type. The client is built lazily on the first evaluation. Any exception during an
 * evaluation is logged, and the call returns false or default.
 */
using Quasario.Designer.Interfaces;
using Quasario.Features.Interfaces;
using Newtonsoft.Json;
using Splitio.Domain;
using Splitio.Services.Client.Classes;
using Splitio.Services.Client.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace Quasario.Features
{
    public class FeatureFlag : IFeatureFlag, IDisposable
    {
        private const int DEFAULT_TIMEOUT = 10000;

        private readonly IConfiguredLogger _log;
        private readonly ISplitFactory _factory;
        private readonly IFeatureFlag _offlineFeatureMode;
        private readonly IRefreshFeatureConfiguration _refreshOfflineConfiguration;

        private readonly Lazy<ISplitClient> _lazyClient;

        /// <summary>
        /// Each component is the first argument of that type. The logger is required. The fallback
        /// and the refresher each default to their own new FeatureOffline instance, so they do not
        /// share a cached dictionary.
        /// </summary>
        public FeatureFlag(params object[] components)
        {
            _log = components.OfType<IConfiguredLogger>().FirstOrDefault() ?? throw new ArgumentException("must provide logger", "logger");
            _offlineFeatureMode = components.OfType<IFeatureFlag>().FirstOrDefault() ?? new FeatureOffline();
            _refreshOfflineConfiguration = components.OfType<IRefreshFeatureConfiguration>().FirstOrDefault() ?? new FeatureOffline();

            if (components.OfType<ISplitFactory>().FirstOrDefault() is ISplitFactory factory)
            {
                _factory = factory;
            }
            else
            {
                // Without an injected factory, the first string argument is used as the SDK key.
                string key = components.OfType<string>().FirstOrDefault();
                _factory = new SplitFactory(key, new ConfigurationOptions());
            }

            if (components.OfType<ISplitClient>().FirstOrDefault() is ISplitClient client)
            {
                _lazyClient = new Lazy<ISplitClient>(() => client);
            }
            else
            {
                // No network client is created until a flag is first evaluated.
                _lazyClient = new Lazy<ISplitClient>(InitializeClient);
            }
        }

        public bool IsFeatureEnabled(string key, string featureName)
        {
            return IsFeatureEnabled(key, featureName, null);
        }

        public bool IsFeatureEnabledWithConfig<T>(string key, string featureName, out T config)
        {
            return IsFeatureEnabledWithConfig(key, featureName, out config, null);
        }

        public bool IsFeatureEnabled(string key, string featureName, Dictionary<string, object> attributes)
        {
            // If the client or the fallback throws, SafeExecution logs it and the answer becomes
            // false.
            return SafeExecution(() =>
            {
                string result = _lazyClient.Value.GetTreatment(key, featureName, attributes);
                // "control" means the client had no real decision, so the offline store answers
                // instead.
                if (result == "control")
                {
                    return _offlineFeatureMode.IsFeatureEnabled(key, featureName);
                }

                // The refresh is not awaited. Anything it throws happens on the task, outside
                // SafeExecution.
                Task.Run(() => _refreshOfflineConfiguration.RefreshOfflineConfiguration(key, featureName, result));
                // The match ignores case, so "On" also counts as enabled.
                return result.Equals("on", StringComparison.OrdinalIgnoreCase);
            });
        }

        public bool IsFeatureEnabledWithConfig<T>(string key, string featureName, out T config, Dictionary<string, object> attributes)
        {
            var result = SafeExecution(() =>
            {
                var res = _lazyClient.Value.GetTreatmentWithConfig(key, featureName, attributes);
                // Only results other than "control" are written to the offline store.
                if (res?.Treatment != "control")
                {
                    Task.Run(() => _refreshOfflineConfiguration.RefreshOfflineConfiguration(key, featureName, res));
                }
                return res;
            });

            // A null result here means the client returned null or SafeExecution caught an
            // exception.
            if (result is null)
            {
                config = default(T);
                return false;
            }
            if(result.Treatment == "control")
            {
                return _offlineFeatureMode.IsFeatureEnabledWithConfig(key, featureName, out config);
            }

            // If the config JSON fails to deserialize, config becomes default(T), while the return
            // value still follows the treatment.
            config = SafeExecution(() => JsonConvert.DeserializeObject<T>(result.Config));
            // This is an exact match, unlike the case-insensitive check in IsFeatureEnabled.
            return result.Treatment == "on";
        }

        public void Dispose()
        {
            // Checking IsValueCreated means disposing never builds a client only to destroy it.
            if (_lazyClient.IsValueCreated)
            {
                _lazyClient.Value.Destroy();
            }
        }

        private ISplitClient InitializeClient()
        {
            var client = _factory.Client();
            try
            {
                // Waits up to 10000 ms. On failure or timeout it only logs, and the client is
                // still returned and cached by the Lazy.
                client.BlockUntilReady(DEFAULT_TIMEOUT);
            }
            catch (Exception ex)
            {
                _log.Error($"SplitIO client failed to initialize: {ex}");
            }

            return client;
        }

        /// <summary>
        /// CallerMemberName supplies the calling method's name, so the log line says which public
        /// call failed.
        /// </summary>
        private T SafeExecution<T>(Func<T> method, [CallerMemberName] string methodName = null)
        {
            try
            {
                return method.Invoke();
            }
            catch (Exception ex)
            {
                _log.Error($"{methodName} failed: {ex}");
                return default(T);
            }
        }
    }
}
