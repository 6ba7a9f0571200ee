using System;
using System.IO;
using Quasario.Client.Logger;
using Quasario.Features;
using Xunit;

namespace Quasario.Tests.Features
{
    public class FeatureFlagTests
    {
        [Fact]
        public void WithoutTheServiceTheOfflineConfigurationAnswersPerKeyFirst()
        {
            string folder = Path.Combine(Path.GetTempPath(), "features-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            try
            {
                File.WriteAllText(Path.Combine(folder, "features.json"),
                    "{\"composer-zap\":{\"Result\":true},\"dealer-7/composer-zap\":{\"Result\":false}}");
                var offline = new FeatureOffline(null, folder, "features.json");
                using (var flag = new FeatureFlag(LogManager.GetLogger(typeof(FeatureFlagTests)), offline, offline, "sdk-key"))
                {
                    Assert.True(flag.IsFeatureEnabled("dealer-1", "composer-zap"));
                    Assert.False(flag.IsFeatureEnabled("dealer-7", "composer-zap"));
                    Assert.False(flag.IsFeatureEnabled("dealer-1", "composer-unknown"));
                }
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }
    }
}
