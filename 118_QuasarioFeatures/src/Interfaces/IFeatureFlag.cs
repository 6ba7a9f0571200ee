/*
 * Flag lookup contract shared by the Split-backed flag and the offline store. Each method says
 * whether featureName is enabled for key, optionally with attributes and a typed config.
 */
using System.Collections.Generic;

namespace Quasario.Features.Interfaces
{
    public interface IFeatureFlag
    {
        bool IsFeatureEnabled(string key, string featureName);

        bool IsFeatureEnabledWithConfig<T>(string key, string featureName, out T config);

        bool IsFeatureEnabled(string key, string featureName, Dictionary<string, object> attributes);

        bool IsFeatureEnabledWithConfig<T>(string key, string featureName, out T config, Dictionary<string, object> attributes);
    }
}
