/*
 * Plugs the MultiConfigMode feature into the host. FeatureMultiConfigMode returns the device
 * script for a script id, a new view model, and a data handler bound to a given view model.
 * MultiConfigModeViewModelInitializer fills a view model from device properties. The view model
 * built by GetViewModel derives from MultiConfigModeViewModelData, which is the type Init
 * requires. The initializer copies each mode value the device reports into the parameter of the
 * same name. It then sets the current configuration mode from the device default or, if there is
 * none, from the first mode the device reports.
 */
using System;
using CommLayer;
using CommLayerInterface;
using DeviceLayerInterface;
using DeviceLayerInterface.FeatureProperties;
using FeatureGenerics;
using FeatureGenerics.DataHandler;
using FeatureGenerics.Interfaces;
using FeatureGenerics.Scripts;
using FeatureGenerics.ViewModel;
using NetworkLayout;
using Utility;

namespace FeatureMultiConfigMode
{
    public class FeatureMultiConfigMode : IFeaturePlugin
    {
        /// <summary>
        /// The plugin's id is the same FeatureSet.MultiConfigMode.FeatureId that GetViewModel uses
        /// to build the view model.
        /// </summary>
        public string FeatureId
        {
            get { return FeatureSet.MultiConfigMode.FeatureId; }
        }

        #region FeatureScript Methods

        /// <summary>
        /// Returns device feature driver object
        /// </summary>
        /// <param name="scriptId"></param>
        /// <param name="commManager"></param>
        /// <returns></returns>
        public FeatureScript GetScript(string scriptId, ICommunicationManager commManager, object specialParametersObject = null)
        {
            // Only script id "V1" is recognised, and it gets a MultiConfigModeScriptV1 bound to
            // the given communication manager; any other id, including null, falls through to the
            // default return, so callers must check for a null result.
            switch (scriptId)
            {
                case "V1":
                    return new MultiConfigModeScriptV1(commManager);
            }

            return default(FeatureScript);
        }

        #endregion

        #region FeatureViewModel Methods

        /// <summary>
        /// Builds a fresh MultiConfigModeViewModel whose id and readable name are always taken from
        /// FeatureSet.MultiConfigMode; only featureVersion comes from the caller.
        /// </summary>
        public FeatureViewModel GetViewModel(int featureVersion, string featureId = null, string readableName = null, object specialParametersObject = null)
        {
            return new MultiConfigModeViewModel(FeatureSet.MultiConfigMode.FeatureId,
                                            FeatureSet.MultiConfigMode.ShortName,
                                            featureVersion);
        }

        /// <summary>
        /// Fills an existing view model from device properties; Init throws when viewModel is null
        /// or is not a MultiConfigModeViewModelData.
        /// </summary>
        public void InitializeViewModel(IDeviceProperties properties, FeatureViewModel viewModel, NetworkNode readNode = null)
        {
            MultiConfigModeViewModelInitializer.Init(properties, viewModel);
        }

        #endregion

        #region DataHandler Methods

        /// <summary>
        /// The handler is built around the given view model alone.
        /// </summary>
        public FeatureDataHandlerBase GetDataHandler(FeatureViewModel viewModel, IFeatures featureSet = null, PrivilegesData privilegesData = null)
        {
            return new MultiConfigModeDataHandler(viewModel);
        }

        #endregion
    }

    public static class MultiConfigModeViewModelInitializer
    {
        /// <summary>
        /// Initialize method.
        /// </summary>
        /// <param name="properties"></param>
        /// <param name="model"></param>
        public static void Init(IDeviceProperties properties, FeatureViewModel model)
        {
            // A null model is rejected with ArgumentException before the type check, so the two
            // failures raise different exceptions.
            if (model == null)
                throw new ArgumentException(FeatureGenericStrings.Validator_ViewModelIsNull);

            // A MultiConfigModeViewModel from GetViewModel passes this cast because it derives
            // from MultiConfigModeViewModelData.
            var viewModel = model as MultiConfigModeViewModelData;

            if (viewModel == null)
            {
                throw new InvalidCastException(String.Format(FeatureGenericStrings.Validator_ViewModelTypeIncorrect, model.FeatureId));
            }

            // If the device properties do not implement IPropertiesMultiConfigMode, the as cast
            // yields null and the helper returns without touching the view model.
            InitializeMultiConfigModeModelProperty(properties as IPropertiesMultiConfigMode, viewModel);
        }

        private static void InitializeMultiConfigModeModelProperty(IPropertiesMultiConfigMode properties, MultiConfigModeViewModelData model)
        {
            if (properties == null)
                return;

            // Each mode value the device reports (non-null) is copied into the parameter of the
            // same name; modes the device leaves null keep their current parameter value.
            if (properties.OneOf207 != null)
                model.OneOf207.Value = (byte)properties.OneOf207;

            if (properties.TwoOf207 != null)
                model.TwoOf207.Value = (byte)properties.TwoOf207;

            if (properties.ThreeOf207 != null)
                model.ThreeOf207.Value = (byte)properties.ThreeOf207;

            if (properties.FourOf207 != null)
                model.FourOf207.Value = (byte)properties.FourOf207;

            if (properties.OneOf209TC != null)
                model.OneOf209TC.Value = (byte)properties.OneOf209TC;

            if (properties.TwoOf209TC != null)
                model.TwoOf209TC.Value = (byte)properties.TwoOf209TC;

            if (properties.OneOf209RGBWAF != null)
                model.OneOf209RGBWAF.Value = (byte)properties.OneOf209RGBWAF;

            if (properties.OneOf209RGBWAFPlusXY != null)
                model.OneOf209RGBWAFPlusXY.Value = (byte)properties.OneOf209RGBWAFPlusXY;

            if (properties.OneOf207PlusOneOf209TC != null)
                model.OneOf207PlusOneOf209TC.Value = (byte)properties.OneOf207PlusOneOf209TC;

            // An explicit device default wins; otherwise the first reported mode in the fixed
            // order below becomes the configuration mode. Example: with no default and only
            // FourOf207 and OneOf209TC reported, FourOf207 is chosen because it is checked first.
            // With no default and no mode reported, ConfigurationMode keeps the value it had.
            if (properties.DefaultConfigurationMode != null)
                model.ConfigurationMode.Value = (byte)properties.DefaultConfigurationMode;
            else
            {
                if (properties.OneOf207 != null)
                    model.ConfigurationMode.Value = (byte)MultiConfigModeMode.OneOf207;
                else if (properties.TwoOf207 != null)
                    model.ConfigurationMode.Value = (byte)MultiConfigModeMode.TwoOf207;
                else if (properties.ThreeOf207 != null)
                    model.ConfigurationMode.Value = (byte)MultiConfigModeMode.ThreeOf207;
                else if (properties.FourOf207 != null)
                    model.ConfigurationMode.Value = (byte)MultiConfigModeMode.FourOf207;
                else if (properties.OneOf209TC != null)
                    model.ConfigurationMode.Value = (byte)MultiConfigModeMode.OneOf209TC;
                else if (properties.TwoOf209TC != null)
                    model.ConfigurationMode.Value = (byte)MultiConfigModeMode.TwoOf209TC;
                else if (properties.OneOf209RGBWAF != null)
                    model.ConfigurationMode.Value = (byte)MultiConfigModeMode.OneOf209RGBWAF;
                else if (properties.OneOf209RGBWAFPlusXY != null)
                    model.ConfigurationMode.Value = (byte)MultiConfigModeMode.OneOf209RGBWAFPlusXY;
                else if (properties.OneOf207PlusOneOf209TC != null)
                    model.ConfigurationMode.Value = (byte)MultiConfigModeMode.OneOf207PlusOneOf209TC;
            }
        }
    }
}
