/*
 * Keeps feature decisions in a JSON file as a dictionary keyed both by "key/feature" and by
 * feature name alone. The dictionary is read once, on first use, through an IOFeatureOperations.
 * That is this class itself unless another one is passed in. Lookups try the per-key entry first
 * and then the feature-wide entry. Refresh calls write a live decision into both entries and save
 * the whole dictionary only when an entry changed. The directory and file name come from the
 * constructor, or else from defaults under the user's application-data folder.
 */
using Quasario.Features.Interfaces;
using Newtonsoft.Json;
using Splitio.Domain;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Quasario.Features
{
    /// <summary>
    /// One stored decision: the enabled flag and the raw JSON config string, as serialized in the
    /// file.
    /// </summary>
    public struct ConfigurationResult
    {
        public bool Result { get; set; }
        public string Config { get; set; }
    }

    public class FeatureOffline : IFeatureFlag, IRefreshFeatureConfiguration, IOFeatureOperations
    {
        /// <summary>
        /// Defaults to this instance, so file access goes through this class's own
        /// GetConfigurationValues and SaveConfiguration.
        /// </summary>
        private IOFeatureOperations _IOfeatureOperations;
        private string m_splitIOPath;
        private string m_filename;
        private Dictionary<string, ConfigurationResult> _values;

        public FeatureOffline(params Object[] components)
        {
            IOFeatureOperations ioFeatureOps = components.OfType<IOFeatureOperations>().FirstOrDefault();
            if (ioFeatureOps != null)
            {
                _IOfeatureOperations = ioFeatureOps;
            }
            else
            {
                _IOfeatureOperations = this;
            }
           
            // Path and file name are read from positions 1 and 2 only when three or more arguments
            // are given. Position 0 is not read here, so callers put something else first, such as
            // the IO operations.
            if (components.Count() >= 3)
            {
                m_splitIOPath = components[1].ToString();
                m_filename = components[2].ToString();
            }
        }

        private string _splitIOPath
        {
            get
            {
                if (string.IsNullOrEmpty(m_splitIOPath))
                {
                    // For example, the result ends in ...\Quasario\Composer inside the roaming
                    // application-data folder.
                    m_splitIOPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Quasario", "Composer");
                }
                return m_splitIOPath;
            }
        }

        private string _filename
        {
            get
            {
                if (string.IsNullOrEmpty(m_filename))
                {
                    m_filename = "FeaturesConfiguration.json";
                }
                return m_filename;
            }
        }

        private Dictionary<string, ConfigurationResult> _configurationValues
        {
            get
            {
                if (_values == null)
                {
                    // Loaded on first access and then cached, so later changes to the file by
                    // others are not seen.
                    _values = _IOfeatureOperations.GetConfigurationValues(_splitIOPath, _filename);
                }
                    return _values;
            }
            set
            {
                _values = value;
            }
        }

        public Dictionary<string, ConfigurationResult> GetConfigurationValues(string IOPath, string filename)
        {
            var res = new Dictionary<string, ConfigurationResult>();
            // A missing file yields an empty dictionary rather than null.
            if (File.Exists(Path.Combine(IOPath, filename)))
            {
                using (StreamReader sr = new StreamReader(Path.Combine(IOPath, filename)))
                {
                    res = JsonConvert.DeserializeObject<Dictionary<string, ConfigurationResult>>(sr.ReadToEnd());
                }
            }
            
            return res;
        }


        public void SaveConfiguration(string IOPath, string filename, Dictionary<string, ConfigurationResult> configurationValues)
        {
            // Creates the directory if needed. StreamWriter replaces the whole file with the
            // current dictionary.
            Directory.CreateDirectory(IOPath);
            using (StreamWriter sw = new StreamWriter(Path.Combine(IOPath, filename)))
            {
                sw.Write(JsonConvert.SerializeObject(configurationValues));
            }

        }

        public bool IsFeatureEnabled(string key, string featureName)
        {
            return IsFeatureEnabled(key,featureName,null);
        }

        public bool IsFeatureEnabledWithConfig<T>(string key, string featureName, out T config)
        {
            return IsFeatureEnabledWithConfig(key, featureName, out config, null);
        }

        /// <summary>
        /// Attributes are ignored. The "key/feature" entry wins over the feature-wide entry, and
        /// with neither present the answer is false.
        /// </summary>
        public bool IsFeatureEnabled(string key, string featureName, Dictionary<string, object> attributes)
        {
            bool? res = TryGetValueFromConfiguration(CreateKey(key, featureName));
            if(res == null)
            {
                res = TryGetValueFromConfiguration(featureName);
            }
            return res ?? false;
        }

        public bool IsFeatureEnabledWithConfig<T>(string key, string featureName, out T config, Dictionary<string, object> attributes = null)
        {
            // config comes from whichever entry matched first. If neither entry exists, it stays
            // default(T).
            bool? res = TryGetValueFromConfiguration(CreateKey(key, featureName), out config);
            if (res == null)
            {
                res = TryGetValueFromConfiguration(featureName, out config);
            }

            return res ?? false;
        }

        public void RefreshOfflineConfiguration(string key, string featureName, string result)
        {
            // "control" is never stored, so the file holds only real on/off decisions.
            if (result == "control")
            {
                return;
            }
            var dirty = false;
            // Any treatment other than "on" is stored as disabled. The string form carries no
            // config.
            var res = new ConfigurationResult { Result =  result == "on" , Config = null};
            // Both the per-key and the feature-wide entries are checked on every call. The
            // separate if keeps the second call from being skipped, and the file is written once
            // if either entry changed.
            dirty = CheckConfiguration(CreateKey(key, featureName), res);
            if (CheckConfiguration(featureName, res))
            {
                dirty = true;
            }

            if (dirty)
            {
                _IOfeatureOperations.SaveConfiguration(_splitIOPath,_filename, _configurationValues);
            }

        }

        public void RefreshOfflineConfiguration(string key, string featureName, SplitResult result)
        {
            if (result.Treatment == "control")
            {
                return;
            }
            var dirty = false;
            var res = new ConfigurationResult { Result = result.Treatment == "on", Config = result.Config };
            dirty = CheckConfiguration(CreateKey(key, featureName), res);
            if (CheckConfiguration(featureName, res))
            {
                dirty = true;
            }

            if (dirty)
            {
                _IOfeatureOperations.SaveConfiguration(_splitIOPath, _filename, _configurationValues);
            }
        }

        private bool? TryGetValueFromConfiguration(string key)
        {
            if (_configurationValues != null && _configurationValues.TryGetValue(key, out var value))
            {
                return value.Result;
            }

            return null;
        }

        private bool? TryGetValueFromConfiguration<T>(string key, out T config)
        {
            if (_configurationValues != null && _configurationValues.TryGetValue(key, out var value))
            {
                // A stored null config gives default(T) without calling the deserializer.
                config = value.Config == null ? default(T) : JsonConvert.DeserializeObject<T>(value.Config);
                return value.Result;

            }

            config = default(T);

            return null;
        }

        /// <summary>
        /// A new key is always added. An existing entry is replaced only if Result differs, or if
        /// the config differs and the new config is not null. Example: stored {true, "{\"a\":1}"}
        /// with new {true, null} stays unchanged and returns false. New {false, null} replaces it
        /// and drops the config.
        /// </summary>
        private bool CheckConfiguration(string key, ConfigurationResult newResult)
        {
            if (_configurationValues.ContainsKey(key))
            {
                if (_configurationValues[key].Result != newResult.Result || _configurationValues[key].Config != newResult.Config)
                {
                    if (_configurationValues[key].Result != newResult.Result || newResult.Config != null)
                    {
                        _configurationValues[key] = newResult;
                        return true;
                    }
                }
            }
            else
            {
                _configurationValues.Add(key, newResult);
                return true;
            }

            return false;
        }

        private string CreateKey(string key, string feature)
        {
            // For example, key "u1" and feature "dark-mode" give "u1/dark-mode".
            return key + "/" + feature;
        }
    }
}
