/*
 * Holds one process-wide IFeatureFlag behind a static accessor. Initialize(IFeatureFlag) must run
 * before Instance is read, or Instance throws ApplicationException. The parameterless Initialize
 * always throws, which points callers at the overload that takes a flag.
 */
using Quasario.Features.Interfaces;
using System;
using System.Threading.Tasks;

namespace Quasario.Features
{
    [Obsolete("DO NOT use this class. Use Quasario.Client.FeatureV2 instead. This is here for legacy purposes only.")]
    public class Feature
    {
        public const string DisableZigbeeModificationDelay = "composer-disable-zigbee-modification-delay";

        private static Task<IFeatureFlag> _featureFlag;

        private Feature() { }

        public static IFeatureFlag Instance
        {
            get
            {
                if (_featureFlag == null)
                {
                    throw new ApplicationException("must initialize feature flag");
                }

                // The task comes from Task.FromResult, so it is already complete and Result
                // returns at once without blocking.
                return _featureFlag.Result;
            }
        }

        [Obsolete("must use the Initialize(FeatureFlag) method")]
        public static void Initialize()
        {
            throw new ApplicationException("must use the Initialize(IFeatureFlag) method");
        }

        public static void Initialize(IFeatureFlag feature)
        {
            _featureFlag = Task.FromResult(feature);
        }
    }
}
