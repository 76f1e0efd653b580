/*
 * Plug-in entry point for the energy meter feature: it reports the feature id and creates the
 * script, view model and data handler, and binds device properties to the view model. GetScript
 * picks a script class by DiiA script id. GetViewModel always builds an EnergyMeterViewModel, and
 * GetDataHandler wraps that view model in an EnergyMeterFeature.
 */
using DeviceLayerInterface;
using FeatureEnergyMeter.DiiA;
using FeatureGenerics.DataHandler;
using FeatureGenerics.Interfaces;
using FeatureGenerics.Scripts;
using FeatureGenerics.ViewModel;
using NetworkLayout;
using System;

namespace FeatureEnergyMeter
{
    public class FeatureEnergyMeter : IFeaturePlugin
    {
        #region EnergyMeter Feature ID
        public string FeatureId
        {
            get
            {
                // The id comes from FeatureSet.EnergyMeter, the same source GetViewModel uses.
                return Utility.FeatureSet.EnergyMeter.FeatureId;
            }
        }
        #endregion

        #region Public Methods
        #region GetScript Method

        // For each script object initialization
        public FeatureScript GetScript(string scriptId, CommLayer.ICommunicationManager commManager, Object specialParametersObject = null)
        {
            // Compares the id against each of the five DiiA script ids in turn; an id matching
            // none of them returns null.
            if(scriptId == Utility.FeatureSet.DiiAEnergy.ScriptId)
                return new PowerCounterDevice(commManager);
            else if (scriptId == Utility.FeatureSet.DiiADemand.ScriptId)
                return new PowerConsumptionMeter(commManager);
            else if (scriptId == Utility.FeatureSet.DiiAActivePower.ScriptId)
                return new EnergyMeterDevice(commManager);
            else if (scriptId == Utility.FeatureSet.DiiAActiveEnergy.ScriptId)
                return new UnitEnergyMeter(commManager);
            else if (scriptId == Utility.FeatureSet.DiiAApparentEnergy.ScriptId)
                return new EnergyValuesReader(commManager);
            else
                return null;

        }
        #endregion GetScript Method
        #region ViewModel Methods
        public FeatureViewModel GetViewModel(int featureVersion, string featureId = null, string readableName = null, Object specialParametersObject = null)
        {
            // featureId, readableName and specialParametersObject are not used; the id and short
            // name always come from FeatureSet.EnergyMeter.
            return new EnergyMeterViewModel(Utility.FeatureSet.EnergyMeter.FeatureId, Utility.FeatureSet.EnergyMeter.ShortName, featureVersion);
        }

        public void InitializeViewModel(IDeviceProperties properties, FeatureViewModel viewModel, NetworkNode readNode = null)
        {
            // readNode and the view model's concrete type are not checked here; binding is left
            // entirely to EnergyMeterBinder.
            EnergyMeterBinder.BindFeatureModel(properties, viewModel);
        }
        #endregion


        #region Handler base
        public FeatureDataHandlerBase GetDataHandler(FeatureViewModel viewModel, Utility.IFeatures featureSet = null, PrivilegesData privilegesData = null)
        {
            // The as cast yields null for a view model of another type, but
            // viewModel.FeatureVersion is still read, so a null viewModel throws.
            return new EnergyMeterFeature(viewModel as EnergyMeterViewModel, viewModel.FeatureVersion);
        }
        #endregion

        #endregion
    }
}
