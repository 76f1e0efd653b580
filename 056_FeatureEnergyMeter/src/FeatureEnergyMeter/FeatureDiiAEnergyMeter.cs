/*
 * Exposes the DiiA energy meter feature to the plugin framework: it reports the feature id from
 * the shared feature set, builds the view model and its data handler, and returns a script chosen
 * by exact id, bound to the given communication manager.
 */
using System.Collections.Concurrent;

using FeatureGenerics.Interfaces;
using FeatureGenerics.DataHandler;
using FeatureGenerics.ViewModel;

using CommLayer;
using DeviceLayerInterface;
using NetworkLayout;
using FeatureEnergyMeter.DiiA;

namespace FeatureEnergyMeter
{
    public class FeatureDiiAEnergyMeter : IFeaturePlugin
    {
        public string FeatureId
        {
            get
            {
                return Utility.FeatureSet.DiiAEnergyMeter.FeatureId;
            }
        }

        /// <summary>
        /// The as cast turns a view model of any other type into null, which is passed to the
        /// handler unchecked; featureSet and privilegesData are ignored.
        /// </summary>
        public FeatureDataHandlerBase GetDataHandler(FeatureViewModel viewModel, Utility.IFeatures featureSet = null, PrivilegesData privilegesData = null)
        {
            return new DiiAEnergyHandler(viewModel as DiiAEnergyViewModel);
        }

        /// <summary>
        /// String == compares ordinally and case-sensitively, so unknown or null ids return null.
        /// </summary>
        public FeatureGenerics.Scripts.FeatureScript GetScript(string scriptId, ICommunicationManager commManager, object specialParametersObject = null)
        {
            if (scriptId == "FeatureEnergyMeterDiiAReadingScript")
            {
                return new ActiveEnergyScript(commManager);
            }
            else if (scriptId == "FeatureEnergyMeterDiiASettingScript")
            {
                return new ApparentEnergyScript(commManager);
            }
            else if (scriptId == "FeatureEnergyMeterDiiAGradeCValuesScript")
            {
                return new EnergyMeterReader(commManager);
            }
            return null;
        }

        public FeatureViewModel GetViewModel(int featureVersion, string featureId = null, string readableName = null, object specialParametersObject = null)
        {
            return new DiiAEnergyViewModel(featureId, readableName, featureVersion, null);
        }

        /// <summary>
        /// Empty, so initialization leaves the view model unchanged.
        /// </summary>
        public void InitializeViewModel(IDeviceProperties properties, FeatureViewModel viewModel, NetworkNode readNode = null)
        {
        }
    }
}
