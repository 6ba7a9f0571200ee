// Stand-in for Splitio: an online feature-flag service client; it never reaches its service, so the client is never ready and every treatment is "control" with no config.
using System;
using System.Collections.Generic;
using Splitio.Domain;
using Splitio.Services.Client.Interfaces;

namespace Splitio.Domain
{
    public class SplitResult
    {
        public SplitResult(string treatment, string config)
        {
            Treatment = treatment;
            Config = config;
        }

        public string Treatment { get; }

        /// <summary>The flag's JSON config, or null when it has none.</summary>
        public string Config { get; }
    }
}

namespace Splitio.Services.Client.Interfaces
{
    public interface ISplitClient
    {
        /// <summary>Throws TimeoutException when the client is not ready in time.</summary>
        void BlockUntilReady(int blockMilisecondsUntilReady);

        string GetTreatment(string key, string feature, Dictionary<string, object> attributes = null);

        SplitResult GetTreatmentWithConfig(string key, string feature, Dictionary<string, object> attributes = null);

        void Destroy();
    }

    public interface ISplitFactory
    {
        ISplitClient Client();
    }
}

namespace Splitio.Services.Client.Classes
{
    public class ConfigurationOptions
    {
    }

    public class SplitFactory : ISplitFactory
    {
        private readonly string _apiKey;
        private readonly ConfigurationOptions _options;
        private SplitClient _client;

        public SplitFactory(string apiKey, ConfigurationOptions options = null)
        {
            _apiKey = apiKey;
            _options = options ?? new ConfigurationOptions();
        }

        /// <summary>Every call returns the same client.</summary>
        public ISplitClient Client()
        {
            return _client ?? (_client = new SplitClient());
        }
    }

    /// <summary>A client with no connection: it never becomes ready and answers "control".</summary>
    internal sealed class SplitClient : ISplitClient
    {
        private const string Control = "control";

        /// <summary>Fails at once rather than after the wait, since the service is never reached.</summary>
        public void BlockUntilReady(int blockMilisecondsUntilReady)
        {
            if (blockMilisecondsUntilReady <= 0)
            {
                throw new ArgumentException("The wait must be more than 0 milliseconds.", nameof(blockMilisecondsUntilReady));
            }

            throw new TimeoutException(string.Format("SDK was not ready in {0} milliseconds: the feature-flag service cannot be reached.", blockMilisecondsUntilReady));
        }

        public string GetTreatment(string key, string feature, Dictionary<string, object> attributes = null)
        {
            return Control;
        }

        public SplitResult GetTreatmentWithConfig(string key, string feature, Dictionary<string, object> attributes = null)
        {
            return new SplitResult(Control, null);
        }

        public void Destroy()
        {
        }
    }
}
