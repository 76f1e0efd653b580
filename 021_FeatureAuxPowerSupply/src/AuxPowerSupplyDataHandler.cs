/*
 * Moves the single aux supply voltage byte between the view model, stored FeatureData and the
 * device script. SetFeatureData and GetFeatureData convert between the model and a one-row,
 * one-column byte table keyed by the voltage item name. ReadConfiguration and WriteConfiguration
 * hand the script a parameterless Action through the base read/write runner under the Values
 * feature name. Values read from the device come back through HandleFeatureDataReceived into
 * TempModel, not Model.
 */
using FeatureAuxPowerSupply;
using FeatureGenerics;
using FeatureGenerics.DataHandler;
using FeatureGenerics.ViewModel;
using System;
using System.Data;
using Utility;

internal class AuxPowerSupplyDataHandler : FeatureDataHandlerBase, IFileDataHandler
{
    public AuxPowerSupplyDataHandler(FeatureViewModel viewModel) : base(viewModel, FeatureSet.AuxPowerSupply)
    {
    }

    private AuxPowerSupplyViewModelData ModelData
    {
        get
        {
            return (AuxPowerSupplyViewModelData)base.Model;
        }
    }

    private AuxPowerSupplyViewModelData TempModelData
    {
        get
        {
            return (AuxPowerSupplyViewModelData)base.TempModel;
        }
    }

    public bool IsDataValidForSaving()
    {
        return base.Model.IsValid;
    }

    public FeatureViewModel SetFeatureData(FeatureData data, bool allowLoadingEnabled, bool allowLoadingConfiguration)
    {
        FeatureItemData featureItemData;
        // The load works on a clone, so Model is left unchanged and the caller gets a new
        // instance; allowLoadingEnabled is not read.
        AuxPowerSupplyViewModelData auxPowerSupplyViewModelData = (AuxPowerSupplyViewModelData)this.ModelData.Clone();
        if (allowLoadingConfiguration)
        {
            // The voltage is assigned while the clone's events are suspended, and they are resumed
            // right after.
            auxPowerSupplyViewModelData.SuspendEvents();
            featureItemData = data.ItemData[FeatureSet.AuxPowerSupply.AuxSupplyVoltage];
            // Rows[0] throws if the stored table is empty, and the unboxing cast throws unless the
            // cell holds a byte.
            auxPowerSupplyViewModelData.AuxSupplyVoltage.Value = (byte)featureItemData.FeatureData.Rows[0][FeatureSet.AuxPowerSupply.AuxSupplyVoltage];
            auxPowerSupplyViewModelData.ResumeEvents();
        }
        // Validation runs even when loading is skipped, so the returned clone always carries a
        // freshly computed validity.
        auxPowerSupplyViewModelData.Validate();
        return auxPowerSupplyViewModelData;
    }

    public FeatureData GetFeatureData(bool allowSaving)
    {
        FeatureData featureData = new FeatureData(base.FeatureId, base.Model.FeatureIdExtension, base.Model.FeatureVersion);
        FeatureItemData featureItemData;
        // An invalid model is reported and yields a FeatureData with identity fields but no items;
        // allowSaving false yields the same empty result.
        if (!this.ModelData.IsValid)
        {
            string message = string.Format(FeatureGenericStrings.DataHandler_Error_FeatureDataIsInvalid, this.FeatureId);
            base.InvokeErrorMessage(message, null);
            return featureData;
        }
        if (allowSaving)
        {
            // This shape matches the script's table and what SetFeatureData reads: a table and
            // column both named after the voltage item, holding one byte row.
            DataTable dataTable = new DataTable(FeatureSet.AuxPowerSupply.AuxSupplyVoltage);
            dataTable.Columns.Add(FeatureSet.AuxPowerSupply.AuxSupplyVoltage, typeof(byte));
            dataTable.Rows.Add(new object[]
            {
                this.ModelData.AuxSupplyVoltage.Value
            });
            featureItemData = new FeatureItemData
            {
                ItemName = FeatureSet.AuxPowerSupply.AuxSupplyVoltage,
                FeatureData = dataTable
            };
            // The key is the item name, the same key SetFeatureData looks up.
            featureData.ItemData.Add(featureItemData.ItemName, featureItemData);
        }
        return featureData;
    }

    public override void ReadConfiguration()
    {
        // The context holds the handler and script so the queued Action needs no parameters;
        // Handler.ReadNode is read only when the Action runs.
        AuxPowerSupplyDataHandler.ReadConfigurationContext context = new AuxPowerSupplyDataHandler.ReadConfigurationContext();
        context.Handler = this;
        context.script = (AuxPowerSupplyScript)base.Script;
        base.ExecuteReadWriteFunction(new Action(context.InvokeReadNode), FeatureSet.AuxPowerSupply.Values);
    }

    public override void WriteConfiguration()
    {
        AuxPowerSupplyDataHandler.WriteConfigurationContext context = new AuxPowerSupplyDataHandler.WriteConfigurationContext();
        context.Handler = this;
        context.script = (AuxPowerSupplyScript)base.Script;
        // This snapshots the current voltage, so later model edits do not change what is written.
        context.values = new byte[1];
        context.values[0] = this.ModelData.AuxSupplyVoltage.Value;
        base.ExecuteReadWriteFunction(new Action(context.InvokeWriteValues), FeatureSet.AuxPowerSupply.Values);
    }

    public override void HandleFeatureDataReceived(string featureName)
    {
        // Notifications for other feature names are ignored.
        if (featureName != FeatureSet.AuxPowerSupply.Values)
        {
            return;
        }
        DataTable data = base.Script.GetData(FeatureSet.AuxPowerSupply.AuxSupplyVoltage);
        // The read value goes to TempModel; an empty table makes Rows[0] throw.
        this.TempModelData.AuxSupplyVoltage.Value = data.Rows[0].Field<byte>(FeatureSet.AuxPowerSupply.AuxSupplyVoltage);
    }

    /// <summary>
    /// Captures state for ReadConfiguration's parameterless Action.
    /// </summary>
    private sealed class ReadConfigurationContext
    {
        public AuxPowerSupplyScript script;

        public AuxPowerSupplyDataHandler Handler;

        internal void InvokeReadNode()
        {
            this.script.ReadNodeValues(this.Handler.ReadNode);
        }
    }

    /// <summary>
    /// Captures the voltage bytes and handler for WriteConfiguration's parameterless Action.
    /// </summary>
    private sealed class WriteConfigurationContext
    {
        public AuxPowerSupplyScript script;

        public byte[] values;

        public AuxPowerSupplyDataHandler Handler;

        internal void InvokeWriteValues()
        {
            this.script.WriteNodeValues(this.values, this.Handler.WriteNode);
        }
    }
}
