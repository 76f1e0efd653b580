/*
 * Holds what is known about one feature: its script and file handlers, a data handler facade, the
 * feature object, its view model, its settings and several flags. Of the four internal
 * constructors, two take ready-made settings and two build FeatureSettings from the feature id,
 * version and optional id extension. The facade is either built here from the feature id, handlers
 * and privileges, or supplied by the caller, in which case no handler is kept.
 */
using FeaturesHandler.DataHandler;
using FeatureGenerics.DataHandler;
using FeatureGenerics.ViewModel;

namespace FeaturesHandler
{
    using Utility;

    public class FeatureInfo : IFeatureInfo
    {
        /// <summary>
        /// Builds the facade from the same script and file handler references it stores, so the
        /// facade and the handler properties work on one pair of handlers.
        /// </summary>
        internal FeatureInfo(
            IScriptDataHandler dataHandler, 
            IFileDataHandler fileHandler, 
            IFeatures feature,
            FeatureViewModel viewModel, 
            IFeatureSettings featureSettings, 
            IProductActivator privileges, 
            bool isSoftwareOnlyFeature = false, 
            FeatureType featureType = FeatureType.Unknown)
        {
            ScriptHandler = dataHandler;
            FileHandler = fileHandler;
            // feature must not be null, because its FeatureId is read before the facade exists.
            DataHandlerFacade = new FeatureDataHandlerFacade(feature.FeatureId, dataHandler, fileHandler, privileges);
            Feature = feature;
            
            ViewModel = viewModel;
            FeatureSettings = featureSettings;
            IsSoftwareOnlyFeature = isSoftwareOnlyFeature;
            FeatureType = featureType;
        }

        /// <summary>
        /// With no file handler, FileHandler stays null and the facade gets null in its place;
        /// FeatureType is not assigned here, unlike the other constructors, so it keeps its type's
        /// default value.
        /// </summary>
        internal FeatureInfo(
            IScriptDataHandler dataHandler,
            IFeatures feature,
            FeatureViewModel viewModel,
            IFeatureSettings featureSettings,
            IProductActivator privileges,
            bool isSoftwareOnlyFeature = false)
        {
            ScriptHandler = dataHandler;
            DataHandlerFacade = new FeatureDataHandlerFacade(feature.FeatureId, dataHandler, null, privileges);
            Feature = feature;         
            ViewModel = viewModel;
            FeatureSettings = featureSettings;
            IsSoftwareOnlyFeature = isSoftwareOnlyFeature;
        }

        /// <summary>
        /// Wraps the version and optional id extension into a new FeatureSettings keyed by the
        /// feature's id, then delegates to the first constructor; for example, version 2 with no
        /// extension passes (feature.FeatureId, 2, null).
        /// </summary>
        internal FeatureInfo(
            IScriptDataHandler dataHandler,
            IFileDataHandler fileHandler, 
            IFeatures feature,
            FeatureViewModel viewModel, 
            int featureVersion, 
            IProductActivator privileges,
            int? featureIdExtension = null, 
            bool isSoftwareOnlyFeature = false, 
            FeatureType featureType = FeatureType.Unknown)
            : this(
                dataHandler, 
                fileHandler, 
                feature, 
                viewModel, 
                new FeatureSettings(feature.FeatureId, featureVersion, featureIdExtension), 
                privileges, 
                isSoftwareOnlyFeature, 
                featureType)
        {
        }

        /// <summary>
        /// Takes an existing facade instead of building one, so no privileges are needed and both
        /// handler properties are null; data is reached only through DataHandlerFacade.
        /// </summary>
        internal FeatureInfo(
            FeatureDataHandlerFacade featureDataHandler,
            IFeatures feature,
            FeatureViewModel viewModel,
            int featureVersion,
            int? featureIdExtension = null,
            bool isSoftwareOnlyFeature = false,
            FeatureType featureType = FeatureType.Unknown)
        {
            ScriptHandler = null;
            FileHandler = null;

            FeatureSettings = new FeatureSettings(feature.FeatureId, featureVersion, featureIdExtension);
            Feature = feature;
            IsSoftwareOnlyFeature = isSoftwareOnlyFeature;
            
            ViewModel = viewModel;
            DataHandlerFacade = featureDataHandler;
            FeatureType = featureType;
        }

        public IScriptDataHandler ScriptHandler { get; private set; }
        public IFileDataHandler FileHandler { get; private set; }

        public IFeatureDataHandlerFacade DataHandlerFacade { get; private set; }
        
        public IFeatures Feature { get; private set; }

        public FeatureViewModel ViewModel { get; private set; }

        public IFeatureSettings FeatureSettings { get; private set; }

        public FeatureType FeatureType { get; set; }

        /// <summary>
        /// New instances start selected.
        /// </summary>
        public bool Selected { get; set; } = true;

        /// <summary>
        /// Gets or sets a value indicating whether feature serial data is OEM read protected.
        /// </summary>
        public bool IsOemReadProtected { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether feature serial data is OEM write protectable.
        /// </summary>
        public bool IsOemWriteProtectable { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether feature is written to device.
        /// </summary>
        public bool IsWrittenToDevice { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this feature is a sofware only feature.
        /// </summary>
        public bool IsSoftwareOnlyFeature { get; set; }
    }
}
