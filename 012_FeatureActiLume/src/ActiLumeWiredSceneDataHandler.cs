/*
 * Moves per-group scene settings (dim behavior and dim level) between the view model, a two-column
 * DataTable used in saved feature files, and the scene script that talks to the device. Saving
 * builds the table from the live model. Loading fills and validates a clone, leaving the live
 * model unchanged. Reset, read and write queue script operations for the model's scene through
 * ExecuteReadWriteFunction. Values read back arrive in HandleFeatureDataReceived and are written
 * into TempData rather than Model. Table rows and group parameters are matched by position.
 */
using System.Collections.Generic;
using System.Data;
using FeatureGenerics;
using FeatureGenerics.DataHandler;
using FeatureGenerics.ViewModel;
using FeatureActiLume.Scripts;
using FeatureActiLume.ViewModel;
using Utility;

internal class ActiLumeWiredSceneDataHandler : FeatureDataHandlerBase, IFileDataHandler
{
    /// <summary>
    /// Initializes a new instance of the <see cref="ActiLumeWiredSceneDataHandler" /> class.
    /// </summary>
    public ActiLumeWiredSceneDataHandler(ActiLumeWiredSceneViewModel viewModel)
        : base(viewModel, FeatureSet.ActiLumeWiredScene)
    {
    }

    private ActiLumeWiredSceneViewModelData ViewModelData
    {
        get
        {
            return (ActiLumeWiredSceneViewModelData)Model;
        }
    }

    private ActiLumeWiredSceneViewModelData TempData
    {
        get
        {
            return (ActiLumeWiredSceneViewModelData)TempModel;
        }
    }
    
    #region IFileDataHandler Members

    public bool IsDataValidForSaving()
    {
        return Model.IsValid;
    }

    /// <summary>
    /// If the model is invalid, an error message is raised and a FeatureData with no items is
    /// returned instead of null. The allowSaving argument is not consulted.
    /// </summary>
    public FeatureData GetFeatureData(bool allowSaving)
    {
        var objectToSave = new FeatureData(FeatureId, Model.FeatureIdExtension, Model.FeatureVersion);

        if (!Model.IsValid)
        {
            InvokeErrorMessage(string.Format(FeatureGenericStrings.DataHandler_Error_FeatureDataIsInvalid, FeatureId), null);
            return objectToSave;
        }

        var featureData = TranslateToScenesFeatureData();

        var item = new FeatureItemData();
        item.FeatureData = featureData;
        item.ItemName = FeatureSet.ActiLumeWiredScene.Values;
        objectToSave.ItemData.Add(item.ItemName, item);

        return objectToSave;
    }
    
    /// <summary>
    /// Returns null when the item keyed by the scene values name is missing. Otherwise the caller
    /// gets a validated copy and decides whether to adopt it.
    /// </summary>
    public FeatureViewModel SetFeatureData(FeatureData data, bool allowLoadingEnabled, bool allowLoadingConfiguration)
    {
        var errorMessage = FeatureGenericStrings.DataHandler_Error_FeatureDataIsInvalid;

        if (!data.ItemData.ContainsKey(FeatureSet.ActiLumeWiredScene.Values))
        {
            InvokeErrorMessage(string.Format(errorMessage, FeatureId), null);
            return null;
        }

        // Cloning first means a table that fails validation never alters the current model.
        var clonedModel = (ActiLumeWiredSceneViewModelData)ViewModelData.Clone();

        var featureData = data.ItemData[FeatureSet.ActiLumeWiredScene.Values];

        TranslateToViewModel(featureData.FeatureData, clonedModel);
        clonedModel.Validate();

        return clonedModel;
    }

    #endregion


    #region Overrides of FeatureDataHandlerBase

    /// <summary>
    /// Reset queues a recall of the model's scene instead of writing any default values.
    /// </summary>
    public override void ResetConfiguration()
    {
        var scene = (ActiLumeWiredSceneScript)Script;
        ExecuteReadWriteFunction(() => scene.QueueSceneRecall(ViewModelData.Scene, WriteNode), FeatureSet.ActiLumeWiredScene.Values);
    }

    public override void ReadConfiguration()
    {
        var scene = (ActiLumeWiredSceneScript)Script;
        ExecuteReadWriteFunction(() => scene.QueueSceneChannelReads(ViewModelData.Scene, ReadNode), FeatureSet.ActiLumeWiredScene.Values);
    }

    /// <summary>
    /// Unlike the file path, every group parameter is sent here, whatever FullFunctionality is set
    /// to.
    /// </summary>
    public override void WriteConfiguration()
    {
        var scene = (ActiLumeWiredSceneScript)Script;
        ExecuteReadWriteFunction(() => scene.QueueSceneDataWrites(GroupDataToFeatureData(), ViewModelData.Scene, WriteNode), FeatureSet.ActiLumeWiredScene.Values);
    }

    public override void HandleFeatureDataReceived(string featureName)
    {
        var groupData = Script.GetData(featureName);

        // Data fetched for any other feature name is ignored.
        if (featureName == FeatureSet.ActiLumeWiredScene.Values)
        {
            TranslateToViewModel(groupData, TempData);
        }
    }

    #endregion

    private DataTable TranslateToScenesFeatureData()
    {
        var featureData = new DataTable();

        featureData.Columns.Add(FeatureSet.ActiLumeWiredScene.GroupDimBehavior, typeof(int));
        featureData.Columns.Add(FeatureSet.ActiLumeWiredScene.GroupDimLevel, typeof(int));
        // Without full functionality the table keeps both columns but has no rows. For example, a
        // model with 4 groups saves 0 rows.
        var groupCount = ViewModelData.FullFunctionality ? ViewModelData.GroupData.Parameters.Count : 0;

        for (var i = 0; i < groupCount; i++)
        {
            var data = ViewModelData.GroupData.Parameters[i];
            featureData.Rows.Add(data.DimBehavior.Value, data.DimLevel.Value);
        }

        return featureData;
    }

    private List<ActiLumeWiredSceneData> GroupDataToFeatureData()
    {
        var groups = new List<ActiLumeWiredSceneData>();

        foreach (var groupData in ViewModelData.GroupData.Parameters)
        {
            var data = new ActiLumeWiredSceneData();
            data.GroupDimLevel = groupData.DimLevel.Value;
            data.GroupDimBehavior = groupData.DimBehavior.Value;
            groups.Add(data);
        }

        return groups;
    }

    /// <summary>
    /// FullFunctionality is read from the live model even when the target is a clone or TempData.
    /// The table must not have more rows than the target has group parameters, and parameters
    /// beyond the row count keep their previous values.
    /// </summary>
    private void TranslateToViewModel(DataTable groupData, ActiLumeWiredSceneViewModelData model)
    {
        var groupCount = ViewModelData.FullFunctionality ? groupData.Rows.Count : 0;

        for (var i = 0; i < groupCount; i++)
        {
            // Field<int> expects non-null integer cells in both columns.
            model.GroupData.Parameters[i].DimBehavior.Value = groupData.Rows[i].Field<int>(FeatureSet.ActiLumeWiredScene.GroupDimBehavior);
            model.GroupData.Parameters[i].DimLevel.Value = groupData.Rows[i].Field<int>(FeatureSet.ActiLumeWiredScene.GroupDimLevel);
        }
    }
}
