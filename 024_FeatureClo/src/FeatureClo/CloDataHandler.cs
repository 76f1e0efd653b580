/*
 * Converts the CLO schedule and enabled flag between the view model and DataTable-based feature
 * data, and drives reading and writing of those two items through the CloScript. Export builds an
 * Enabled table with one boolean row and a Values table of step-scaled times and dim levels.
 * Import reverses the scaling into a cloned model, which is validated and returned. Values read
 * from the device arrive through HandleFeatureDataReceived and fill TempModel, while writes take
 * their values from the current model. Conversions in both directions throw when the step value is
 * zero.
 */
using System;
using System.Collections.Generic;
using System.Data;
using FeatureGenerics;
using FeatureGenerics.DataHandler;
using FeatureGenerics.ViewModel;
using Utility;

namespace FeatureClo
{
    class CloDataHandler : FeatureDataHandlerBase, IFileDataHandler
    {
        public CloDataHandler(CLOViewModel model)
          : base(model, FeatureSet.Clo)
        {
        }

        private CLOViewModelData Data => (CLOViewModelData) Model;

        /// <summary>
        /// Target for values received from the device, kept apart from Model so reads do not
        /// overwrite the values being edited.
        /// </summary>
        private CLOViewModelData TempData => (CLOViewModelData) TempModel;

        public bool IsDataValidForSaving()
        {
            return Model.IsValid;
        }

        //=========================================================================================

        public FeatureData GetFeatureData(bool allowSaving)
        {
            var featureData = new FeatureData(FeatureId, Model.FeatureIdExtension, Model.FeatureVersion);
            // An invalid model still yields a FeatureData object, but with an empty ItemData,
            // after the error is reported.
            var hasError = !Model.IsValid;
            if (hasError)
            {
                InvokeErrorMessage(String.Format(FeatureGenericStrings.DataHandler_Error_FeatureDataIsInvalid, FeatureId), null);
                return featureData;
            }

            var enabledTable = new DataTable();
            enabledTable.Columns.Add(FeatureSet.Clo.Enabled, typeof(bool));
            enabledTable.Rows.Add(Model.FeatureEnabled);
            featureData.ItemData.Add(FeatureSet.Clo.Enabled, new FeatureItemData
            {
                ItemName = FeatureSet.Clo.Enabled,
                FeatureData = enabledTable
            });

            DataTable scheduleData = GetData();
            featureData.ItemData.Add(FeatureSet.Clo.Values, new FeatureItemData
            {
                ItemName = FeatureSet.Clo.Values,
                FeatureData = scheduleData
            });

            return featureData;
        }

        //=========================================================================================

        public FeatureViewModel SetFeatureData(FeatureData data, bool allowLoadingEnabled,
                                               bool allowLoadingConfiguration)
        {
            // Both items must be present; with either missing the error is reported and null is
            // returned, leaving the current model untouched.
            var hasData = data.ItemData.ContainsKey(FeatureSet.Clo.Enabled) && data.ItemData.ContainsKey(FeatureSet.Clo.Values);
            if (!hasData)
            {
                InvokeErrorMessage(String.Format(FeatureGenericStrings.DataHandler_Error_WhileLoadingFeatureValues, FeatureId), null);
                return null;
            }
            // Loading works on a clone, so the live model only changes if the caller adopts the
            // returned instance.
            var model = (CLOViewModelData) Data.Clone();

            var enableData = data.ItemData[FeatureSet.Clo.Enabled];
            // Expects the Enabled table to hold at least one row with a boolean in that column.
            model.FeatureEnabled = (bool) enableData.FeatureData.Rows[0][FeatureSet.Clo.Enabled];

            var scheduleData = data.ItemData[FeatureSet.Clo.Values];
            SetData(scheduleData.FeatureData, model);
            model.Validate();

            return model;
        }

        public override void ReadConfiguration()
        {
            ExecuteReadWriteFunction(ReadValues, FeatureSet.Clo.Values);
        }

        public override void ReadEnabled()
        {
            ExecuteReadWriteFunction(ReadEnabledFlag, FeatureSet.Clo.Enabled);
        }

        public override void WriteConfiguration()
        {
            var data = GetData();

            var scenes = new List<CloScene>();
            // Reuses GetData so the written scenes get the same division by the step value as
            // exported feature data, and a zero step throws before anything is written.
            foreach (DataRow row in data.Rows)
                scenes.Add(new CloScene((int) row[FeatureSet.Clo.TargetDimTime], (int) row[FeatureSet.Clo.TargetDimLevel]));
            ExecuteReadWriteFunction(() => ((CloScript) Script).WriteValues(scenes, WriteNode), FeatureSet.Clo.Values);
        }

        public override void WriteEnabled()
        {
            ExecuteReadWriteFunction(WriteEnabledFlag, FeatureSet.Clo.Enabled);
        }

        /// <summary>
        /// Only the Enabled and Values items are handled; any other feature name is fetched from
        /// the script and ignored.
        /// </summary>
        public override void HandleFeatureDataReceived(string featureName)
        {
            DataTable aux = Script.GetData(featureName);
            if (featureName == FeatureSet.Clo.Enabled)
            {
                TempData.FeatureEnabled = (bool) aux.Rows[0][FeatureSet.Clo.Enabled];
            }
            else if (featureName == FeatureSet.Clo.Values)
            {
                SetData(aux, TempData);
            }
        }

        private DataTable GetData()
        {
            var model = (CLOViewModel) Model;

            // Checked before building the table because the step value is the divisor below.
            if (model.StepValue == 0)
                throw new InvalidOperationException("Step value must be greater than zero");

            var data = new DataTable();
            data.Columns.Add(FeatureSet.Clo.TargetDimTime, typeof(int));
            data.Columns.Add(FeatureSet.Clo.TargetDimLevel, typeof(int));
            foreach (var scene in model.Schedule.Parameters)
            {
                DataRow row = data.NewRow();
                // Working hours are stored in step units with integer division, so 250 hours with
                // a step of 100 becomes 2.
                row[FeatureSet.Clo.TargetDimTime] = scene.WorkingHours.Value / model.StepValue;
                row[FeatureSet.Clo.TargetDimLevel] = scene.DimLevel.Value;
                data.Rows.Add(row);
            }

            return data;
        }

        private void SetData(DataTable data, CLOViewModelData model)
        {
            if (model.StepValue == 0)
                throw new InvalidOperationException("Step value must be greater than zero");

            // Existing scenes are discarded, so the table replaces the schedule rather than
            // merging with it; an empty table leaves an empty schedule.
            model.Schedule.Parameters.Clear();
            foreach (DataRow row in data.Rows)
            {
                // Reverses the export scaling: a stored 2 with a step of 100 becomes 200 hours.
                var hours = (int) row[FeatureSet.Clo.TargetDimTime] * model.StepValue;
                var dimLevel = (int) row[FeatureSet.Clo.TargetDimLevel];
                var scene = new CLOScene(model.StepValue, model.MaxBurningHours, model.MaxDimLevel);

                // The bounds are set before the values, so each value is assigned against the
                // model's maximum burning hours and maximum dim level, with zero as the minimum.
                scene.WorkingHours.Max = model.MaxBurningHours;
                scene.WorkingHours.Min = 0;
                scene.DimLevel.Max = model.MaxDimLevel;
                scene.DimLevel.Min = 0;
                scene.WorkingHours.Value = hours;
                scene.DimLevel.Value = dimLevel;

                model.Schedule.Parameters.Add(scene);
            }
        }

        private void ReadValues()
        {
            // Script is cast to CloScript here, as in the other read and write helpers, because
            // these calls are made on CloScript.
            var script = (CloScript) Script;
            script.ReadValues(ReadNode);
        }

        private void ReadEnabledFlag()
        {
            var script = (CloScript) Script;
            script.ReadEnabled(ReadNode);
        }

        private void WriteEnabledFlag()
        {
            var script = (CloScript) Script;
            script.WriteEnabled(Data.FeatureEnabled, WriteNode);
        }
    }
}
