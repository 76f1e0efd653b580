using DeviceLayerInterface;
using NetworkLayout;
using System.Collections.Generic;
namespace FeaturesHandler
{
    #region Namespaces
    using global::FeaturesHandler.DataHandler;
    using DatabaseHandler;
    using DatabaseHandler.EcoFactoryLink;
    #endregion

    /// <summary>
    /// Builds the view models and data handlers for the features of a device.
    /// </summary>
    public interface IFeaturesHandlerInitializers
    {
        /// <summary>
        /// Initializes the data handler script.
        /// </summary>
        /// <param name="deviceToInit">The device to init.</param>
        /// <param name="featureInfo">The feature info.</param>
        /// <param name="script">The instance script.</param>
        void InitDataHandlerScript(IDevice deviceToInit, IFeatureInfo featureInfo, string script);
        /// <summary>
        /// Inits the ViewModels And DataHandlers (scripts and file) for the device.
        /// </summary>
        /// <param name="deviceToInit">The device to init.</param>
        /// <param name="featuresInfos">The features infos.</param>
        /// <param name="cloudDbHandler">The IEcoFactoryHandler.</param>
        void InitViewModelsAndDataHandlers(IDevice deviceToInit, List<IFeatureInfo> featuresInfos, ICloudDatabaseHandler cloudDbHandler = null);
        /// <summary>
        /// Inits the ViewModels And DataHandlers (scripts and file) for the device. If a read node is supplied, the deviceToInit must already be initialized with the appropriate info.
        /// </summary>
        /// <param name="deviceToInit">The device to init.</param>
        /// <param name="featuresInfos">The features infos.</param>
        /// <param name="readNode">The optional "read" node.</param>
        /// <param name="writeNode">The optional "write" node.</param>
        /// <param name="cloudDbHandler">The IEcoFactoryHandler.</param>
        void InitViewModelsAndDataHandlers(IDevice deviceToInit, List<IFeatureInfo> featuresInfos, NetworkNode readNode, NetworkNode writeNode, ICloudDatabaseHandler cloudDbHandler = null);
        }
}
