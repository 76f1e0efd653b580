using System;
using System.Data;
using System.Linq;
using FeatureGenerics;
using FeatureGenerics.DataHandler;
using FeatureGenerics.ViewModel;
using Utility;

namespace FeatureMultiConfigMode
{
    /// <summary>
    /// Provides Feature Implementation class for SDV to invoke Feature Data Operations
    /// </summary>
    public class MultiConfigModeDataHandler : FeatureDataHandlerBase, IFileDataHandler
    {

        private bool testValue =false;


        /// <summary>
        /// Constructs Feature Implementation class
        /// </summary>
        /// <param name="viewModel">Feature ViewModel Object</param>
        public MultiConfigModeDataHandler(FeatureViewModel viewModel)
            : base(viewModel, FeatureSet.MultiConfigMode)
        {
        }

        /// <summary>
        /// Gets ModeSelection Model properties.
        /// </summary>
        private MultiConfigModeViewModelData Model
        {
            get { return (MultiConfigModeViewModelData)base.Model; }
        }

        /// <summary>
        /// Gets Temp ModeSelection Model properties.
        /// </summary>
        private MultiConfigModeViewModelData TempModel
        {
            get { return (MultiConfigModeViewModelData)base.TempModel; }
        }


        /// <summary>
        /// Validates ModeSelection Data
        /// </summary>
        /// <returns>True if valid else false.</returns>
        public bool IsDataValidForSaving()
        {
            return base.Model.IsValid;
        }

        /// <summary>
        /// Loads feature specific data into database file passed as a parameter
        /// </summary>
        /// <param name="data">Object containing feature data</param>
        /// <param name="allowLoadingEnabled">True to enable loading else false. </param>
        /// <param name="allowLoadingConfiguration">Allow updating Model based on configuration </param>
        /// <returns>View Model object</returns>
        public FeatureViewModel SetFeatureData(FeatureData data, bool allowLoadingEnabled, bool allowLoadingConfiguration)
        {
            FeatureItemData itemData;

            //Make sure Feature data is valid
            if (!IsValidData(data))
            {
                // On a missing required item nothing is loaded, the host shows the error and null
                // is returned; callers must handle null.
                string exceptionMessage = string.Format(FeatureGenericStrings.DataHandler_Error_WhileLoadingFeatureValues, this.FeatureId);
                string innerErrorMessage = null;
                //Pass the error message string to the Main Application, to display as a ToolTip
                base.InvokeErrorMessage(exceptionMessage, innerErrorMessage);
                return null;
            }
            // Changes go to a clone, so the live Model is untouched; the caller receives the new
            // model and decides whether to apply it.
            MultiConfigModeViewModelData model = (MultiConfigModeViewModelData)this.Model.Clone();

            if (allowLoadingConfiguration)
            {
                // Events are suspended while the fields are filled, so listeners do not react to
                // each single change. ResumeEvents below is not in a finally block, so an
                // exception while reading a row leaves the clone suspended.
                model.SuspendEvents();

                // Optional items that are absent keep the value cloned from the current Model.
                if (data.ItemData.ContainsKey(FeatureSet.MultiConfigMode.ConfigurationMode))
                {
                    itemData = data.ItemData[FeatureSet.MultiConfigMode.ConfigurationMode];
                    // Only the first row is read, and the cell is unboxed directly to byte. A
                    // missing row throws, and a cell stored as any other type, such as int, throws
                    // InvalidCastException.
                    model.ConfigurationMode.Value = (byte)itemData.FeatureData.Rows[0][FeatureSet.MultiConfigMode.ConfigurationMode];
                }

                if (data.ItemData.ContainsKey(FeatureSet.MultiConfigMode.OneOf207))
                {
                    itemData = data.ItemData[FeatureSet.MultiConfigMode.OneOf207];
                    model.OneOf207.Value = (byte)itemData.FeatureData.Rows[0][FeatureSet.MultiConfigMode.OneOf207];
                }
                else
                {
                    // A project file that lacks this item keeps the cloned value, and
                    // HandleFeatureDataReceived still loads the mode values read from the device.
                    // The same applies to each else branch below.
                    testValue = false;

                }

                if (data.ItemData.ContainsKey(FeatureSet.MultiConfigMode.TwoOf207))
                {
                    itemData = data.ItemData[FeatureSet.MultiConfigMode.TwoOf207];
                    model.TwoOf207.Value = (byte)itemData.FeatureData.Rows[0][FeatureSet.MultiConfigMode.TwoOf207];
                }
                else
                {
                    testValue = false;


                }
                if (data.ItemData.ContainsKey(FeatureSet.MultiConfigMode.ThreeOf207))
                {
                    itemData = data.ItemData[FeatureSet.MultiConfigMode.ThreeOf207];
                    model.ThreeOf207.Value = (byte)itemData.FeatureData.Rows[0][FeatureSet.MultiConfigMode.ThreeOf207];
                }
                else testValue = false;
                if (data.ItemData.ContainsKey(FeatureSet.MultiConfigMode.FourOf207))
                {
                    itemData = data.ItemData[FeatureSet.MultiConfigMode.FourOf207];
                    model.FourOf207.Value = (byte)itemData.FeatureData.Rows[0][FeatureSet.MultiConfigMode.FourOf207];
                }
                else
                {
                    testValue = false;


                }

                if (data.ItemData.ContainsKey(FeatureSet.MultiConfigMode.OneOf209TC))
                {
                    itemData = data.ItemData[FeatureSet.MultiConfigMode.OneOf209TC];
                    model.OneOf209TC.Value = (byte)itemData.FeatureData.Rows[0][FeatureSet.MultiConfigMode.OneOf209TC];
                }
                else
                {
                    testValue = false;

                }

                if (data.ItemData.ContainsKey(FeatureSet.MultiConfigMode.TwoOf209TC))
                {
                    itemData = data.ItemData[FeatureSet.MultiConfigMode.TwoOf209TC];
                    model.TwoOf209TC.Value = (byte)itemData.FeatureData.Rows[0][FeatureSet.MultiConfigMode.TwoOf209TC];
                }
                else
                {
                    testValue = false;

                }

                if (data.ItemData.ContainsKey(FeatureSet.MultiConfigMode.OneOf209RGBWAF))
                {
                    itemData = data.ItemData[FeatureSet.MultiConfigMode.OneOf209RGBWAF];
                    model.OneOf209RGBWAF.Value = (byte)itemData.FeatureData.Rows[0][FeatureSet.MultiConfigMode.OneOf209RGBWAF];
                }
                else
                {
                    testValue = false;


                }
                if (data.ItemData.ContainsKey(FeatureSet.MultiConfigMode.OneOf209RGBWAFPlusXY))
                {
                    itemData = data.ItemData[FeatureSet.MultiConfigMode.OneOf209RGBWAFPlusXY];
                    model.OneOf209RGBWAFPlusXY.Value = (byte)itemData.FeatureData.Rows[0][FeatureSet.MultiConfigMode.OneOf209RGBWAFPlusXY];
                }
                else
                {
                    testValue = false;

                }

                if (data.ItemData.ContainsKey(FeatureSet.MultiConfigMode.OneOf207PlusOneOf209TC))
                {
                    itemData = data.ItemData[FeatureSet.MultiConfigMode.OneOf207PlusOneOf209TC];
                    model.OneOf207PlusOneOf209TC.Value = (byte)itemData.FeatureData.Rows[0][FeatureSet.MultiConfigMode.OneOf207PlusOneOf209TC];
                }
                else testValue = false;

                model.ResumeEvents();
            }

            // Validation runs even when allowLoadingConfiguration is false, so the returned clone
            // always has its validity state recomputed.
            model.Validate();

            return model;
        }

        /// <summary>
        /// Reads and fills feature specific data in Datasource
        /// </summary>
        /// <param name="allowSaving">True if allowed to save else false.</param>
        /// <returns>Object containing feature data to write in SDVDB file.</returns>
        public FeatureData GetFeatureData(bool allowSaving)
        {
            FeatureItemData item;
            FeatureData data = new FeatureData(base.FeatureId, base.Model.FeatureIdExtension, base.Model.FeatureVersion);

            // An invalid model still returns a FeatureData with the id, extension and version but
            // no items, so the caller gets an empty but usable object.
            if (!this.Model.IsValid)
            {
                string exceptionMessage = string.Format(FeatureGenericStrings.DataHandler_Error_FeatureDataIsInvalid, this.FeatureId);
                string innerErrorMessage = null;
                //Pass the error message string to the Main Application, to display as a ToolTip
                base.InvokeErrorMessage(exceptionMessage, innerErrorMessage);
                return data;
            }

            // With allowSaving false, only the header without items is returned.
            if (allowSaving)
            {
                //1. Configuration Mode.
                DataTable dataTable = new DataTable(FeatureSet.MultiConfigMode.ConfigurationMode);
                // The column name matches the table and item name, which is the key SetFeatureData
                // uses when reading the value back from row 0.
                dataTable.Columns.Add(FeatureSet.MultiConfigMode.ConfigurationMode, typeof(byte));
                dataTable.Rows.Add(Model.ConfigurationMode.Value);
                item = new FeatureItemData() { ItemName = FeatureSet.MultiConfigMode.ConfigurationMode, FeatureData = dataTable };
                data.ItemData.Add(item.ItemName, item);

                //2. Mode values, each under the name SetFeatureData reads it back with.
                foreach (string mode in new[] { FeatureSet.MultiConfigMode.OneOf207, FeatureSet.MultiConfigMode.TwoOf207, FeatureSet.MultiConfigMode.ThreeOf207, FeatureSet.MultiConfigMode.FourOf207, FeatureSet.MultiConfigMode.OneOf209TC, FeatureSet.MultiConfigMode.TwoOf209TC, FeatureSet.MultiConfigMode.OneOf209RGBWAF, FeatureSet.MultiConfigMode.OneOf209RGBWAFPlusXY, FeatureSet.MultiConfigMode.OneOf207PlusOneOf209TC })
                {
                    dataTable = new DataTable(mode);
                    dataTable.Columns.Add(mode, typeof(byte));
                    dataTable.Rows.Add(((Parameter<byte>)Model.Parameters[mode]).Value);
                    item = new FeatureItemData() { ItemName = mode, FeatureData = dataTable };
                    data.ItemData.Add(item.ItemName, item);
                }

                // When any mode value equals 1, testValue stays cleared, so later device reads
                // still refresh the mode values.
                if (this.Model.OneOf207.Value == 1
                    || this.Model.TwoOf207.Value == 1
                    || this.Model.ThreeOf207.Value == 1
                    || this.Model.FourOf207.Value == 1
                    || this.Model.OneOf209TC.Value == 1
                    || this.Model.TwoOf209TC.Value == 1
                    || this.Model.OneOf209RGBWAF.Value == 1
                    || this.Model.OneOf209RGBWAFPlusXY.Value == 1
                    || this.Model.OneOf207PlusOneOf209TC.Value == 1)
                {
                    this.testValue = false;
                }
            }


            return data;
        }

        /// <summary>
        /// Executes the generic DataHandler read functionality to be parsed by feature owner to fill ModeSelection values in Datasource from the Feature Specific Script Generator in the sequence of Read Commands.
        /// </summary>
        public override void ReadConfiguration()
        {
            // The cast requires the Script assigned by the base class to be a
            // MultiConfigModeScript; any other type throws InvalidCastException.
            MultiConfigModeScript script = (MultiConfigModeScript)this.Script;

            #region Read, Parse and Load Configuration Data

            // Execute DaliLogic Read Commands
            this.ExecuteReadWriteFunction(() => { script.ReadValues(this.ReadNode); }, FeatureSet.MultiConfigMode.ConfigurationMode);
            // Execute DaliLogic Read Configuration Commands
            this.ExecuteReadWriteFunction(() => { script.ReadConfigurationValues(this.ReadNode); }, FeatureSet.MultiConfigMode.MultiConfigValues);

            #endregion Read, Parse and Load Configuration Data
        }

        /// <summary>
        /// Executes the generic DataHandler write functionality to be parsed by feature owner to write ModeSelection values from Datasource to device using the Feature Specific Script Generator in the sequence of Write Commands.
        /// </summary>
        public override void WriteConfiguration()
        {
            MultiConfigModeScript daliScript = (MultiConfigModeScript)this.Script;
            // The device write takes a single byte holding the selected configuration mode; the
            // other mode values are not sent.
            byte[] configData = new byte[1];
            configData[0] = Model.ConfigurationMode.Value;
            

            #region Write DaliLogic File
            // Execute DaliLogic Write Commands
            this.ExecuteReadWriteFunction(() => { daliScript.WriteValues(configData, this.WriteNode); }, FeatureSet.MultiConfigMode.ConfigurationMode);
            #endregion Write DaliLogic File
        }

        /// <summary>
        /// Called once for each feature name whose read has finished. Received values go into
        /// TempModel, not Model, so they only take effect when the base class applies TempModel.
        /// </summary>
        public override void HandleFeatureDataReceived(string featureName)
        {
            if (featureName == FeatureSet.MultiConfigMode.ConfigurationMode)
            {
                DataTable dataTable = this.Script.GetData(FeatureSet.MultiConfigMode.ConfigurationMode);
                // Field<byte> needs the column to hold a byte; a DBNull or an empty table throws.
                this.TempModel.ConfigurationMode.Value = dataTable.Rows[0].Field<byte>(FeatureSet.MultiConfigMode.ConfigurationMode);
            }

            // testValue stays false, so every read of MultiConfigValues refreshes the nine mode
            // values.
            if (!testValue)
            {
                if (featureName == FeatureSet.MultiConfigMode.MultiConfigValues)
                {
                    this.readConfigurationMode();
                }
            }
        }

        /// <summary>
        /// Every item below must be present in the script results with at least one row; a missing
        /// table or row throws, and any values already copied into TempModel stay changed.
        /// </summary>
        private void readConfigurationMode()
        {
            #region Read 1-of-2 Mode


            DataTable dataTable = this.Script.GetData(FeatureSet.MultiConfigMode.OneOf207);
            this.TempModel.OneOf207.Value = dataTable.Rows[0].Field<byte>(FeatureSet.MultiConfigMode.OneOf207);

            dataTable = this.Script.GetData(FeatureSet.MultiConfigMode.TwoOf207);
            this.TempModel.TwoOf207.Value = dataTable.Rows[0].Field<byte>(FeatureSet.MultiConfigMode.TwoOf207);
            dataTable = this.Script.GetData(FeatureSet.MultiConfigMode.ThreeOf207);
            this.TempModel.ThreeOf207.Value = dataTable.Rows[0].Field<byte>(FeatureSet.MultiConfigMode.ThreeOf207);
            dataTable = this.Script.GetData(FeatureSet.MultiConfigMode.FourOf207);
            this.TempModel.FourOf207.Value = dataTable.Rows[0].Field<byte>(FeatureSet.MultiConfigMode.FourOf207);

            dataTable = this.Script.GetData(FeatureSet.MultiConfigMode.OneOf209TC);
            this.TempModel.OneOf209TC.Value = dataTable.Rows[0].Field<byte>(FeatureSet.MultiConfigMode.OneOf209TC);
            dataTable = this.Script.GetData(FeatureSet.MultiConfigMode.TwoOf209TC);
            this.TempModel.TwoOf209TC.Value = dataTable.Rows[0].Field<byte>(FeatureSet.MultiConfigMode.TwoOf209TC);

            dataTable = this.Script.GetData(FeatureSet.MultiConfigMode.OneOf209RGBWAF);
            this.TempModel.OneOf209RGBWAF.Value = dataTable.Rows[0].Field<byte>(FeatureSet.MultiConfigMode.OneOf209RGBWAF);
            dataTable = this.Script.GetData(FeatureSet.MultiConfigMode.OneOf209RGBWAFPlusXY);
            this.TempModel.OneOf209RGBWAFPlusXY.Value = dataTable.Rows[0].Field<byte>(FeatureSet.MultiConfigMode.OneOf209RGBWAFPlusXY);

            dataTable = this.Script.GetData(FeatureSet.MultiConfigMode.OneOf207PlusOneOf209TC);
            this.TempModel.OneOf207PlusOneOf209TC.Value = dataTable.Rows[0].Field<byte>(FeatureSet.MultiConfigMode.OneOf207PlusOneOf209TC);



            #endregion Read 1-of-2 Mode

        }




        /// <summary>
        /// Only ConfigurationMode is required; the nine mode items are optional, and SetFeatureData
        /// handles each one being absent.
        /// </summary>
        private static bool IsValidData(FeatureData data)
        {
            // Items available in the results
            string[] IDs = { FeatureSet.MultiConfigMode.ConfigurationMode };

            //Check if all needed values are available in the results
            return IDs.All(id => data.ItemData.ContainsKey(id));
        }
    }
}
