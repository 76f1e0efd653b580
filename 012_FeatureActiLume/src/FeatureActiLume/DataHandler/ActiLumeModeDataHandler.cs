/*
 * Moves ActiLume mode settings between the feature's view model and two outside forms. One is a
 * FeatureData bundle of named DataTables used to save and load files. The other is the feature
 * script, which reads, writes and resets settings through the ReadNode and WriteNode callbacks.
 * Both forms are split into the same four items: general values, per-group values, mode-based
 * linking and group-based linking. The mode-based item, and some general and group columns, take
 * part only when FullFunctionality is set. Saving builds tables from Model, and loading fills a
 * clone of Model and returns it, while values the script reports back go into TempModel through
 * HandleFeatureDataReceived.
 */
using FeatureActiLume.Scripts;
using FeatureActiLume.ViewModel;
using FeatureGenerics.DataHandler;
using FeatureGenerics.ViewModel;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Utility;

/// <summary>
/// The namespace of the data handler.
/// </summary>
namespace FeatureActiLume.DataHandler
{
    /// <summary>
    /// The private properties and GetFeatureData cast the base class's Model and TempModel to
    /// ActiLume types, so a model of any other type makes those casts throw InvalidCastException.
    /// </summary>
    internal class ActiLumeModeDataHandler : FeatureDataHandlerBase, IFileDataHandler
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ActiLumeModeDataHandler"/> class.
        /// </summary>
        /// <param name="viewModel">The view model.</param>
        public ActiLumeModeDataHandler(ActiLumeModeViewModel viewModel) : base(viewModel, FeatureSet.ActiLumeMode)
        {
        }

        #region Properties

        /// <summary>
        /// Gets the view model data.
        /// </summary>
        /// <value>The view model data.</value>
        private ActiLumeModeViewModelData ViewModelData => (ActiLumeModeViewModelData)Model;

        /// <summary>
        /// Gets the temporary view model.
        /// </summary>
        /// <value>The temporary view model.</value>
        private ActiLumeModeViewModelData TempViewModel => (ActiLumeModeViewModelData)TempModel;

        #endregion

        #region Override Methods

        #region IDataHandler Members

        /// <summary>
        /// Checks if the view model data is valid to save.
        /// </summary>
        /// <returns></returns>
        public bool IsDataValidForSaving()
        {
            // GetFeatureData checks the same flag, so a false result here means a save would
            // produce a bundle with no items.
            return Model.IsValid;
        }

        /// <summary>
        /// Gets the feature data.
        /// </summary>
        /// <param name="allowSaving">if set to <c>true</c> [allow saving].</param>
        /// <returns></returns>
        public FeatureData GetFeatureData(bool allowSaving)
        {
            // Model is read through two casts: as ActiLumeModeViewModel here for FullFunctionality
            // and the linking containers, and through ViewModelData inside the table builders.
            ActiLumeModeViewModel model = (ActiLumeModeViewModel)Model;
            // The bundle is created before the validity check, so an invalid model yields an
            // identified but item-less FeatureData rather than null.
            FeatureData featureData = new FeatureData(FeatureId, Model.FeatureIdExtension, Model.FeatureVersion);
            if (!Model.IsValid)
            {
                // The error is raised through InvokeErrorMessage and the caller gets an empty
                // ItemData; no table is built from invalid values.
                InvokeErrorMessage(FeatureGenerics.FeatureGenericStrings.DataHandler_Error_FeatureDataIsInvalid, null);
                return featureData;
            }

            // Items are keyed by their ItemName, which is the same constant SetFeatureData looks
            // up, so save and load must use matching key strings.
            DataTable general = GetGeneralValuesTable();
            FeatureItemData generalData = new FeatureItemData
            {
                ItemName = FeatureSet.ActiLumeMode.GeneralValues,
                FeatureData = general
            };
            featureData.ItemData.Add(generalData.ItemName, generalData);

            DataTable groupValues = GetGroupValuesTable();
            FeatureItemData groupData = new FeatureItemData
            {
                ItemName = FeatureSet.ActiLumeMode.GroupValues,
                FeatureData = groupValues
            };
            featureData.ItemData.Add(groupData.ItemName, groupData);

            DataTable dataTable;
            // Mode-based linking is saved only with full functionality; for the same reason
            // SetFeatureData treats it as optional.
            if (model.FullFunctionality)
            {
                dataTable = GetLinkingValuesTable(model.ModeBasedLinkingValues);
                FeatureItemData modeBasedLinkingData = new FeatureItemData
                {
                    ItemName = FeatureSet.ActiLumeMode.ModeBasedLinking,
                    FeatureData = dataTable
                };
                featureData.ItemData.Add(modeBasedLinkingData.ItemName, modeBasedLinkingData);
            }

            // The dataTable variable is reused here. Group-based linking is always saved, and
            // SetFeatureData rejects a bundle without it.
            dataTable = GetLinkingValuesTable(model.GroupBasedLinkingValues);
            FeatureItemData groupBasedLinkingData = new FeatureItemData
            {
                ItemName = FeatureSet.ActiLumeMode.GroupBasedLinking,
                FeatureData = dataTable
            };
            featureData.ItemData.Add(groupBasedLinkingData.ItemName, groupBasedLinkingData);
            return featureData;
        }

        /// <summary>
        /// Updates the model with the given feature data model.
        /// </summary>
        /// <param name="data">The data.</param>
        /// <param name="allowLoadingEnabled">Checks if the data is allowed to be loaded if the model is disabled.</param>
        /// <param name="allowLoadingConfiguration">Checks if the data is allowed to be loaded if the model is readonly.</param>
        /// <returns></returns>
        public FeatureViewModel SetFeatureData(FeatureData data, bool allowLoadingEnabled, bool allowLoadingConfiguration)
        {
            // The general, group and group-based linking items are required, but mode-based
            // linking is not, so a file saved without full functionality still loads. If any
            // required item is missing, the formatted error is raised and null is returned instead
            // of a partial model.
            if (!data.ItemData.ContainsKey(FeatureSet.ActiLumeMode.GeneralValues)
                || !data.ItemData.ContainsKey(FeatureSet.ActiLumeMode.GroupValues)
                || !data.ItemData.ContainsKey(FeatureSet.ActiLumeMode.GroupBasedLinking))
            {
                string message = string.Format(FeatureGenerics.FeatureGenericStrings.DataHandler_Error_FeatureDataIsInvalid, FeatureId);
                InvokeErrorMessage(message, null);
                return null;
            }

            // All reads go into a clone, so an exception part way through leaves Model as it was.
            // The caller receives the filled clone to apply.
            ActiLumeModeViewModelData tempModel = (ActiLumeModeViewModelData)Model.Clone();
            ReadGeneralValues(tempModel, data);
            ReadGroupValues(tempModel, data);
            // The mode-based item is read only when the clone has full functionality and the file
            // carries that item. Otherwise the clone keeps the linking values it copied from
            // Model.
            if (tempModel.FullFunctionality && data.ItemData.ContainsKey(FeatureSet.ActiLumeMode.ModeBasedLinking))
            {
                FeatureItemData modeBasedLinkingData = data.ItemData[FeatureSet.ActiLumeMode.ModeBasedLinking];
                ReadLinkingValues(modeBasedLinkingData.FeatureData, tempModel);
            }
            FeatureItemData groupBasedLinkingData = data.ItemData[FeatureSet.ActiLumeMode.GroupBasedLinking];
            ReadGroupBasedLinkingValues(groupBasedLinkingData.FeatureData, tempModel);
            // Validation runs after every item is read, so the returned model's validity reflects
            // the loaded values.
            tempModel.Validate();
            return tempModel;
        }

        #endregion

        /// <summary>
        /// Resets the script configuration.
        /// </summary>
        public override void ResetConfiguration()
        {
            // Each of the four steps runs through ExecuteReadWriteFunction, tagged with its item
            // name, in the order general, group, mode linking, group linking. Only the current
            // Mode and the WriteNode callback are passed; no view model values are handed over
            // here.
            ActiLumeModeFeature modeScript = (ActiLumeModeFeature)Script;
            ExecuteReadWriteFunction(delegate
            {
                modeScript.QueueGeneralParameters(ViewModelData.Mode, WriteNode);
            }, FeatureSet.ActiLumeMode.GeneralValues);
            ExecuteReadWriteFunction(delegate
            {
                modeScript.QueueGroupParameters(ViewModelData.Mode, WriteNode);
            }, FeatureSet.ActiLumeMode.GroupValues);
            // The mode-based step is skipped without full functionality, the same gate used by
            // read, write and save.
            if (ViewModelData.FullFunctionality)
            {
                ExecuteReadWriteFunction(delegate
                {
                    modeScript.QueueModeLinkParameters(ViewModelData.Mode, WriteNode);
                }, FeatureSet.ActiLumeMode.ModeBasedLinking);
            }
            ExecuteReadWriteFunction(delegate
            {
                modeScript.QueueGroupLinkParameters(ViewModelData.Mode, WriteNode);
            }, FeatureSet.ActiLumeMode.GroupBasedLinking);
        }

        /// <summary>
        /// Reads the script configuration.
        /// </summary>
        public override void ReadConfiguration()
        {
            // Uses the same four steps and the same gate as ResetConfiguration, but each Apply
            // call receives ReadNode. HandleFeatureDataReceived dispatches on these same item
            // names.
            ActiLumeModeFeature modeScript = (ActiLumeModeFeature)Script;
            ExecuteReadWriteFunction(delegate
            {
                modeScript.ApplyModeSettings(ViewModelData.Mode, ReadNode);
            }, FeatureSet.ActiLumeMode.GeneralValues);
            ExecuteReadWriteFunction(delegate
            {
                modeScript.ApplyChannelSettings(ViewModelData.Mode, ReadNode);
            }, FeatureSet.ActiLumeMode.GroupValues);
            if (ViewModelData.FullFunctionality)
            {
                ExecuteReadWriteFunction(delegate
                {
                    modeScript.ApplyModeLinking(ViewModelData.Mode, ReadNode);
                }, FeatureSet.ActiLumeMode.ModeBasedLinking);
            }
            ExecuteReadWriteFunction(delegate
            {
                modeScript.ApplyGroupLinking(ViewModelData.Mode, ReadNode);
            }, FeatureSet.ActiLumeMode.GroupBasedLinking);
        }

        /// <summary>
        /// Writes the script configuration.
        /// </summary>
        public override void WriteConfiguration()
        {
            // Values are taken from ViewModelData when each delegate runs. GetGeneralValues,
            // GetGroupValues and GetLinkingValues convert them into the plain forms the script
            // validates before queuing them to WriteNode.
            ActiLumeModeFeature modeScript = (ActiLumeModeFeature)Script;
            ExecuteReadWriteFunction(delegate
            {
                modeScript.ValidateAndQueueGeneralData(GetGeneralValues(), ViewModelData.Mode, WriteNode);
            }, FeatureSet.ActiLumeMode.GeneralValues);
            ExecuteReadWriteFunction(delegate
            {
                modeScript.ValidateAndQueueGroupData(GetGroupValues(), ViewModelData.Mode, WriteNode);
            }, FeatureSet.ActiLumeMode.GroupValues);
            // As in reset and read, the mode-based item is written only when full functionality is
            // set.
            if (ViewModelData.FullFunctionality)
            {
                ExecuteReadWriteFunction(delegate
                {
                    modeScript.ValidateAndQueueGroupData(GetLinkingValues(ViewModelData.ModeBasedLinkingValues), ViewModelData.Mode, WriteNode);
                }, FeatureSet.ActiLumeMode.ModeBasedLinking);
            }
            ExecuteReadWriteFunction(delegate
            {
                modeScript.ValidateAndQueueGroupLinking(GetLinkingValues(ViewModelData.GroupBasedLinkingValues), ViewModelData.Mode, WriteNode);
            }, FeatureSet.ActiLumeMode.GroupBasedLinking);
        }

        /// <summary>
        /// Handles the feature data received.
        /// </summary>
        /// <param name="featureName">Name of the feature.</param>
        public override void HandleFeatureDataReceived(string featureName)
        {
            // The script's table for featureName is fetched once up front and, despite the
            // variable's name, serves every branch below.
            DataTable generalValues = Script.GetData(featureName);
            ActiLumeModeViewModelData tempViewModel = TempViewModel;
            // Unlike ReadGeneralValues, this branch reads all eight columns from the first row
            // without checking FullFunctionality or whether each column exists. The script's
            // general table must therefore carry every column, because Field<T> throws when a
            // named column is missing.
            if (featureName == FeatureSet.ActiLumeMode.GeneralValues)
            {
                tempViewModel.HoldTimer.Value = generalValues.Rows[0].Field<int>(FeatureSet.ActiLumeMode.HoldTimer);
                tempViewModel.SmartTimer.Value = generalValues.Rows[0].Field<int>(FeatureSet.ActiLumeMode.SmartTimer);
                tempViewModel.ProlongTimer.Value = generalValues.Rows[0].Field<int>(FeatureSet.ActiLumeMode.ProlongTimer);
                tempViewModel.ProlongTimeBackgroundLevel.Value = generalValues.Rows[0].Field<int>(FeatureSet.ActiLumeMode.ProlongTimeBackgroundLevel);
                tempViewModel.LightStatus.Value = generalValues.Rows[0].Field<int>(FeatureSet.ActiLumeMode.LightStatusOnPowerUp);
                tempViewModel.GraceTimer.Value = generalValues.Rows[0].Field<int>(FeatureSet.ActiLumeMode.GraceTimer);
                tempViewModel.GraceFading.Value = generalValues.Rows[0].Field<bool>(FeatureSet.ActiLumeMode.GraceFading);
                tempViewModel.RetentionTime.Value = generalValues.Rows[0].Field<int>(FeatureSet.ActiLumeMode.RetentionTime);
                return;
            }

            if (featureName == FeatureSet.ActiLumeMode.GroupValues)
            {
                int rowIndex = 0;
                // Rows map to groups by position, and the loop runs over the view model's group
                // count. The table needs at least that many rows; any extra rows are ignored.
                while (rowIndex < tempViewModel.GroupData.Parameters.Count)
                {
                    tempViewModel.GroupData.Parameters[rowIndex].OccupancyMode.Value = generalValues.Rows[rowIndex].Field<int>(FeatureSet.ActiLumeMode.GroupOccupancyMode);
                    tempViewModel.GroupData.Parameters[rowIndex].DaylightOverride.Value = generalValues.Rows[rowIndex].Field<bool>(FeatureSet.ActiLumeMode.GroupDaylightOverride);
                    tempViewModel.GroupData.Parameters[rowIndex].DaylightSwitching.Value = generalValues.Rows[rowIndex].Field<bool>(FeatureSet.ActiLumeMode.GroupDaylightSwitching);
                    tempViewModel.GroupData.Parameters[rowIndex].DaylightRegulation.Value = generalValues.Rows[rowIndex].Field<bool>(FeatureSet.ActiLumeMode.GroupDaylightRegulation);
                    tempViewModel.GroupData.Parameters[rowIndex].DaylightOffset.Value = generalValues.Rows[rowIndex].Field<int>(FeatureSet.ActiLumeMode.GroupDaylightOffset);
                    tempViewModel.GroupData.Parameters[rowIndex].ActivateDaylightRegulation.Value = generalValues.Rows[rowIndex].Field<bool>(FeatureSet.ActiLumeMode.GroupActivateDaylightRegulation);
                    rowIndex++;
                }
                return;
            }

            // Both linking items reuse the file readers, so the script's linking tables must also
            // hold an int in their first column, one row per entry.
            if (featureName == FeatureSet.ActiLumeMode.ModeBasedLinking)
            {
                ReadLinkingValues(generalValues, tempViewModel);
                return;
            }

            // A featureName matching none of the four items falls through and changes nothing.
            if (featureName == FeatureSet.ActiLumeMode.GroupBasedLinking)
            {
                ReadGroupBasedLinkingValues(generalValues, tempViewModel);
            }
        }

        #endregion

        #region Write Values

        /// <summary>
        /// Unlike the general table, this script-side object always carries the grace, fading and
        /// retention fields, whatever FullFunctionality is. ProlongTimeBackgroundLevel is stored
        /// under BackgroundLevel.
        /// </summary>
        private ActiLumeModeGeneralData GetGeneralValues()
        {
            ActiLumeModeGeneralData generalData = new ActiLumeModeGeneralData();
            generalData.HoldTimer = ViewModelData.HoldTimer.Value;
            generalData.SmartTimer = ViewModelData.SmartTimer.Value;
            generalData.ProlongTimer = ViewModelData.ProlongTimer.Value;
            generalData.GraceTimer = ViewModelData.GraceTimer.Value;
            generalData.GraceFading = ViewModelData.GraceFading.Value;
            generalData.BackgroundLevel = ViewModelData.ProlongTimeBackgroundLevel.Value;
            generalData.LightStatus = ViewModelData.LightStatus.Value;
            generalData.RetentionTime = ViewModelData.RetentionTime.Value;
            return generalData;
        }

        /// <summary>
        /// Rows.Add assigns values by column position, so each branch's argument order must match
        /// the columns added above. With full functionality the table has eight columns, otherwise
        /// five. This table is named GeneralValues, unlike the unnamed tables built below.
        /// </summary>
        private DataTable GetGeneralValuesTable()
        {
            DataTable generalTable = new DataTable(FeatureSet.ActiLumeMode.GeneralValues);
            generalTable.Columns.Add(FeatureSet.ActiLumeMode.HoldTimer, typeof(int));
            generalTable.Columns.Add(FeatureSet.ActiLumeMode.SmartTimer, typeof(int));
            generalTable.Columns.Add(FeatureSet.ActiLumeMode.ProlongTimer, typeof(int));
            generalTable.Columns.Add(FeatureSet.ActiLumeMode.ProlongTimeBackgroundLevel, typeof(int));
            generalTable.Columns.Add(FeatureSet.ActiLumeMode.LightStatusOnPowerUp, typeof(int));
            if (ViewModelData.FullFunctionality)
            {
                generalTable.Columns.Add(FeatureSet.ActiLumeMode.GraceTimer, typeof(int));
                generalTable.Columns.Add(FeatureSet.ActiLumeMode.GraceFading, typeof(bool));
                generalTable.Columns.Add(FeatureSet.ActiLumeMode.RetentionTime, typeof(int));
            }

            if (ViewModelData.FullFunctionality)
            {
                generalTable.Rows.Add(ViewModelData.HoldTimer.Value, ViewModelData.SmartTimer.Value, ViewModelData.ProlongTimer.Value, ViewModelData.ProlongTimeBackgroundLevel.Value, ViewModelData.LightStatus.Value, ViewModelData.GraceTimer.Value, ViewModelData.GraceFading.Value, ViewModelData.RetentionTime.Value);
            }
            else
            {
                generalTable.Rows.Add(ViewModelData.HoldTimer.Value, ViewModelData.SmartTimer.Value, ViewModelData.ProlongTimer.Value, ViewModelData.ProlongTimeBackgroundLevel.Value, ViewModelData.LightStatus.Value);
            }
            return generalTable;
        }

        /// <summary>
        /// Produces one row per group in the order of GroupData.Parameters, and ReadGroupValues
        /// relies on that order to map rows back by index. The sixth column exists only with full
        /// functionality, and the two Rows.Add branches match the six- or five-column layout.
        /// </summary>
        private DataTable GetGroupValuesTable()
        {
            DataTable groupValues = new DataTable();
            groupValues.Columns.Add(FeatureSet.ActiLumeMode.GroupOccupancyMode, typeof(int));
            groupValues.Columns.Add(FeatureSet.ActiLumeMode.GroupDaylightOverride, typeof(bool));
            groupValues.Columns.Add(FeatureSet.ActiLumeMode.GroupDaylightSwitching, typeof(bool));
            groupValues.Columns.Add(FeatureSet.ActiLumeMode.GroupDaylightRegulation, typeof(bool));
            groupValues.Columns.Add(FeatureSet.ActiLumeMode.GroupDaylightOffset, typeof(int));
            if (ViewModelData.FullFunctionality)
            {
                groupValues.Columns.Add(FeatureSet.ActiLumeMode.GroupActivateDaylightRegulation, typeof(bool));
            }

            foreach (FeatureActiLume.ViewModel.ActiLumeModeGroupData current in ViewModelData.GroupData.Parameters)
            {
                if (ViewModelData.FullFunctionality)
                {
                    groupValues.Rows.Add(current.OccupancyMode.Value, current.DaylightOverride.Value, current.DaylightSwitching.Value, current.DaylightRegulation.Value, current.DaylightOffset.Value, current.ActivateDaylightRegulation.Value);
                }
                else
                {
                    groupValues.Rows.Add(current.OccupancyMode.Value, current.DaylightOverride.Value, current.DaylightSwitching.Value, current.DaylightRegulation.Value, current.DaylightOffset.Value);
                }
            }
            return groupValues;
        }

        /// <summary>
        /// Copies each view model group into the script's ActiLumeModeGroupData, which has the same
        /// name and is told apart only by namespace. ActivateDaylightRegulation is always included
        /// here, unlike in the table form.
        /// </summary>
        private List<FeatureActiLume.Scripts.ActiLumeModeGroupData> GetGroupValues()
        {
            List<FeatureActiLume.Scripts.ActiLumeModeGroupData> groupValues = new List<FeatureActiLume.Scripts.ActiLumeModeGroupData>();
            foreach (FeatureActiLume.ViewModel.ActiLumeModeGroupData groupParameter in ViewModelData.GroupData.Parameters)
            {
                FeatureActiLume.Scripts.ActiLumeModeGroupData groupData = new FeatureActiLume.Scripts.ActiLumeModeGroupData();
                groupData.OccupancyMode = groupParameter.OccupancyMode.Value;
                groupData.DaylightOverride = groupParameter.DaylightOverride.Value;
                groupData.DaylightSwitching = groupParameter.DaylightSwitching.Value;
                groupData.DaylightRegulation = groupParameter.DaylightRegulation.Value;
                groupData.DaylightOffset = groupParameter.DaylightOffset.Value;
                groupData.ActivateDaylightRegulation = groupParameter.ActivateDaylightRegulation.Value;
                groupValues.Add(groupData);
            }
            return groupValues;
        }

        /// <summary>
        /// Builds one int column named Value with one row per parameter, in order. For parameters
        /// 5, 0 and 7 the table holds rows 5, 0 and 7, which ReadLinkingValues and
        /// ReadGroupBasedLinkingValues read back by row index from column 0.
        /// </summary>
        private DataTable GetLinkingValuesTable(ContainerParameter<Parameter<int>> linkValues)
        {
            DataTable values = new DataTable();
            values.Columns.Add("Value", typeof(int));
            foreach (Parameter<int> current in linkValues.Parameters)
            {
                values.Rows.Add(current.Value);
            }
            return values;
        }

        /// <summary>
        /// Keeps the same order as the table form, flattened to a list of ints for the script.
        /// </summary>
        private List<int> GetLinkingValues(ContainerParameter<Parameter<int>> linkValues)
        {
            ParameterList<Parameter<int>> parameters = linkValues.Parameters;
            return parameters.Select((Parameter<int> value) => value.Value).ToList();
        }

        #endregion

        #region Read Values

        /// <summary>
        /// Row n goes to ModeBasedLinkingValues.Parameters[n]. A table shorter than the list leaves
        /// later entries untouched, but each row needs a matching entry and an int in its first
        /// column for the unboxing cast.
        /// </summary>
        private void ReadLinkingValues(DataTable linkValues, ActiLumeModeViewModelData model)
        {
            int row = 0;
            foreach (DataRow dataRow in linkValues.Rows)
            {
                model.ModeBasedLinkingValues.Parameters[row].Value = (int)dataRow[0];
                row++;
            }
        }

        /// <summary>
        /// Makes the same positional copy as ReadLinkingValues, but into GroupBasedLinkingValues.
        /// </summary>
        private void ReadGroupBasedLinkingValues(DataTable linkValues, ActiLumeModeViewModelData model)
        {
            int row = 0;
            foreach (DataRow dataRow in linkValues.Rows)
            {
                model.GroupBasedLinkingValues.Parameters[row].Value = (int)dataRow[0];
                row++;
            }
        }

        /// <summary>
        /// Only the first row is read, so the table needs at least one row. The five basic columns
        /// are required. The three full-functionality columns are read only when the model has full
        /// functionality and the column exists, so a file saved without them loads and keeps the
        /// values cloned from Model.
        /// </summary>
        private void ReadGeneralValues(ActiLumeModeViewModelData tempModel, FeatureData data)
        {
            FeatureItemData generalValues = data.ItemData[FeatureSet.ActiLumeMode.GeneralValues];
            tempModel.HoldTimer.Value = generalValues.FeatureData.Rows[0].Field<int>(FeatureSet.ActiLumeMode.HoldTimer);
            tempModel.SmartTimer.Value = generalValues.FeatureData.Rows[0].Field<int>(FeatureSet.ActiLumeMode.SmartTimer);
            tempModel.ProlongTimer.Value = generalValues.FeatureData.Rows[0].Field<int>(FeatureSet.ActiLumeMode.ProlongTimer);
            tempModel.ProlongTimeBackgroundLevel.Value = generalValues.FeatureData.Rows[0].Field<int>(FeatureSet.ActiLumeMode.ProlongTimeBackgroundLevel);
            tempModel.LightStatus.Value = generalValues.FeatureData.Rows[0].Field<int>(FeatureSet.ActiLumeMode.LightStatusOnPowerUp);
            if (!tempModel.FullFunctionality)
            {
                return;
            }

            if (generalValues.FeatureData.Columns.Contains(FeatureSet.ActiLumeMode.GraceTimer))
            {
                tempModel.GraceTimer.Value = generalValues.FeatureData.Rows[0].Field<int>(FeatureSet.ActiLumeMode.GraceTimer);
            }
            if (generalValues.FeatureData.Columns.Contains(FeatureSet.ActiLumeMode.GraceFading))
            {
                tempModel.GraceFading.Value = generalValues.FeatureData.Rows[0].Field<bool>(FeatureSet.ActiLumeMode.GraceFading);
            }
            if (generalValues.FeatureData.Columns.Contains(FeatureSet.ActiLumeMode.RetentionTime))
            {
                tempModel.RetentionTime.Value = generalValues.FeatureData.Rows[0].Field<int>(FeatureSet.ActiLumeMode.RetentionTime);
            }
        }

        /// <summary>
        /// Loops over the model's groups, not the table's rows. With four groups and a two-row
        /// table, groups 0 and 1 are loaded while groups 2 and 3 keep their cloned values; rows
        /// past the group count are ignored.
        /// </summary>
        private void ReadGroupValues(ActiLumeModeViewModelData tempModel, FeatureData data)
        {
            FeatureItemData groupValues = data.ItemData[FeatureSet.ActiLumeMode.GroupValues];
            for (int rowIndex = 0; rowIndex < tempModel.GroupData.Parameters.Count; rowIndex++)
            {
                if (rowIndex >= groupValues.FeatureData.Rows.Count)
                {
                    continue;
                }

                tempModel.GroupData.Parameters[rowIndex].OccupancyMode.Value = groupValues.FeatureData.Rows[rowIndex].Field<int>(FeatureSet.ActiLumeMode.GroupOccupancyMode);
                tempModel.GroupData.Parameters[rowIndex].DaylightOverride.Value = groupValues.FeatureData.Rows[rowIndex].Field<bool>(FeatureSet.ActiLumeMode.GroupDaylightOverride);
                tempModel.GroupData.Parameters[rowIndex].DaylightSwitching.Value = groupValues.FeatureData.Rows[rowIndex].Field<bool>(FeatureSet.ActiLumeMode.GroupDaylightSwitching);
                tempModel.GroupData.Parameters[rowIndex].DaylightRegulation.Value = groupValues.FeatureData.Rows[rowIndex].Field<bool>(FeatureSet.ActiLumeMode.GroupDaylightRegulation);
                tempModel.GroupData.Parameters[rowIndex].DaylightOffset.Value = groupValues.FeatureData.Rows[rowIndex].Field<int>(FeatureSet.ActiLumeMode.GroupDaylightOffset);
                // The sixth column is read only when both the model and the file have it, so files
                // in either layout load.
                if (tempModel.FullFunctionality && groupValues.FeatureData.Columns.Contains(FeatureSet.ActiLumeMode.GroupActivateDaylightRegulation))
                {
                    tempModel.GroupData.Parameters[rowIndex].ActivateDaylightRegulation.Value = groupValues.FeatureData.Rows[rowIndex].Field<bool>(FeatureSet.ActiLumeMode.GroupActivateDaylightRegulation);
                }
            }
        }

        #endregion
    }
}
