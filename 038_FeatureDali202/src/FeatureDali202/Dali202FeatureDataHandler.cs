/*
 * Moves five emergency-test settings between the typed view model, saved FeatureData tables and
 * the device script. SetFeatureData reads each setting from row 0 of a one-column table keyed by
 * the setting's name. GetFeatureData builds tables in that same layout, so saved output can be
 * loaded back. ReadConfiguration and WriteConfiguration queue script actions under Dali202.Values.
 * HandleFeatureDataReceived reacts only to that name and copies seven read-back values, including
 * LampEmergencyTime and LampTotalOperationTime, into TempModel rather than Model.
 */
namespace FeatureDali202
{
    using System;
    using System.Data;

    using Utility;
    using FeatureGenerics.DataHandler;

    using static Utility.FeatureSet;
    using static System.String;
    using FeatureGenerics.ViewModel;
    using FeatureGenerics;

    internal class Dali202FeatureDataHandler : FeatureDataHandlerBase, IFileDataHandler
    {
        public Dali202FeatureDataHandler(FeatureViewModel viewModel) : base(viewModel, Dali202)
        {
        }

        /// <summary>
        /// Typed views over the base models; the cast throws InvalidCastException if the base holds
        /// a model of another type.
        /// </summary>
        private new Dali202ViewModelData Model => (Dali202ViewModelData)base.Model;
        private new Dali202ViewModelData TempModel => (Dali202ViewModelData)base.TempModel;

        public bool IsDataValidForSaving()
        {
            return base.Model.IsValid;
        }

        public FeatureViewModel SetFeatureData(FeatureData data, bool allowLoadingEnabled, bool allowLoadingConfiguration)
        {
            FeatureItemData featureItemData;
            // Loaded values go into this clone, which is validated and returned; when
            // allowLoadingConfiguration is false the clone is returned without any values read
            // from data.
            var tempValue = (Dali202ViewModelData)Model.Clone();
            if (allowLoadingConfiguration)
            {
                tempValue.SuspendEvents();

                featureItemData = data.ItemData[Dali202.EmergencyLevel];
                // The cell is unboxed with (Byte), so it must hold a boxed byte exactly; an int or
                // other numeric type in the column throws InvalidCastException. Each item's key,
                // table name and column name are the same constant, matching what GetFeatureData
                // writes.
                tempValue.EmergencyLevel.Value = (Byte)featureItemData.FeatureData.Rows[0][Dali202.EmergencyLevel];

                featureItemData = data.ItemData[Dali202.ProlongTime];
                tempValue.ProlongTime.Value = (Byte)featureItemData.FeatureData.Rows[0][Dali202.ProlongTime];

                featureItemData = data.ItemData[Dali202.FunctionTestInterval];
                tempValue.FunctionTestInterval.Value = (Byte)featureItemData.FeatureData.Rows[0][Dali202.FunctionTestInterval];

                featureItemData = data.ItemData[Dali202.DurationTestInterval];
                tempValue.DurationTestInterval.Value = (Byte)featureItemData.FeatureData.Rows[0][Dali202.DurationTestInterval];

                featureItemData = data.ItemData[Dali202.TestExecutionTimeout];
                tempValue.TestExecutionTimeout.Value = (Byte)featureItemData.FeatureData.Rows[0][Dali202.TestExecutionTimeout];

                tempValue.ResumeEvents();
            }

            // Validation runs whether or not any values were loaded.
            tempValue.Validate();
            return tempValue;
        }

        public FeatureData GetFeatureData(bool allowSaving)
        {
            // Created before the validity check so every return path carries the feature id,
            // extension and version; an invalid model or allowSaving false yields a FeatureData
            // with no items.
            var featureData = new FeatureData(FeatureId, Model.FeatureIdExtension, Model.FeatureVersion);

            if (!Model.IsValid)
            {
                var message = String.Format(FeatureGenericStrings.DataHandler_Error_FeatureDataIsInvalid, FeatureId);
                // After reporting the error the method returns the item-less FeatureData instead
                // of throwing.
                InvokeErrorMessage(message);

                return featureData;
            }

            if (allowSaving)
            {
                // Each setting becomes a one-row, one-column byte table whose table and column
                // names are the setting's constant; SetFeatureData reads it back as Rows[0][name].
                var emergencyLevelTable = new DataTable(Dali202.EmergencyLevel);
                emergencyLevelTable.Columns.Add(Dali202.EmergencyLevel, typeof(Byte));
                emergencyLevelTable.Rows.Add(Model.EmergencyLevel.Value);

                var durationTestIntervalTable = new DataTable(Dali202.DurationTestInterval);
                durationTestIntervalTable.Columns.Add(Dali202.DurationTestInterval, typeof(Byte));
                durationTestIntervalTable.Rows.Add(Model.DurationTestInterval.Value);

                var functionTestIntervalTable = new DataTable(Dali202.FunctionTestInterval);
                functionTestIntervalTable.Columns.Add(Dali202.FunctionTestInterval, typeof(Byte));
                functionTestIntervalTable.Rows.Add(Model.FunctionTestInterval.Value);

                var prolongTimeTable = new DataTable(Dali202.ProlongTime);
                prolongTimeTable.Columns.Add(Dali202.ProlongTime, typeof(Byte));
                prolongTimeTable.Rows.Add(Model.ProlongTime.Value);

                var testExecutionTimeoutTable = new DataTable(Dali202.TestExecutionTimeout);
                testExecutionTimeoutTable.Columns.Add(Dali202.TestExecutionTimeout, typeof(Byte));
                testExecutionTimeoutTable.Rows.Add(Model.TestExecutionTimeout.Value);

                var durationTestIntervalItem = new FeatureItemData
                {
                    ItemName = Dali202.DurationTestInterval,
                    FeatureData = durationTestIntervalTable
                };

                var emergencyLevelItem = new FeatureItemData
                {
                    ItemName = Dali202.EmergencyLevel,
                    FeatureData = emergencyLevelTable
                };

                var functionTestIntervalItem = new FeatureItemData
                {
                    ItemName = Dali202.FunctionTestInterval,
                    FeatureData = functionTestIntervalTable
                };

                var prolongTimeItem = new FeatureItemData
                {
                    ItemName = Dali202.ProlongTime,
                    FeatureData = prolongTimeTable
                };

                var testExecutionTimeoutItem = new FeatureItemData
                {
                    ItemName = Dali202.TestExecutionTimeout,
                    FeatureData = testExecutionTimeoutTable
                };

                // Items are keyed by ItemName, the same constant used for the table and column,
                // which is the key SetFeatureData looks up.
                featureData.ItemData.Add(emergencyLevelItem.ItemName, emergencyLevelItem);
                featureData.ItemData.Add(prolongTimeItem.ItemName, prolongTimeItem);
                featureData.ItemData.Add(functionTestIntervalItem.ItemName, functionTestIntervalItem);
                featureData.ItemData.Add(durationTestIntervalItem.ItemName, durationTestIntervalItem);
                featureData.ItemData.Add(testExecutionTimeoutItem.ItemName, testExecutionTimeoutItem);
            }

            return featureData;
        }

        public override void ReadConfiguration()
        {
            var daliScript = (Dali202EmergencyTestFeature)Script;

            // The queueing is wrapped in an Action and handed to ExecuteReadWriteFunction with
            // Dali202.Values, the only name HandleFeatureDataReceived accepts.
            var readNode = new Action(() => daliScript.QueueNodeActions(ReadNode));

            ExecuteReadWriteFunction(readNode, Dali202.Values);
        }

        public override void WriteConfiguration()
        {
            var daliScript = (Dali202EmergencyTestFeature)Script;
            // Values are split into two buffers: firstData holds emergency level then prolong
            // time, secondData holds function-test interval, duration-test interval and
            // test-execution timeout, in that index order.
            var firstData = new Byte[2];
            var secondData = new Byte[3];

            firstData[0] = Model.EmergencyLevel.Value;
            firstData[1] = Model.ProlongTime.Value;
            secondData[0] = Model.FunctionTestInterval.Value;
            secondData[1] = Model.DurationTestInterval.Value;
            secondData[2] = Model.TestExecutionTimeout.Value;
            // The arrays are filled before the lambda is created, so the write sends Model's
            // values as of this call even if the model changes before the action runs.
            var writeNode = new Action(() => daliScript.QueueValueActions(firstData, secondData, WriteNode));

            ExecuteReadWriteFunction(writeNode, Dali202.Values);
        }

        public override void HandleFeatureDataReceived(string featureName)
        {
            // Any other feature name is ignored.
            if (featureName != Dali202.Values) return;

            // Each value comes from row 0 of its own table; Field<Byte> throws if the cell is
            // DBNull or holds another type, and an empty table throws on Rows[0].
            var data = Script.GetData(Dali202.EmergencyLevel);

            TempModel.EmergencyLevel.Value = data.Rows[0].Field<Byte>(Dali202.EmergencyLevel);

            data = Script.GetData(Dali202.ProlongTime);
            TempModel.ProlongTime.Value = data.Rows[0].Field<Byte>(Dali202.ProlongTime);

            data = Script.GetData(Dali202.FunctionTestInterval);
            TempModel.FunctionTestInterval.Value = data.Rows[0].Field<Byte>(Dali202.FunctionTestInterval);

            data = Script.GetData(Dali202.DurationTestInterval);
            TempModel.DurationTestInterval.Value = data.Rows[0].Field<Byte>(Dali202.DurationTestInterval);

            data = Script.GetData(Dali202.TestExecutionTimeout);
            TempModel.TestExecutionTimeout.Value = data.Rows[0].Field<Byte>(Dali202.TestExecutionTimeout);

            // These two values are loaded into TempModel here but are not written by
            // GetFeatureData or WriteConfiguration.
            data = Script.GetData(Dali202.LampEmergencyTime);
            TempModel.LampEmergencyTime.Value = data.Rows[0].Field<Byte>(Dali202.LampEmergencyTime);

            data = Script.GetData(Dali202.LampTotalOperationTime);
            TempModel.LampTotalOperationTime.Value = data.Rows[0].Field<Byte>(Dali202.LampTotalOperationTime);
        }
    }
}
