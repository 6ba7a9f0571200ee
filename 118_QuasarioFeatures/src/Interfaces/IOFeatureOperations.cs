/*
 * Loads and saves the stored-decision dictionary at a directory and file name, so FeatureOffline's
 * file access can be replaced.
 */
using System.Collections.Generic;

namespace Quasario.Features.Interfaces
{
    public interface IOFeatureOperations
    {
        Dictionary<string, ConfigurationResult> GetConfigurationValues(string IOPath, string filename);

        void SaveConfiguration(string IOPath, string filename, Dictionary<string, ConfigurationResult> configuration);
    }
}
