/*
 * Supplies the PowerBox feature with a script, a view model and a data handler. ReadConfiguration
 * on the handler queues a read on the script. That read clears the script's table and issues four
 * memory-bank reads. TreatMessage decodes each reply as ASCII into a field chosen by the reply's
 * address, and the software-version reply appends one row holding all four strings.
 * HandleFeatureDataReceived then copies the first row of that table into the original model's four
 * values.
 */
using System.Collections.Generic;
using CommLayer;
using CommLayerInterface;
using DeviceLayerInterface;
using FeatureGenerics;
using FeatureGenerics.Interfaces;
using FeatureGenerics.Scripts;
using FeatureGenerics.ViewModel;
using FeaturePowerBox;
using NetworkLayout;
using System.Data;
using FeatureGenerics.DataHandler;
using Utility;

namespace FeaturePowerBox
{
    public class FeaturePowerBox : IFeaturePlugin
    {
        public string FeatureId => FeatureSet.PowerBox.FeatureId;

        public FeatureScript GetScript(string scriptId, ICommunicationManager commManager, object specialParametersObject = null)
        {
            switch (scriptId)
            {
                // Only this id yields a script; any other id returns null.
                case PowerBoxScriptBase.ScriptId:
                    return new PowerBoxScript(commManager);

                default:
                    return null;
            }
        }

        public FeatureViewModel GetViewModel(int featureVersion, string featureId = null, string readableName = null, object specialParametersObject = null)
        {
            // The featureId and readableName arguments are ignored; id and name always come from
            // FeatureSet.PowerBox.
            return new PowerBoxViewModel(FeatureSet.PowerBox.FeatureId, FeatureSet.PowerBox.ShortName, featureVersion);
        }

        public void InitializeViewModel(IDeviceProperties properties, FeatureViewModel viewModel, NetworkNode readNode = null)
        {
        }

        public FeatureDataHandlerBase GetDataHandler(FeatureViewModel viewModel, IFeatures featureSet = null, PrivilegesData privilegesData = null)
        {
            return new PowerBoxDataHandler(viewModel);
        }
    }
}

internal class PowerBoxDataHandler : FeatureDataHandlerBase, IFileDataHandler
{
    private PowerBoxViewModelData OriginalModel => (PowerBoxViewModelData)TempModel;

    private PowerBoxViewModelData CurrentModel => (PowerBoxViewModelData)Model;

    internal PowerBoxDataHandler(FeatureViewModel viewModel) : base(viewModel, FeatureSet.PowerBox)
    {
    }
    
    /// <summary>
    /// The data and both flags are not used; the result is a clone of the current model.
    /// </summary>
    public FeatureViewModel SetFeatureData(FeatureData data, bool allowLoadingEnabled, bool allowLoadingConfiguration)
    {
        return (PowerBoxViewModelData)CurrentModel.Clone();
    }

    public FeatureData GetFeatureData(bool allowSaving)
    {
        // The result carries only id, extension and version. An invalid model first raises an
        // error message, and either way the same object is returned.
        var featureData = new FeatureData(FeatureId, Model.FeatureIdExtension, Model.FeatureVersion);
        
        if (!Model.IsValid)
        {
            InvokeErrorMessage(string.Format(FeatureGenericStrings.DataHandler_Error_FeatureDataIsInvalid, FeatureId));
            return featureData;
        }
        
        
        return featureData;
    }

    public bool IsDataValidForSaving()
    {
        return Model.IsValid;
    }

    public override void ReadConfiguration()
    {
        var powerBoxScript = (PowerBoxScriptBase)Script;
        // The read is registered under DeviceInfo, the same key under which the script stores its
        // table.
        ExecuteReadWriteFunction(() => powerBoxScript.QueueDeviceInfoRead(ReadNode), FeatureSet.PowerBox.DeviceInfo);
    }

    public override void HandleFeatureDataReceived(string featureName)
    {
        var powerBoxData = Script.GetData(featureName);
        // Reads only row 0, and the indexer throws if the table has no rows yet.
        OriginalModel.SerialNumber.Value = (string)powerBoxData.Rows[0][FeatureSet.PowerBox.SerialNumber];
        OriginalModel.CommercialDesignation10Nc.Value = (string)powerBoxData.Rows[0][FeatureSet.PowerBox.CommercialDesignation10Nc];
        OriginalModel.CommercialDesignationLlc.Value = (string)powerBoxData.Rows[0][FeatureSet.PowerBox.CommercialDesignationLlc];
        OriginalModel.SwVersion.Value = (string)powerBoxData.Rows[0][FeatureSet.PowerBox.SwVersion];
    }
}

internal abstract class PowerBoxScriptBase : FeatureScript
{
    internal const string ScriptId = "PowerBoxScript";

    /// <summary>
    /// The four columns are added in the same order in which AddDeviceInfoRow passes its values,
    /// because Rows.Add fills columns by position.
    /// </summary>
    protected PowerBoxScriptBase(ICommunicationManager commManager) : base(commManager)
    {
        //create DataTable
        var powerBoxDataTable = new DataTable(FeatureSet.PowerBox.FeatureId);
        
        //add columns to the DataTable
        powerBoxDataTable.Columns.Add(FeatureSet.PowerBox.SerialNumber, typeof(string));
        powerBoxDataTable.Columns.Add(FeatureSet.PowerBox.CommercialDesignation10Nc, typeof(string));
        powerBoxDataTable.Columns.Add(FeatureSet.PowerBox.CommercialDesignationLlc, typeof(string));
        powerBoxDataTable.Columns.Add(FeatureSet.PowerBox.SwVersion, typeof(string));
        
        //add Datatable to FeatureData dictionary
        FeatureData.Add(FeatureSet.PowerBox.DeviceInfo, powerBoxDataTable);
    }

    internal void QueueDeviceInfoRead(NetworkNode node)
    {
        // Clearing before queuing drops rows from earlier reads, so row 0 comes from this read.
        FeatureData[FeatureSet.PowerBox.DeviceInfo].Clear();
        QueueAction(() => this.GetDataFromDevice(node), FeatureSet.PowerBox.DeviceInfo, ReadWriteStatus.ReadActionStarted, node);
    }

    protected abstract void GetDataFromDevice(NetworkNode node);

    protected void AddDeviceInfoRow(string serialNumber, string commercialDesignation10Nc, string commercialDesignationLlc, string swVersion)
    {
        // Values map to columns by position, so the argument order must match the column order in
        // the constructor.
        FeatureData[FeatureSet.PowerBox.DeviceInfo].Rows.Add(serialNumber, commercialDesignation10Nc, commercialDesignationLlc, swVersion);
    }
}

internal class PowerBoxScript : PowerBoxScriptBase
{

    /// <summary>
    /// TreatMessage routes each reply by comparing message.Addr with these offsets, so they must
    /// stay distinct.
    /// </summary>
    private const byte SERIAL_NUMBER_ADDRESS = 0x04;
    private const byte COMMERCIAL_DESIGNATION10_NC_ADDRESS = 0x10;
    private const byte COMMERCIAL_DESIGNATIONLLC_ADDRESS = 0x20;
    private const byte SWVERSION_ADDRESS = 0x39;
    private const ushort POWERBOX_MB = 0x5400;

    private string _serialNumber;
    private string _10Nc;
    private string _llc;
    private string _swVersion;

    internal PowerBoxScript(ICommunicationManager commManager) : base(commManager)
    {
    }

    public override List<ushort> UsedMemoryBanks()
    {
        // Only this bank is used.
        return new List<ushort>() { POWERBOX_MB };
    }

    protected override void GetDataFromDevice(NetworkNode node)
    {
        //first start reading the serial number
        ClearAllData();
        // Lengths are in bytes. The serial number spans 0x04 to 0x0F, the 10Nc designation 0x10 to
        // 0x1F, the LLC designation 0x20 to 0x2F, and the software version 0x39 to 0x44. A row
        // holds all four strings only if the software-version reply is handled after the other
        // three.
        ReadMemoryBank(POWERBOX_MB, SERIAL_NUMBER_ADDRESS, 12, TreatMessage, node);
        ReadMemoryBank(POWERBOX_MB, COMMERCIAL_DESIGNATION10_NC_ADDRESS, 16, TreatMessage, node);
        ReadMemoryBank(POWERBOX_MB, COMMERCIAL_DESIGNATIONLLC_ADDRESS, 16, TreatMessage, node);
        ReadMemoryBank(POWERBOX_MB, SWVERSION_ADDRESS, 12, TreatMessage, node);
    }

    private void TreatMessage(CommLayerInterface.CommunicationMessage message)
    {
        var address = message.Addr;
        

        if (address == SERIAL_NUMBER_ADDRESS)
        {
            // The whole payload is decoded without trimming, so every received byte, zeros
            // included, becomes a character.
            _serialNumber = System.Text.Encoding.ASCII.GetString(message.Data);
            return;
        }
        else if (address == COMMERCIAL_DESIGNATIONLLC_ADDRESS)
        {
            _llc = System.Text.Encoding.ASCII.GetString(message.Data);
            return;
        }
        else if (address == COMMERCIAL_DESIGNATION10_NC_ADDRESS)
        {
            _10Nc = System.Text.Encoding.ASCII.GetString(message.Data);
            return;
        }
        else if (address == SWVERSION_ADDRESS)
        {
            // Only this branch falls through to AddDeviceInfoRow; the other branches return early.
            _swVersion = System.Text.Encoding.ASCII.GetString(message.Data);
        }
        else
        {
            // Replies from any other address are ignored.
            return;
        }

        //at the end, give the data to the feature script
        AddDeviceInfoRow(_serialNumber, _10Nc, _llc, _swVersion);
    }

    private void ClearAllData()
    {
        // Resetting to empty strings means a field whose reply has not arrived goes into the row
        // as "" rather than null.
        _serialNumber = string.Empty;
        _10Nc = string.Empty;
        _llc = string.Empty;
        _swVersion = string.Empty;
    }
}
