/*
 * Chooses OWP and ORP strategy objects by the communication manager's current connection type. For
 * OWP, USB gets a password-verify strategy, Ethernet a feature-aware one built from the feature
 * version and infos, and any other type a null strategy. For ORP, only USB gets a real strategy.
 */
using System.Collections.Generic;
using CommLayer;
using SecurityInterface;
using FeaturesHandler;
using CommLayerInterface;

namespace Security.Factory
{
    public static class OemProtectionStrategyFactory
    {
        public static OwpStrategy GetOwpStrategy(ICommunicationManager commManager, int featureVersion,
            List<IFeatureInfo> featureInfos)
        {
            switch (commManager.CurrentCommType)
            {
                case CommType.USB:
                    return new PasswordVerifyStrategy();
                case CommType.Ethernet:
                    return new FeatureAwarePasswordStrategy(featureVersion, featureInfos);
                default:
                    return new NullOwpStrategy();
            }
        }

        public static OrpStrategy GetOrpStrategy(ICommunicationManager commManager)
        {
            switch (commManager.CurrentCommType)
            {
                case CommType.USB:
                    return new OemAccessStrategy();
                default:
                    return new NullOrpStrategy();
            }
        }
    }
}
