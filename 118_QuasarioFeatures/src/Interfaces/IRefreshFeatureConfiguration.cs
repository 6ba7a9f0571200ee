/*
 * Records a live treatment offline, either as a bare treatment string or as a SplitResult carrying
 * config.
 */
using Splitio.Domain;

namespace Quasario.Features.Interfaces
{
    public interface IRefreshFeatureConfiguration
    {
        void RefreshOfflineConfiguration(string key, string featureName, string result);

        void RefreshOfflineConfiguration(string key, string featureName, SplitResult result);
    }
}
