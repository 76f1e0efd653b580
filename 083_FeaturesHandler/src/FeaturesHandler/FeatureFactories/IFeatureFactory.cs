/*
 * Declares a factory that turns feature settings into feature infos, with an optional device
 * argument that defaults to null.
 */
namespace FeaturesHandler.FeatureFactories
{
    #region Namespaces

    using System.Collections.Generic;
    using DeviceLayerInterface;
    using Utility;
    #endregion

    public interface IFeatureFactory
    {
        List<IFeatureInfo> InitializeFeatures(List<IFeatureSettings> deviceFeatures, IDevice device = null);
    }
}
