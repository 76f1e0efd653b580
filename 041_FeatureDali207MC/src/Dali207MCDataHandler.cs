/*
 * Moves per-channel fast fade time and dimming curve values between the typed view model and three
 * other forms: file feature data held as single-row DataTables, write calls on the script, and
 * values the script reports back. Version 3 carries three channels and version 4 adds a fourth, so
 * every path checks the feature version before it touches the fourth channel. Loading works on a
 * clone of the current model and returns it, leaving Model itself unchanged. Saving reads the
 * current model through CreateDataSet. Reading from the script fills TempModel rather than Model.
 */
using FeatureGenerics;
using FeatureGenerics.DataHandler;
using FeatureGenerics.ViewModel;
using System.Data;
using System.Linq;
using Utility;

namespace FeatureDali207MC
{
    /// <summary>
    /// Handles file loading and saving for this feature set, plus reading from and writing to the
    /// script.
    /// </summary>
    class Dali207MCDataHandler : FeatureDataHandlerBase, IFileDataHandler
    {
        /// <summary>
        /// Binds the handler to the given view model under FeatureSet.Dali207MC.
        /// </summary>
        public Dali207MCDataHandler(FeatureViewModel viewModel)
            : base(viewModel, FeatureSet.Dali207MC)
        {
        }

        /// <summary>
        /// Gets typed Data of view model
        /// </summary>
        private Dali207MCViewModelData ExistingModel
        {
            get //!OCLINT
            {
                // The cast throws InvalidCastException if Model is not a Dali207MCViewModelData.
                return (Dali207MCViewModelData)Model;
            }
        }

        /// <summary>
        /// Gets typed temporary Data of view model
        /// </summary>
        private Dali207MCViewModelData TypedTempModel => (Dali207MCViewModelData)TempModel;

        /// <inheritdoc/>
        public bool IsDataValidForSaving()
        {
            // Returns the model's stored validity flag and does not run validation again.
            return Model.IsValid;
        }

        /// <summary>
        /// Returns a validated clone of the current model with the file's channel values applied,
        /// or null after raising an error when the required channel items are missing.
        /// </summary>
        public FeatureViewModel SetFeatureData(FeatureData data, bool allowLoadingEnabled, bool allowLoadingConfiguration)
        {
            // Because && binds tighter than ||, each version is paired with its own key check. For
            // example, a version 4 file without the fourth channel item fails here. Versions other
            // than 3 and 4 skip the key check entirely.
            if (3 == data.FeatureVersion && !ValidChannel1_3Settings(data) ||
                4 == data.FeatureVersion && !ValidChannel1_4Settings(data))
            {
                InvokeErrorMessage(string.Format(FeatureGenericStrings.DataHandler_Error_WhileLoadingFeatureValues, FeatureId), null);
                // The error message has already been raised, so a null return tells the caller
                // that loading failed.
                return null;
            }

            // Cloning means a failed or abandoned load never changes the live model.
            Dali207MCViewModelData newViewModelData = (Dali207MCViewModelData)ExistingModel.Clone();
            if (allowLoadingConfiguration)
            {
                // The assignments below sit between SuspendEvents and ResumeEvents. If a lookup or
                // cast throws, ResumeEvents is not reached on the clone.
                newViewModelData.SuspendEvents();

                FeatureItemData channel1SettingsItem = data.ItemData[FeatureSet.Dali207MC.ChannelOneSettingsMC];
                // Each item has one row with the fast fade time in column 0 and the dimming curve
                // in column 1, in the same order CreateDataSet writes them. The unboxing cast
                // throws if the cell holds anything other than a boxed byte.
                newViewModelData.FastFadeTime.Value = (byte)channel1SettingsItem.FeatureData.Rows[0].ItemArray[0];
                newViewModelData.DimmingCurve.Value = (byte)channel1SettingsItem.FeatureData.Rows[0].ItemArray[1];

                FeatureItemData channel2SettingsItem = data.ItemData[FeatureSet.Dali207MC.ChannelTwoSettingsMC];
                newViewModelData.FastFadeTime2.Value = (byte)channel2SettingsItem.FeatureData.Rows[0].ItemArray[0];
                newViewModelData.DimmingCurve2.Value = (byte)channel2SettingsItem.FeatureData.Rows[0].ItemArray[1];

                FeatureItemData channel3SettingsItem = data.ItemData[FeatureSet.Dali207MC.ChannelThreeSettingsMC];
                newViewModelData.FastFadeTime3.Value = (byte)channel3SettingsItem.FeatureData.Rows[0].ItemArray[0];
                newViewModelData.DimmingCurve3.Value = (byte)channel3SettingsItem.FeatureData.Rows[0].ItemArray[1];

                // The fourth channel is read only when both the current model and the file are
                // version 4. A version-4 file loaded into a version-3 model, or a version-3 file
                // into a version-4 model, leaves the fourth channel untouched in the clone.
                if (Model.FeatureVersion == 4 && data.FeatureVersion == 4)
                {
                    FeatureItemData channel4SettingsItem = data.ItemData[FeatureSet.Dali207MC.ChannelFourSettingsMC];
                    newViewModelData.FastFadeTime4.Value = (byte)channel4SettingsItem.FeatureData.Rows[0].ItemArray[0];
                    newViewModelData.DimmingCurve4.Value = (byte)channel4SettingsItem.FeatureData.Rows[0].ItemArray[1];
                }

                newViewModelData.ResumeEvents();
            }

            // Validation runs even when allowLoadingConfiguration is false, so the returned clone
            // always carries fresh validity state.
            newViewModelData.Validate();
            return newViewModelData;
        }

        /// <inheritdoc/>
        public FeatureData GetFeatureData(bool allowSaving)
        {

            // The result is created before the validity check, so an invalid model still yields a
            // FeatureData with its header set and no items.
            FeatureData returnData = new FeatureData(FeatureId, Model.FeatureIdExtension, Model.FeatureVersion);
            if (!ExistingModel.IsValid)
            {
                string errorMessage = string.Format(FeatureGenericStrings.DataHandler_Error_FeatureDataIsInvalid, this.FeatureId);
                InvokeErrorMessage(errorMessage, null);
                return returnData;
            }

            // When allowSaving is false, the result has no items and no error is raised.
            if (allowSaving)
            {
                // Each call to CreateDataSet builds the full set of tables, and each item takes
                // only its own table by index. Indexes 0 to 3 follow the order in which
                // CreateDataSet adds the tables.
                returnData.ItemData.Add(FeatureSet.Dali207MC.ChannelOneSettingsMC, new FeatureItemData { FeatureData = this.CreateDataSet(this.ExistingModel).Tables[0], ItemName = FeatureSet.Dali207MC.ChannelOneSettingsMC });
                returnData.ItemData.Add(FeatureSet.Dali207MC.ChannelTwoSettingsMC, new FeatureItemData { FeatureData = this.CreateDataSet(this.ExistingModel).Tables[1], ItemName = FeatureSet.Dali207MC.ChannelTwoSettingsMC });
                returnData.ItemData.Add(FeatureSet.Dali207MC.ChannelThreeSettingsMC, new FeatureItemData { FeatureData = this.CreateDataSet(this.ExistingModel).Tables[2], ItemName = FeatureSet.Dali207MC.ChannelThreeSettingsMC });
                // This check must match the one in CreateDataSet. Tables[3] exists only for
                // version 4, so a mismatch would make the index out of range.
                if (Model.FeatureVersion == 4)
                {
                    returnData.ItemData.Add(FeatureSet.Dali207MC.ChannelFourSettingsMC, new FeatureItemData { FeatureData = this.CreateDataSet(this.ExistingModel).Tables[3], ItemName = FeatureSet.Dali207MC.ChannelFourSettingsMC });
                }
            }

            return returnData;
        }

        /// <summary>
        /// Builds one single-row table per channel, each named by that channel's item key, with the
        /// columns FastfadeTime then DimmingCurve. For example, a channel with fast fade 5 and
        /// curve 1 becomes one row holding 5 and 1.
        /// </summary>
        private DataSet CreateDataSet(Dali207MCViewModelData concreteModel)
        {
            DataTable channel1SettingsTable = new DataTable(FeatureSet.Dali207MC.ChannelOneSettingsMC);
            channel1SettingsTable.Columns.Add("FastfadeTime", typeof(byte));
            channel1SettingsTable.Columns.Add("DimmingCurve", typeof(byte));
            channel1SettingsTable.Rows.Add(concreteModel.FastFadeTime.Value, concreteModel.DimmingCurve.Value);

            DataSet retVal = new DataSet();
            retVal.Tables.Add(channel1SettingsTable);

            DataTable channel2SettingsTable = new DataTable(FeatureSet.Dali207MC.ChannelTwoSettingsMC);
            channel2SettingsTable.Columns.Add("FastfadeTime", typeof(byte));
            channel2SettingsTable.Columns.Add("DimmingCurve", typeof(byte));
            channel2SettingsTable.Rows.Add(concreteModel.FastFadeTime2.Value, concreteModel.DimmingCurve2.Value);
            retVal.Tables.Add(channel2SettingsTable);

            DataTable channel3SettingsTable = new DataTable(FeatureSet.Dali207MC.ChannelThreeSettingsMC);
            channel3SettingsTable.Columns.Add("FastfadeTime", typeof(byte));
            channel3SettingsTable.Columns.Add("DimmingCurve", typeof(byte));
            channel3SettingsTable.Rows.Add(concreteModel.FastFadeTime3.Value, concreteModel.DimmingCurve3.Value);
            retVal.Tables.Add(channel3SettingsTable);

            // The version is taken from Model, not from the concreteModel argument.
            if (Model.FeatureVersion == 4)
            {
                DataTable channel4SettingsTable = new DataTable(FeatureSet.Dali207MC.ChannelFourSettingsMC);
                channel4SettingsTable.Columns.Add("FastfadeTime", typeof(byte));
                channel4SettingsTable.Columns.Add("DimmingCurve", typeof(byte));
                channel4SettingsTable.Rows.Add(concreteModel.FastFadeTime4.Value, concreteModel.DimmingCurve4.Value);
                retVal.Tables.Add(channel4SettingsTable);
            }

            return retVal;
        }

        /// <inheritdoc/>
        public override void ReadConfiguration()
        {
            // The feature name passed here is the same name HandleFeatureDataReceived matches on.
            Dali207MCScript script = (Dali207MCScript)Script;
            ExecuteReadWriteFunction(() =>
            {
                script.ReadValues(ReadNode);
            }, FeatureSet.Dali207MC.Values);
        }

        /// <inheritdoc/>
        public override void WriteConfiguration()
        {
            // Sends each channel as its own two-byte payload of fast fade time and then dimming
            // curve, in channel order. Each channel uses a different script method: WriteValues
            // for channel 1, WriteChannelValues for channel 2, and the numbered methods for
            // channels 3 and 4.
            Dali207MCScript daliScript = (Dali207MCScript)Script;

            // Each array is filled before the lambda that captures it is passed on.
            byte[] firstData = new byte[2];
            firstData[0] = ExistingModel.FastFadeTime.Value;
            firstData[1] = ExistingModel.DimmingCurve.Value;
            ExecuteReadWriteFunction(() =>
            {
                daliScript.WriteValues(firstData, WriteNode);
            }, FeatureSet.Dali207MC.Values);

            byte[] secondData = new byte[2];
            secondData[0] = ExistingModel.FastFadeTime2.Value;
            secondData[1] = ExistingModel.DimmingCurve2.Value;
            ExecuteReadWriteFunction(() =>
            {
                daliScript.WriteChannelValues(secondData, WriteNode);
            }, FeatureSet.Dali207MC.Values);

            byte[] thirdData = new byte[2];
            thirdData[0] = ExistingModel.FastFadeTime3.Value;
            thirdData[1] = ExistingModel.DimmingCurve3.Value;
            ExecuteReadWriteFunction(() =>
            {
                daliScript.Write3rdChannelValues(thirdData, WriteNode);
            }, FeatureSet.Dali207MC.Values);

            // The fourth channel is written only for version 4 models.
            if (Model.FeatureVersion == 4)
            {
                byte[] fourthData = new byte[2];
                fourthData[0] = ExistingModel.FastFadeTime4.Value;
                fourthData[1] = ExistingModel.DimmingCurve4.Value;
                ExecuteReadWriteFunction(() =>
                {
                    daliScript.Write4thChannelValues(fourthData, WriteNode);
                }, FeatureSet.Dali207MC.Values);
            }
        }


        /// <summary>
        /// Copies the script's reported values into TempModel. Feature names other than the values
        /// feature are ignored.
        /// </summary>
        public override void HandleFeatureDataReceived(string featureName)
        {
            if (featureName == FeatureSet.Dali207MC.Values)
            {
                // Each value comes from its own table, looked up by its key, and is read from the
                // first row's column of the same name.
                DataTable channelData = Script.GetData(FeatureSet.Dali207MC.Channel1FastFadeTimeMC);
                TypedTempModel.FastFadeTime.Value = channelData.Rows[0].Field<byte>(FeatureSet.Dali207MC.Channel1FastFadeTimeMC);
                channelData = Script.GetData(FeatureSet.Dali207MC.Channel1DimmingCurveMC);
                TypedTempModel.DimmingCurve.Value = channelData.Rows[0].Field<byte>(FeatureSet.Dali207MC.Channel1DimmingCurveMC);
                channelData = Script.GetData(FeatureSet.Dali207MC.Channel2FastFadeTimeMC);
                TypedTempModel.FastFadeTime2.Value = channelData.Rows[0].Field<byte>(FeatureSet.Dali207MC.Channel2FastFadeTimeMC);
                channelData = Script.GetData(FeatureSet.Dali207MC.Channel2DimmingCurveMC);
                TypedTempModel.DimmingCurve2.Value = channelData.Rows[0].Field<byte>(FeatureSet.Dali207MC.Channel2DimmingCurveMC);
                channelData = Script.GetData(FeatureSet.Dali207MC.Channel3FastFadeTimeMC);
                TypedTempModel.FastFadeTime3.Value = channelData.Rows[0].Field<byte>(FeatureSet.Dali207MC.Channel3FastFadeTimeMC);
                channelData = Script.GetData(FeatureSet.Dali207MC.Channel3DimmingCurveMC);
                TypedTempModel.DimmingCurve3.Value = channelData.Rows[0].Field<byte>(FeatureSet.Dali207MC.Channel3DimmingCurveMC);
                // As with saving and writing, the fourth channel is read only for version 4
                // models.
                if (Model.FeatureVersion == 4)
                {
                    channelData = Script.GetData(FeatureSet.Dali207MC.Channel4FastFadeTimeMC);
                    TypedTempModel.FastFadeTime4.Value = channelData.Rows[0].Field<byte>(FeatureSet.Dali207MC.Channel4FastFadeTimeMC);
                    channelData = Script.GetData(FeatureSet.Dali207MC.Channel4DimmingCurveMC);
                    TypedTempModel.DimmingCurve4.Value = channelData.Rows[0].Field<byte>(FeatureSet.Dali207MC.Channel4DimmingCurveMC);
                }
            }
        }

        /// <inheritdoc />
        private static bool ValidChannel1_4Settings(FeatureData data)
        {
            // Returns true only when all four channel item keys are present in the file data.
            return new[]
            {
                FeatureSet.Dali207MC.ChannelOneSettingsMC, FeatureSet.Dali207MC.ChannelTwoSettingsMC, FeatureSet.Dali207MC.ChannelThreeSettingsMC, FeatureSet.Dali207MC.ChannelFourSettingsMC
            }.All(data.ItemData.ContainsKey);
        }

        /// <inheritdoc />
        private static bool ValidChannel1_3Settings(FeatureData data)
        {
            // Returns true only when the first three channel item keys are present, without
            // checking for a fourth.
            return new[]
            {
                FeatureSet.Dali207MC.ChannelOneSettingsMC, FeatureSet.Dali207MC.ChannelTwoSettingsMC, FeatureSet.Dali207MC.ChannelThreeSettingsMC
            }.All(data.ItemData.ContainsKey);
        }
    }
}
