/*
 * Connects the DiiA energy meter feature to its view model. ReadConfiguration runs the script's
 * ReadEnergy on ReadNode through ExecuteReadWriteFunction. HandleFeatureDataReceived then copies
 * the script's parsed values into the view model's Values.
 */
using DeviceLayerInterface;
using FeatureGenerics.DataHandler;
using System.Collections.Generic;
using Utility;
using FeatureGenerics.ViewModel;
using System.Collections;

namespace FeatureEnergyMeter.DiiA
{
    public class DiiAEnergyHandler : FeatureDataHandlerBase
    {
        #region Constructor
        public DiiAEnergyHandler(FeatureViewModel viewModel):
            base(viewModel, FeatureSet.DiiAEnergyMeter)
        {
            // Explicit cast: a view model of any other type throws here rather than leaving the
            // property null.
            DiiAEnergyMeterViewModel = (DiiAEnergyViewModel)viewModel;
        }
        #endregion 

        #region Properties
        public DiiAEnergyViewModel DiiAEnergyMeterViewModel
        {
            get;
        }
        #endregion 


        #region Methods
        /// <summary>
        /// ReadConfiguration
        /// </summary>

        public override void ReadConfiguration()
        {
            // Get handle to script for current device type
            EnergyMeterScriptBase diiAEnergyMeterScript = base.Script as EnergyMeterScriptBase;

            // If the script is missing or is not an energy meter script, no read is started.
            if (diiAEnergyMeterScript != null)
            {
                base.ExecuteReadWriteFunction(() =>
                        diiAEnergyMeterScript.ReadEnergy(this.ReadNode),
                        FeatureSet.DiiAEnergyMeter.Values
                        );
            }
        }
        /// <summary>
        /// HandleFeatureDataReceived
        /// </summary>
        /// <param name="featureName"></param>
        public override void HandleFeatureDataReceived(string featureName)
        {
            EnergyMeterScriptBase diiAEnergyMeterScript = base.Script as EnergyMeterScriptBase;
            // Same check as in ReadConfiguration; without a matching script, the view model keeps
            // its previous values.
            if (diiAEnergyMeterScript != null)
            {
                // Using a copy means the next reload's Clear leaves the values shown in the view
                // model intact.
                IList<EnergyMeterValue> diiAEnergyMeterValues = diiAEnergyMeterScript.CopyEnergyValues();
                DiiAEnergyMeterViewModel.Values = diiAEnergyMeterValues;
            }
        }
        #endregion
    }
}
