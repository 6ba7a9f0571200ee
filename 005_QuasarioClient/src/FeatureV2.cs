using System;
using System.Collections.Generic;

using Quasario.Client.Logger;
using Quasario.Features;
using Quasario.Features.Interfaces;

namespace Quasario.Client
{
	/// <summary>
	/// The program's feature flags, the successor of Quasario.Features.Feature: made on first use,
	/// without an Initialize call. Asks the feature-flag service and falls back to the answers
	/// cached on this computer when the service gives none (FeatureFlag). The flag questions are
	/// asked through IFeatureFlag.
	/// </summary>
	public sealed class FeatureV2 : IFeatureFlag
	{
		private static readonly Lazy<FeatureV2> s_instance = new Lazy<FeatureV2>(() => new FeatureV2());

		private readonly IFeatureFlag m_flag;

		private FeatureV2()
		{
			m_flag = new FeatureFlag(LogManager.GetLogger(typeof(FeatureV2)));
		}

		public static FeatureV2 Instance
		{
			get { return s_instance.Value; }
		}

		bool IFeatureFlag.IsFeatureEnabled(string key, string featureName)
		{
			return m_flag.IsFeatureEnabled(key, featureName);
		}

		bool IFeatureFlag.IsFeatureEnabledWithConfig<T>(string key, string featureName, out T config)
		{
			return m_flag.IsFeatureEnabledWithConfig(key, featureName, out config);
		}

		bool IFeatureFlag.IsFeatureEnabled(string key, string featureName, Dictionary<string, object> attributes)
		{
			return m_flag.IsFeatureEnabled(key, featureName, attributes);
		}

		bool IFeatureFlag.IsFeatureEnabledWithConfig<T>(string key, string featureName, out T config, Dictionary<string, object> attributes)
		{
			return m_flag.IsFeatureEnabledWithConfig(key, featureName, out config, attributes);
		}
	}
}
