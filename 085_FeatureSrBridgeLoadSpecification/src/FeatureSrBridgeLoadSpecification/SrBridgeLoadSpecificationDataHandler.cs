using FeatureGenerics;
using FeatureGenerics.DataHandler;
using FeatureGenerics.ViewModel;
using System;
using System.Data;
using Utility;

namespace FeatureSrBridgeLoadSpecification
{
    internal class SrBridgeLoadSpecificationDataHandler : FeatureDataHandlerBase, IFileDataHandler
    {
        /// <summary>
        /// This is the shift that extracts the high byte of the 16-bit power limit.
        /// </summary>
        private const int FIRST_BYTE_SHIFT = 8;

        public SrBridgeLoadSpecificationDataHandler(FeatureViewModel viewModel)
            : base(viewModel, FeatureSet.SrBridgeLoadSpecification) { }

        /// <summary>
        /// Gets a reference to the current Model held by this data handler.
        /// </summary>
        private SrBridgeLoadSpecificationViewModelData Model { get { return (SrBridgeLoadSpecificationViewModelData)base.Model; } }
        /// <summary>
        /// Gets a reference to the current Temporary Model held by this data handler.
        /// </summary>
        private SrBridgeLoadSpecificationViewModelData TempModel { get { return (SrBridgeLoadSpecificationViewModelData)base.TempModel; } }
        /// <summary>
        /// Returns true if the data from the view model is valid for saving.
        /// The generic implementation checks the Model to see if it regards itself as valid.
        /// </summary>
        public bool IsDataValidForSaving()
        {
            return (Model.IsValid);
        }

        /// <summary>
        /// Gets the feature data to save into the Project File.
        /// </summary>
        /// <param name="allowSaving">Flag indicating whether the data handler is in a state where an application should expect to see saved data.</param>
        /// <returns>
        /// The FeatureData object representing the data to be saved, or null if no data should be saved.
        /// </returns>
        public FeatureData GetFeatureData(bool allowSaving)
        {
            FeatureData featureData = new FeatureData(base.FeatureId, base.Model.FeatureIdExtension, base.Model.FeatureVersion);
            /*
             * Check the Model is Valid before returning its data, otherwise complain
             */
            if (!Model.IsValid)
            {
                string message = string.Format(FeatureGenericStrings.DataHandler_Error_FeatureDataIsInvalid, base.FeatureId);
                base.InvokeErrorMessage(message, null);
                // The empty FeatureData is returned instead of null, so callers still receive the
                // header even when the model is invalid.
                return featureData;
            }

            // If allowSaving is false, only the feature id and version header is returned, with no
            // items. This is also what is returned when the model is invalid, after the error is
            // reported.
            if (allowSaving)
            {
                DataTable lfitEnabledTable = new DataTable(FeatureSet.SrBridgeLoadSpecification.EnabledFeatures);
                lfitEnabledTable.Columns.Add(FeatureSet.SrBridgeLoadSpecification.EnabledFeatures, typeof(bool));
                lfitEnabledTable.Rows.Add(new object[] { Model.LFITEnabled }); //Boolean data
                FeatureItemData lfitEnabledItem = new FeatureItemData() { ItemName = FeatureSet.SrBridgeLoadSpecification.EnabledFeatures, FeatureData = lfitEnabledTable };

                DataTable srbEnabledTable = new DataTable(FeatureSet.SrBridgeLoadSpecification.Enabled);
                srbEnabledTable.Columns.Add(FeatureSet.SrBridgeLoadSpecification.Enabled, typeof(bool));
                srbEnabledTable.Rows.Add(new object[] { Model.FeatureEnabled }); //Boolean data
                FeatureItemData srbEnabledItem = new FeatureItemData() { ItemName = FeatureSet.SrBridgeLoadSpecification.Enabled, FeatureData = srbEnabledTable };

                DataTable dimEnabledTable = new DataTable(FeatureSet.SrBridgeLoadSpecification.MinimumLampDetectionDimLevelEnabled);
                dimEnabledTable.Columns.Add(FeatureSet.SrBridgeLoadSpecification.MinimumLampDetectionDimLevelEnabled, typeof(bool));
                dimEnabledTable.Rows.Add(new object[] { Model.MinimumLampDetectionDimLevelEnabled }); //Boolean data
                FeatureItemData dimEnabledItem = new FeatureItemData() { ItemName = FeatureSet.SrBridgeLoadSpecification.MinimumLampDetectionDimLevelEnabled, FeatureData = dimEnabledTable };

                DataTable powerLimitTable = new DataTable(FeatureSet.SrBridgeLoadSpecification.PowerLimit);
                powerLimitTable.Columns.Add(FeatureSet.SrBridgeLoadSpecification.PowerLimit, typeof(int));
                // The power limit is saved as a full Int32 here, even though only 16 bits are
                // written to the device.
                powerLimitTable.Rows.Add(new object[] { Model.PowerLimit.Value });  //Number data as a Signed Integral 32 Bit
                FeatureItemData powerLimitItem = new FeatureItemData() { ItemName = FeatureSet.SrBridgeLoadSpecification.PowerLimit, FeatureData = powerLimitTable };

                DataTable minDimLevelTable = new DataTable(FeatureSet.SrBridgeLoadSpecification.MinimumLampDetectionDimLevel);
                minDimLevelTable.Columns.Add(FeatureSet.SrBridgeLoadSpecification.MinimumLampDetectionDimLevel, typeof(byte));
                minDimLevelTable.Rows.Add(new object[] { Model.MinimumLampDetectionDimLevel.Value });  //UNSIGNED Number data as 8 Bit Unsigned
                FeatureItemData minDimLevelItem = new FeatureItemData() { ItemName = FeatureSet.SrBridgeLoadSpecification.MinimumLampDetectionDimLevel, FeatureData = minDimLevelTable };

                // Item names are used as dictionary keys, so each name must be unique within the
                // feature. A second Add with the same name throws.
                featureData.ItemData.Add(lfitEnabledItem.ItemName, lfitEnabledItem);
                featureData.ItemData.Add(srbEnabledItem.ItemName, srbEnabledItem);
                featureData.ItemData.Add(powerLimitItem.ItemName, powerLimitItem);
                featureData.ItemData.Add(minDimLevelItem.ItemName, minDimLevelItem);
                featureData.ItemData.Add(dimEnabledItem.ItemName, dimEnabledItem);
            }

            return featureData;
        }

        /// <summary>
        /// Creates a new model for the SrBridge LoadSpecification feature from the data in the specified FeatureData object.
        /// </summary>
        /// <param name="data">The FeatureData object to read data from.</param>
        /// <returns>A validated copy of the current model, updated with the loaded data.</returns>
        public FeatureViewModel SetFeatureData(FeatureData data, bool allowLoadingEnabled, bool allowLoadingConfiguration)
        {
            // The loaded data is applied to a clone, and the clone is what gets returned. The
            // current Model is not changed here.
            SrBridgeLoadSpecificationViewModelData newModel = (SrBridgeLoadSpecificationViewModelData)Model.Clone();

            /*
             * Enabled Flags
             */
            if (allowLoadingEnabled && data.ItemData.ContainsKey(FeatureSet.SrBridgeLoadSpecification.Enabled))
            {
                /*
                 * LFIT enable flag
                 */
                FeatureItemData lfitDataItem = data.ItemData[FeatureSet.SrBridgeLoadSpecification.EnabledFeatures];
                // This block is guarded by the "Enabled" key only, but it also indexes
                // "EnabledFeatures" and "MinimumLampDetectionDimLevelEnabled". A file that has
                // "Enabled" without either of the others throws KeyNotFoundException. Each table
                // is expected to hold at least one row, and only row 0 is read.
                newModel.LFITEnabled = ((bool)lfitDataItem.FeatureData.Rows[0][FeatureSet.SrBridgeLoadSpecification.EnabledFeatures]);

                /*
                 * SrBridgeLoadSpecification enable flag
                 */
                FeatureItemData enabledDataItem = data.ItemData[FeatureSet.SrBridgeLoadSpecification.Enabled];
                newModel.FeatureEnabled = ((bool)enabledDataItem.FeatureData.Rows[0][FeatureSet.SrBridgeLoadSpecification.Enabled]);

                /*
                 * Detection DIM Level, Is this Detection Enabled?
                 */
                FeatureItemData minLampDetectionEnabledItem = data.ItemData[FeatureSet.SrBridgeLoadSpecification.MinimumLampDetectionDimLevelEnabled];
                newModel.MinimumLampDetectionDimLevelEnabled = ((bool)minLampDetectionEnabledItem.FeatureData.Rows[0][FeatureSet.SrBridgeLoadSpecification.MinimumLampDetectionDimLevelEnabled]);
            }

            // The configuration values are loaded only when allowLoadingConfiguration is true and
            // the file contains both PowerLimit and MinimumLampDetectionDimLevel.
            if (allowLoadingConfiguration
                && data.ItemData.ContainsKey(FeatureSet.SrBridgeLoadSpecification.PowerLimit)
                && data.ItemData.ContainsKey(FeatureSet.SrBridgeLoadSpecification.MinimumLampDetectionDimLevel))
            {
                // Events are suspended so that both values change as one batch of change
                // notifications rather than one notification per value. ResumeEvents is not in a
                // finally block, so an exception while reading leaves newModel with its events
                // suspended.
                newModel.SuspendEvents();
                /*
                 * Load numbers
                 */
                FeatureItemData wattsDataItem = data.ItemData[FeatureSet.SrBridgeLoadSpecification.PowerLimit];
                // The cast unboxes the cell, so the column type must be exactly Int32.
                // GetFeatureData writes it that way. Any other stored type throws
                // InvalidCastException, and a DBNull cell throws as well.
                newModel.PowerLimit.Value = ((Int32)wattsDataItem.FeatureData.Rows[0][FeatureSet.SrBridgeLoadSpecification.PowerLimit]);

                FeatureItemData dimLevelDataItem = data.ItemData[FeatureSet.SrBridgeLoadSpecification.MinimumLampDetectionDimLevel];
                // The dim level must be stored as a byte, matching the typeof(byte) column written
                // by GetFeatureData. An int stored here fails to unbox.
                newModel.MinimumLampDetectionDimLevel.Value = ((byte)dimLevelDataItem.FeatureData.Rows[0][FeatureSet.SrBridgeLoadSpecification.MinimumLampDetectionDimLevel]);
                newModel.ResumeEvents();

                //Changes are applied in a block of new set events, don't send them one at a time
            }

            /*
             * Make sure the new model is valid before applying it
             */
            newModel.Validate();

            return newModel;
        }

        /// <summary>
        /// Handles readback data when a readback has been performed, and the readback data has been obtained for the specified feature.
        /// This allows the TempModel to be up to date the next time it is required for comparison to the Model.
        /// </summary>
        /// <param name="featureName">The name of the feature for which the data has been read - this corresponds to a BLL script type name from the script file.</param>
        public override void HandleFeatureDataReceived(string featureName)
        {
            /*
             * Enabled Flags
             */
            if (featureName == FeatureSet.SrBridgeLoadSpecification.Enabled)
            {
                /*
                 * The feature enable flag is in the DataTable of "Enabled", the LFIT flag in the DataTable of "EnabledFeatures"
                 */
                System.Data.DataTable lfitEnabled = base.Script.GetData(FeatureSet.SrBridgeLoadSpecification.Enabled);
                // A readback of "Enabled" also carries the "EnabledFeatures" table, so both flags
                // are refreshed from the same readback.
                TempModel.FeatureEnabled = lfitEnabled.Rows[0].Field<bool>(FeatureSet.SrBridgeLoadSpecification.Enabled);
                lfitEnabled = base.Script.GetData(FeatureSet.SrBridgeLoadSpecification.EnabledFeatures);
                TempModel.LFITEnabled = lfitEnabled.Rows[0].Field<bool>(FeatureSet.SrBridgeLoadSpecification.EnabledFeatures);
            }
            // The dim level enable flag arrives as its own readback, separate from "Enabled".
            // ReadEnabled requests it with its own call.
            if (featureName == FeatureSet.SrBridgeLoadSpecification.MinimumLampDetectionDimLevelEnabled)
            {
                /*
                 * Light Detection DIM LEVEL has a separate Enable flag
                 */
                System.Data.DataTable powLimit = base.Script.GetData(FeatureSet.SrBridgeLoadSpecification.MinimumLampDetectionDimLevelEnabled);
                TempModel.MinimumLampDetectionDimLevelEnabled = powLimit.Rows[0].Field<bool>(FeatureSet.SrBridgeLoadSpecification.MinimumLampDetectionDimLevelEnabled);
            }


            /*
             * Load the Values for this new data
             */
            if (featureName == FeatureSet.SrBridgeLoadSpecification.Values)
            {
                /*
                 * Power Limit VALUE is in the DataTable for "PowerLimit"
                 */
                System.Data.DataTable powLimit = base.Script.GetData(FeatureSet.SrBridgeLoadSpecification.PowerLimit);
                // Field<Int32> throws if the readback table's column is not Int32. It also throws
                // on DBNull, because Int32 is not nullable.
                TempModel.PowerLimit.Value = powLimit.Rows[0].Field<Int32>(FeatureSet.SrBridgeLoadSpecification.PowerLimit);
                /*
                 * Light Detection DIM LEVEL VALUE is in the DataTable for "MinimumLampDetectionDimLevel"
                 */
                System.Data.DataTable dimLevel = base.Script.GetData(FeatureSet.SrBridgeLoadSpecification.MinimumLampDetectionDimLevel);
                TempModel.MinimumLampDetectionDimLevel.Value = dimLevel.Rows[0].Field<byte>(FeatureSet.SrBridgeLoadSpecification.MinimumLampDetectionDimLevel);
            }
        }

        /// <summary>
        /// Reads the configuration data from the controller for this feature.
        /// </summary>
        public override void ReadConfiguration()
        {
            FeatureScript2 script = (FeatureScript2)Script;
            // Only the Values group is read here; the enable flags are read in ReadEnabled. The
            // cast to FeatureScript2 throws if the script is any other type.
            ExecuteReadWriteFunction(() => script.GetValues(this.ReadNode), FeatureSet.SrBridgeLoadSpecification.Values);
        }

        /// <summary>
        /// Reads the feature enable flag from the controller for this feature.
        /// </summary>
        public override void ReadEnabled()
        {
            /*
             * Read the Feature ENABLE flag and Detection Enable Flag
             */
            AlternateLoadSpecificationScript srBridgeLoadSpecificationScriptV2 = Script as AlternateLoadSpecificationScript;
            // If the script is not an AlternateLoadSpecificationScript, no enable flags are read
            // and no error is raised.
            if (srBridgeLoadSpecificationScriptV2 != null)
            {
                ExecuteReadWriteFunction(() => { srBridgeLoadSpecificationScriptV2.SetGET_SrBridgeLoadSpecification_Enabled(ReadNode); }, FeatureSet.SrBridgeLoadSpecification.Enabled);
                // The dim level enable flag is requested separately from the feature enable flag,
                // and it arrives as its own readback.
                ExecuteReadWriteFunction(() => { srBridgeLoadSpecificationScriptV2.SetGET_SrBridgeLoadSpecification_DimLevelEnabled(ReadNode); }, FeatureSet.SrBridgeLoadSpecification.MinimumLampDetectionDimLevelEnabled);
            }
        }

        /// <summary>
        /// Writes the configuration data to the controller for this feature, based on the Model data for this Feature.
        /// </summary>
        public override void WriteConfiguration()
        {
            /*
             * Set the data into the Script command that is about to be written.
             * Divide the power limit value into its two bytes for the Write
             */
            FeatureScript2 script = (FeatureScript2)Script;
            // The power limit goes to the device as two bytes, high byte first. For example, 300
            // (0x012C) gives firstByte 0x01 and secondByte 0x2C. Only the low 16 bits of the int
            // are sent, so anything above 65535 or below zero is cut to those 16 bits.
            byte firstByte = (byte)((Model.PowerLimit.Value >> FIRST_BYTE_SHIFT) & 0xFF);
            byte secondByte = (byte)((Model.PowerLimit.Value) & 0xFF);

            // The device payload order is fixed: power limit high byte, power limit low byte, then
            // the minimum lamp detection dim level. ReadConfiguration reads the same Values group
            // back.
            byte[] data = new byte[] { firstByte, secondByte, Model.MinimumLampDetectionDimLevel.Value };

            ExecuteReadWriteFunction(() => { script.SetValues(data, this.WriteNode); }, FeatureSet.SrBridgeLoadSpecification.Values);
        }

        /// <summary>
        /// Writes the configuration data to the controller for the Enabled Status of this feature, based
        /// on the Model data for this Feature.
        /// </summary>
        public override void WriteEnabled()
        {
            /*
             * Write this Feature, Flag first !
             */
            AlternateLoadSpecificationScript srBridgeLoadSpecificationScriptV2 = Script as AlternateLoadSpecificationScript;
            // Only the feature enable flag is written. LFITEnabled and
            // MinimumLampDetectionDimLevelEnabled are not sent to the device here. If the script
            // type does not match, nothing is written.
            if (srBridgeLoadSpecificationScriptV2 != null)
            {
                ExecuteReadWriteFunction(() => { srBridgeLoadSpecificationScriptV2.SetSET_SrBridgeLoadSpecification_Enabled(Model.FeatureEnabled, this.WriteNode); }, FeatureSet.SrBridgeLoadSpecification.Enabled);
            }
        }
    }
}
