using System;
using System.Collections.Generic;
using System.Data;
using FeatureActiLume.Scripts;
using FeatureActiLume.ViewModel;
using FeatureGenerics;
using FeatureGenerics.DataHandler;
using FeatureGenerics.ViewModel;
using Utility;

namespace FeatureActiLume.DataHandler
{
    #region DataHandler Functions
    internal class ActiLumeSceneDataHandler : FeatureDataHandlerBase, IFileDataHandler
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ActiLumeSceneDataHandler"/> class.
        /// </summary>
        /// <param name="viewModel">Object to store default feature configuration and communicate with
        /// other objects like ConfigurationHandler and ViewModel.</param>
        public ActiLumeSceneDataHandler(ActiLumeSceneViewModel viewModel)
            : base(viewModel, FeatureSet.ActiLumeScene)
        {
        }

        /// <summary>
        /// Feature Model provides access to the actual configurations stored inside the featureModel.
        /// </summary>
        /// <value>The feature view model.</value>
        private ActiLumeSceneViewModelData FeatureModel => (ActiLumeSceneViewModelData)Model;

        /// <summary>
        /// Feature Model provides access to the actual configurations stored inside the duplicated featureModel.
        /// </summary>
        /// <value>The feature view model.</value>
        private ActiLumeSceneViewModelData DuplicatedFeatureModel => (ActiLumeSceneViewModelData)TempModel;

        /// <summary>
        /// check if the current configuration is valid to save.
        /// </summary>
        /// <returns><c>true</c> if all data is valid to save, <c>false</c> otherwise.</returns>
        public bool IsDataValidForSaving()
        {
            return Model.IsValid;
        }

        /// <summary>
        /// Provides feature configuration data based on input. this method for collecting data from UI.
        /// Normally the format is called featureData.
        /// </summary>
        /// <param name="allowSaving">if set to <c>true</c> the method useful for Saving else for RealTime update.</param>
        /// <returns>Collected data</returns>
        public FeatureData GetFeatureData(bool allowSaving)
        {
            FeatureData data = new FeatureData(FeatureId,Model.FeatureIdExtension,Model.FeatureVersion);

            // Invalid data still returns a FeatureData with the id and version but no items.
            // Callers must not treat a returned object as a successful collect.
            if (!Model.IsValid)
            {
                string message = string.Format(
                    FeatureGenericStrings.DataHandler_Error_FeatureDataIsInvalid, FeatureId);

                InvokeErrorMessage(message);

                return data;
            }

            DataTable GroupData = BuildGroupData();
            FeatureItemData NewData = new FeatureItemData();
            NewData.ItemName = FeatureSet.ActiLumeScene.Values;
            // The item is added before its table is set. This works because the dictionary holds
            // the same object that is assigned below.
            data.ItemData.Add(NewData.ItemName, NewData);
            NewData.FeatureData = GroupData;
            return data;
        }

        /// <summary>
        /// Sets the configuration data for the feature. This method is for preloading data.
        /// Normally the format is called featureData.
        /// </summary>
        /// <param name="data">The data to be preloaded.</param>
        /// <param name="allowLoadingEnabled">if set to <c>true</c> [allow loading enabled].</param>
        /// <param name="allowLoadingConfiguration">if set to <c>true</c> [allow loading configuration].</param>
        /// <returns>the updated view model data</returns>
        public FeatureViewModel SetFeatureData(FeatureData data, bool allowLoadingEnabled, bool allowLoadingConfiguration)
        {
            // Data without this feature's item key is rejected with an error message and null,
            // rather than an exception.
            if (!data.ItemData.ContainsKey(FeatureSet.ActiLumeScene.Values))
            {
                string message = string.Format(
                    FeatureGenericStrings.DataHandler_Error_FeatureDataIsInvalid, FeatureId);

                InvokeErrorMessage(message);

                return null;
            }

            // The live model is cloned so that a failed or partial load leaves it untouched. The
            // caller receives the filled and validated copy.
            ActiLumeSceneViewModelData featureData = (ActiLumeSceneViewModelData)FeatureModel.Clone();
            FeatureItemData itemData = data.ItemData[FeatureSet.ActiLumeScene.Values];
            BuildScheduleFromGroupData(itemData.FeatureData, featureData);
            featureData.Validate();
            return featureData;
        }

        /// <summary>
        /// Resets the configuration by sending the scene command to the write node.
        /// </summary>
        public override void ResetConfiguration()
        {
            ActiLumeSceneScript sceneScript = (ActiLumeSceneScript)Script;

            ExecuteReadWriteFunction(
                () =>
                {
                    // Reset sends only the current scene number to the write node and does not
                    // send any group values.
                    sceneScript.QueueSceneCommand(FeatureModel.Scene, this.WriteNode);
                },
                FeatureSet.ActiLumeScene.Values);
        }

        /// <summary>
        /// Reads the configuration by queuing the scene setup on the read node.
        /// </summary>
        public override void ReadConfiguration()
        {
            ActiLumeSceneScript sceneScript = (ActiLumeSceneScript)Script;

            ExecuteReadWriteFunction(
                () =>
                {
                    // The read result arrives later through HandleFeatureDataReceived and lands in
                    // the duplicated model.
                    sceneScript.QueueSceneSetup(FeatureModel.Scene, this.ReadNode);
                },
                FeatureSet.ActiLumeScene.Values);
        }

        /// <summary>
        /// Writes the configuration.
        /// </summary>
        public override void WriteConfiguration()
        {
            ActiLumeSceneScript sceneScript = (ActiLumeSceneScript)Script;

            ExecuteReadWriteFunction(
                () =>
                {
                    // The scene list is built when the queued action runs, so it reflects the
                    // model at that moment.
                    sceneScript.QueueSceneDataWrites(BuildSceneFromFeatureData(), FeatureModel.Scene, this.WriteNode);
                },
                FeatureSet.ActiLumeScene.Values);
        }

        /// <summary>
        /// Handles received feature data. When the data belongs to this feature, it is loaded
        /// into the duplicated feature model.
        /// </summary>
        /// <param name="featureName">Name of the feature whose data was received</param>
        public override void HandleFeatureDataReceived(string featureName)
        {
            DataTable data = Script.GetData(featureName);
            // Script.GetData is called for every feature name, but only this feature's table is
            // loaded. It goes into the duplicated model, not the live one.
            if (featureName == FeatureSet.ActiLumeScene.Values)
            {
                BuildScheduleFromGroupData(data, DuplicatedFeatureModel);
            }
        }
        /// <summary>
        /// This method collects all the group data from its viewmodel and converts them to a
        /// readable DataTable.
        /// </summary>
        /// <returns>DataTable of grouped data</returns>
        private DataTable BuildGroupData()
        {
            DataTable data = new DataTable();

            // Column names and types must match what BuildScheduleFromGroupData reads with
            // Field<T>. Saved files and device data go through the same reader.
            data.Columns.Add(FeatureSet.ActiLumeScene.GroupDimLevel, typeof(int));
            data.Columns.Add(FeatureSet.ActiLumeScene.GroupEnableDaylight, typeof(bool));
            data.Columns.Add(FeatureSet.ActiLumeScene.GroupOverrideDaylight, typeof(bool));

            // With full functionality off, the table keeps its three columns but has no rows.
            // Loading such a table sets nothing, which matches the zero-row gate applied on the
            // way back in.
            int iMax = FeatureModel.FullFunctionality ? FeatureModel.GroupData.Parameters.Count : 0;

            for (int i = 0; i < iMax; i += 1)
            {
                ActiLumeSceneGroupData groupData = FeatureModel.GroupData.Parameters[i];

                data.Rows.Add(
                    groupData.DimLevel.Value,
                    groupData.EnableDaylight.Value,
                    groupData.OverrideDaylight.Value);
            }

            return data;
        }

        /// <summary>
        /// This method reads the groupdata and converts them into ActiLume readable format.
        /// This converted format is used in sending configurations to devices.
        /// </summary>
        /// <returns>calculated ActiLume scene parameters</returns>
        private List<ActiLumeSceneData> BuildSceneFromFeatureData()
        {
            List<ActiLumeSceneData> data = new List<ActiLumeSceneData>();

            // Unlike BuildGroupData, this ignores FullFunctionality, so a write always sends every
            // group. For example, three groups produce three scene entries even when the saved
            // table would have none.
            foreach (ActiLumeSceneGroupData groupData in FeatureModel.GroupData.Parameters)
            {
                ActiLumeSceneData sceneData = new ActiLumeSceneData();

                sceneData.DimLevel = groupData.DimLevel.Value;
                sceneData.EnableDaylight = groupData.EnableDaylight.Value;
                sceneData.OverrideDaylight = groupData.OverrideDaylight.Value;

                data.Add(sceneData);
            }

            return data;
        }

        /// <summary>
        /// This method reads the configuration data from device and converts them into featureModel format.
        /// </summary>
        /// <param name="groupData">The group data recieved.</param>
        /// <param name="model">The model to update.</param>
        private void BuildScheduleFromGroupData(DataTable groupData, ActiLumeSceneViewModelData model)
        {
            // FullFunctionality is read from the live FeatureModel, not from the model being
            // filled, so a clone or the duplicated model is gated by the live flag. When it is
            // false, no rows are applied and the target keeps its existing values.
            int iMax = FeatureModel.FullFunctionality ? groupData.Rows.Count : 0;

            for (int i = 0; i < iMax; i += 1)
            {
                // Rows map to groups by position, so row i must describe group i. A table with
                // more rows than the model has groups makes the index fail, and fewer rows leave
                // the remaining groups unchanged. Field<int> and Field<bool> throw on a DBNull
                // cell or a column of another type.
                model.GroupData.Parameters[i].DimLevel.Value = groupData.Rows[i].Field<int>(FeatureSet.ActiLumeScene.GroupDimLevel);
                model.GroupData.Parameters[i].EnableDaylight.Value = groupData.Rows[i].Field<bool>(FeatureSet.ActiLumeScene.GroupEnableDaylight);
                model.GroupData.Parameters[i].OverrideDaylight.Value = groupData.Rows[i].Field<bool>(FeatureSet.ActiLumeScene.GroupOverrideDaylight);
            }
        }
    }
    #endregion
}
