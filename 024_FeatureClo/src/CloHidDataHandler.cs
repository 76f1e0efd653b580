/*
 * Converts the feature's Enabled flag between a view model and a one-row DataTable for saving and
 * loading files, and drives device reads and writes through a script that queues one action per
 * network node. The handler asks the script to queue a read or write. The script clears the
 * matching table and then queues a call to an abstract method that a concrete subclass implements,
 * and that subclass can fill the table through AddEnabledRow. When data arrives,
 * HandleFeatureDataReceived copies Enabled into the temporary model and clears Reset. Only Enabled
 * goes into file data, and Reset goes to the device only when it is true.
 */
using System.Data;

using CommLayer;
using DeviceLayerInterface;
using FeatureClo;
using FeatureGenerics;
using FeatureGenerics.DataHandler;
using FeatureGenerics.Scripts;
using FeatureGenerics.ViewModel;
using NetworkLayout;
using Utility;
using CommLayerInterface;

// ********************************** FeatureCloH DataHandler Definition ********************************** //
internal class CloHidDataHandler : FeatureDataHandlerBase, IFileDataHandler {
    public CloHidDataHandler(CloHidViewModel model)
      : base(model, FeatureSet.CloHid) {
    }

    private CloHidViewModelData model {
        get {
            return (CloHidViewModelData)base.Model;
        }
    }

    private CloHidViewModelData tempModel {
        get {
            return (CloHidViewModelData)base.TempModel;
        }
    }

    public bool IsDataValidForSaving() {
        return base.Model.IsValid;
    }

    public FeatureData GetFeatureData(bool allowSaving) {
        FeatureData featureData = new FeatureData(base.FeatureId, base.Model.FeatureIdExtension, base.Model.FeatureVersion);


        // For an invalid model an error is reported, and the returned FeatureData carries only
        // identity and version with no items, so callers get an empty item set rather than null.
        if(base.Model.IsValid == false) {
            string errorMsg = string.Format(FeatureGenericStrings.DataHandler_Error_FeatureDataIsInvalid, base.FeatureId);
            base.InvokeErrorMessage(errorMsg, null);

            return featureData;
        }


        //  .Enabled.
        //
        DataTable tableEnabled = new DataTable();
        // The column name and the item key are the same constant, and SetFeatureData relies on
        // that when it looks up the item and reads the value by column name.
        tableEnabled.Columns.Add(FeatureSet.CloHid.Enabled, typeof(bool));
        tableEnabled.Rows.Add(base.Model.FeatureEnabled);

        FeatureItemData itemDataEnabled = new FeatureItemData() {
            ItemName = FeatureSet.CloHid.Enabled,
            FeatureData = tableEnabled
        };

        featureData.ItemData.Add(itemDataEnabled.ItemName, itemDataEnabled);




        return featureData;
    }



    public FeatureViewModel SetFeatureData(FeatureData data, bool allowLoadingEnabled, bool allowLoadingConfiguration) {
        //  We need to create a new model instance, fill it and return it. We cannot change the properties of our current model instance, 
        //  because if we did this, the user’s changes would be lost.
        //
        if(data.ItemData.ContainsKey(FeatureSet.CloHid.Enabled) == false) {
            string message = string.Format(FeatureGenericStrings.DataHandler_Error_WhileLoadingFeatureValues, base.FeatureId);
            base.InvokeErrorMessage(message, null);

            return null;
        }



        // The new model starts from a clone of the current one, and only FeatureEnabled is
        // replaced below.
        CloHidViewModelData newModel = (CloHidViewModelData)this.model.Clone();


        FeatureItemData itemDataEnabled = data.ItemData[FeatureSet.CloHid.Enabled];

        // This assumes the item's table has at least one row whose Enabled column holds a bool,
        // because only the presence of the item key is checked above.
        newModel.FeatureEnabled = (bool)itemDataEnabled.FeatureData.Rows[0][FeatureSet.CloHid.Enabled];



        newModel.Validate();


        return newModel;
    }

    #region IDataHandlerBase Members

    public override void ReadEnabled() {
        base.ExecuteReadWriteFunction(() => ((CloHidScript)base.Script).QueueReadEnabled(base.ReadNode), FeatureSet.CloHid.Enabled);
    }

    public override void WriteConfiguration() {
        // Reset is sent only when it is true, so with Reset false this method queues nothing.
        if(this.model.Reset.Value == true) {
            base.ExecuteReadWriteFunction(() => ((CloHidScript)base.Script).QueueWriteReset(this.model.Reset.Value, base.WriteNode), FeatureSet.CloHid.ResetEnabled);
        }
    }

    public override void WriteEnabled() {
        base.ExecuteReadWriteFunction(() => ((CloHidScript)base.Script).QueueWriteEnabled(base.Model.FeatureEnabled, base.WriteNode), FeatureSet.CloHid.Enabled);
    }

    public override void HandleFeatureDataReceived(string featureName) {
        if(featureName == FeatureSet.CloHid.Enabled) {
            DataTable dataTable = base.Script.GetData(featureName);
            this.tempModel.FeatureEnabled = (bool)dataTable.Rows[0][FeatureSet.CloHid.Enabled];


            // Whenever Enabled data arrives, the temporary model's Reset goes back to false.
            this.tempModel.Reset.Value = false;
            return;
        }
    }
    #endregion
}


// ********************************** FeatureCloH Script Definition ********************************** //
internal abstract class CloHidScript : FeatureScript {

    protected abstract void ReadEnabled(NetworkNode node);
    protected abstract void HandleMessage(CommunicationMessage message);
    protected abstract void SendEnabled(bool enabled, NetworkNode node);
    protected abstract void SendReset(bool reset, NetworkNode node);

    protected CloHidScript(CommLayer.ICommunicationManager commManager)
      : base(commManager) {

        // The constructor registers two tables in base.FeatureData, keyed by the Enabled and
        // ResetEnabled names. The Queue methods index them by those keys, so both must exist
        // before any queue call.
        DataTable dataTableEnabled = new DataTable(FeatureSet.CloHid.Enabled);


        //  Setup the feature tables in our derived FeatureScript class with the specific feature values
        //

        //  Setup - .Enabled. 
        //
        dataTableEnabled.Columns.Add(FeatureSet.CloHid.Enabled, typeof(bool));
        base.FeatureData.Add(FeatureSet.CloHid.Enabled, dataTableEnabled);


        //  Setup - .ResetEnabled. 
        //
        DataTable dataTableResetEnabled = new DataTable(FeatureSet.CloHid.ResetEnabled);
        dataTableResetEnabled.Columns.Add(FeatureSet.CloHid.ResetEnabled, typeof(bool));
        base.FeatureData.Add(FeatureSet.CloHid.ResetEnabled, dataTableResetEnabled);
    }

    internal void QueueReadEnabled(NetworkNode node) {
        // Clearing first removes rows left from an earlier transfer before the new action is
        // queued.
        base.FeatureData[FeatureSet.CloHid.Enabled].Clear();
        // The lambda captures node, so the subclass's ReadEnabled runs against that same node when
        // the queued action executes.
        base.QueueAction(() => this.ReadEnabled(node), FeatureSet.CloHid.Enabled, ReadWriteStatus.Read, node);
    }

    internal void QueueWriteEnabled(bool enabled, NetworkNode node) {
        base.FeatureData[FeatureSet.CloHid.Enabled].Clear();
        base.QueueAction(() => this.SendEnabled(enabled, node), FeatureSet.CloHid.Enabled, ReadWriteStatus.Write, node);
    }

    internal void QueueWriteReset(bool reset, NetworkNode node) {
        base.FeatureData[FeatureSet.CloHid.ResetEnabled].Clear();
        base.QueueAction(() => this.SendReset(reset, node), FeatureSet.CloHid.ResetEnabled, ReadWriteStatus.Write, node);
    }

    /// <summary>
    /// Rows are appended without clearing, and clearing is left to the Queue methods.
    /// </summary>
    protected void AddEnabledRow(bool enabled) {
        base.FeatureData[FeatureSet.CloHid.Enabled].Rows.Add(enabled);
    }
}
