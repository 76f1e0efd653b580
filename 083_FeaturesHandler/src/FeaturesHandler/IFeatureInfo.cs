/*
 * Declares the per-feature record that ties a feature to its script and file data handlers,
 * facade, view model and settings, with flags for protection, write status, selection and
 * software-only features.
 */
namespace FeaturesHandler
{
    #region Namespaces

    using FeatureGenerics.DataHandler;
    using FeatureGenerics.ViewModel;
    using FeaturesHandler.DataHandler;
    using Utility;
    using Microsoft.Win32;
    #endregion

    public interface IFeatureInfo
    {
        IScriptDataHandler ScriptHandler { get; }
        IFileDataHandler FileHandler { get; }
        IFeatureDataHandlerFacade DataHandlerFacade { get; }
        IFeatures Feature { get; }
        FeatureViewModel ViewModel { get; }
        IFeatureSettings FeatureSettings { get; }
        FeatureType FeatureType { get; set; }
        bool IsOemReadProtected { get; set; }
        bool IsOemWriteProtectable { get; set; }
        bool IsWrittenToDevice { get; set; }
        /// <summary>
        /// This flag is read-only, unlike the other flags.
        /// </summary>
        bool IsSoftwareOnlyFeature { get; }
        bool Selected { get; set; }
    }
}
