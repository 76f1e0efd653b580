/*
 * Moves the two-channel fast fade time and dimming curve settings between a Dali207DCViewModelData
 * model, FeatureData item tables and the device script. SetFeatureData and GetFeatureData convert
 * to and from two named items whose one-row tables hold fade time then dimming curve, with
 * CreateDataSet building the tables for saving. WriteConfiguration sends each channel as a
 * two-byte array. ReadConfiguration only asks the script to read, and HandleFeatureDataReceived
 * later copies the received values into TempModel.
 */
using System.Data;
using System.Linq;
using FeatureDali207DC;
using FeatureGenerics;
using FeatureGenerics.DataHandler;
using FeatureGenerics.ViewModel;
using Utility;

class Dali207DCDataHandler : FeatureDataHandlerBase, IFileDataHandler
{
    public Dali207DCDataHandler(FeatureViewModel viewModel) : base(viewModel, FeatureSet.Dali207DC)
    {
    }

    /// <summary>
    /// Both properties cast the base models, so a base model of another type throws
    /// InvalidCastException on access.
    /// </summary>
    private Dali207DCViewModelData Model => (Dali207DCViewModelData) base.Model;
    private Dali207DCViewModelData TempModel => (Dali207DCViewModelData) base.TempModel;

    public bool IsDataValidForSaving()
    {
        return Model.IsValid;
    }

    public FeatureViewModel SetFeatureData(FeatureData data, bool allowLoadingEnabled, bool allowLoadingConfiguration)
    {
        // When either channel item is missing, an error message is raised and null is returned
        // without reading any values.
        if (!TrySetFeatureData(data))
        {
            InvokeErrorMessage(string.Format(FeatureGenericStrings.DataHandler_Error_WhileLoadingFeatureValues,
                base.FeatureId));
            return null;
        }

        // Loaded values go into a clone, so Model itself is not changed here; with
        // allowLoadingConfiguration false the clone keeps Model's current values.
        var tempClonedConfiguration = (Dali207DCViewModelData) Model.Clone();
        if (allowLoadingConfiguration)
        {
            // Events are held back while the four values are set and resumed once all are in
            // place.
            tempClonedConfiguration.SuspendEvents();
            {
                var data1 = data.ItemData[FeatureSet.Dali207DC.Channel1Dali207DC];
                // Cells are read by position, fade time at index 0 and curve at index 1, matching
                // the column order CreateDataSet writes; the unboxing casts need each cell to hold
                // a byte or they throw InvalidCastException.
                tempClonedConfiguration.FastFadeTime.Value =
                    (byte) data1.FeatureData.Rows[0].ItemArray[0];
                tempClonedConfiguration.DimmingCurve.Value =
                    (byte) data1.FeatureData.Rows[0].ItemArray[1];
                var data2 = data.ItemData[FeatureSet.Dali207DC.Channel2Dali207DC];
                tempClonedConfiguration.FastFadeTime2.Value =
                    (byte) data2.FeatureData.Rows[0].ItemArray[0];
                tempClonedConfiguration.DimmingCurve2.Value =
                    (byte) data2.FeatureData.Rows[0].ItemArray[1];
            }
            tempClonedConfiguration.ResumeEvents();
        }

        tempClonedConfiguration.Validate();
        return tempClonedConfiguration;
    }

    public FeatureData GetFeatureData(bool allowSaving)
    {
        var data = new FeatureData(base.FeatureId, base.Model.FeatureIdExtension, base.Model.FeatureVersion);
        // An invalid model yields a FeatureData with no items after the error message, and so does
        // allowSaving set to false.
        if (!Model.IsValid)
        {
            InvokeErrorMessage(string.Format(FeatureGenericStrings.DataHandler_Error_FeatureDataIsInvalid, base.FeatureId));
            return data;
        }

        if (allowSaving)
        {
            // Each CreateDataSet call builds both tables; the first item keeps table 0 (channel 1)
            // and the second item keeps table 1 (channel 2).
            var dataSet1 = CreateDataSet(Model);
            var firstItem = new FeatureItemData
            {
                ItemName = FeatureSet.Dali207DC.Channel1Dali207DC,
                FeatureData =  dataSet1.Tables[0]
            };
            data.ItemData.Add(firstItem.ItemName, firstItem);

            var dataSet2 = CreateDataSet(Model);
            var secondItem = new FeatureItemData
            {
                ItemName = FeatureSet.Dali207DC.Channel2Dali207DC,
                FeatureData = dataSet2.Tables[1]
            };
            data.ItemData.Add(secondItem.ItemName, secondItem);
        }
        return data;
    } 

    private DataSet CreateDataSet(Dali207DCViewModelData concreteModel)
    {
        // Table 0 holds channel 1 and table 1 holds channel 2, each with one row of fade time then
        // curve. Both tables use the same column names, so the channels are told apart by table,
        // not by column.
        var dataTable = new DataTable(FeatureSet.Dali207DC.Channel1Dali207DC);
        dataTable.Columns.Add(FeatureSet.Dali207DC.Channel1FastFadeTime, typeof(byte));
        dataTable.Columns.Add(FeatureSet.Dali207DC.Channel1DimmingCurve, typeof(byte));
        dataTable.Rows.Add(concreteModel.FastFadeTime.Value, concreteModel.DimmingCurve.Value);
        var dataSet = new DataSet();
        dataSet.Tables.Add(dataTable);
        var dataTable2 = new DataTable(FeatureSet.Dali207DC.Channel2Dali207DC);
        dataTable2.Columns.Add(FeatureSet.Dali207DC.Channel1FastFadeTime, typeof(byte));
        dataTable2.Columns.Add(FeatureSet.Dali207DC.Channel1DimmingCurve, typeof(byte));
        dataTable2.Rows.Add(concreteModel.FastFadeTime2.Value, concreteModel.DimmingCurve2.Value);
        dataSet.Tables.Add(dataTable2);
        return dataSet;
    }

    public override void ReadConfiguration()
    {
        var script = (Dali207DCScript) base.Script;
        // Only starts the read; the values arrive through HandleFeatureDataReceived when the
        // script reports the Values feature.
        base.ExecuteReadWriteFunction(delegate { script.ReadValues(ReadNode); },
            FeatureSet.Dali207DC.Values);
    }

    public override void WriteConfiguration()
    {
        var daliScript = (Dali207DCScript) base.Script;
        // Each array is ordered fade time then curve; channel 1 goes under Values and channel 2
        // under Dali207DCChannelValues in a separate call.
        var firstData = new byte[2];
        firstData[0] = Model.FastFadeTime.Value;
        firstData[1] = Model.DimmingCurve.Value;
        base.ExecuteReadWriteFunction(delegate { daliScript.WriteValues(firstData, WriteNode); },
            FeatureSet.Dali207DC.Values);

        var secondData = new byte[2];
        secondData[0] = Model.FastFadeTime2.Value;
        secondData[1] = Model.DimmingCurve2.Value;
        base.ExecuteReadWriteFunction(delegate { daliScript.WriteChannelValues(secondData, WriteNode); },
            FeatureSet.Dali207DC.Dali207DCChannelValues);
    }

    public override void HandleFeatureDataReceived(string featureName)
    {
        // Other feature names are ignored. Each of the four values is fetched from row 0 of its
        // own table by column name and written into TempModel, not Model.
        if (featureName == FeatureSet.Dali207DC.Values)
        {
            var table = base.Script.GetData(FeatureSet.Dali207DC.Channel1FastFadeTime);
            TempModel.FastFadeTime.Value = table.Rows[0].Field<byte>(FeatureSet.Dali207DC.Channel1FastFadeTime);
            table = base.Script.GetData(FeatureSet.Dali207DC.Channel1DimmingCurve);
            TempModel.DimmingCurve.Value = table.Rows[0].Field<byte>(FeatureSet.Dali207DC.Channel1DimmingCurve);
            table = base.Script.GetData(FeatureSet.Dali207DC.Channel2FastFadeTime);
            TempModel.FastFadeTime2.Value = table.Rows[0].Field<byte>(FeatureSet.Dali207DC.Channel2FastFadeTime);
            table = base.Script.GetData(FeatureSet.Dali207DC.Channel2DimmingCurve);
            TempModel.DimmingCurve2.Value = table.Rows[0].Field<byte>(FeatureSet.Dali207DC.Channel2DimmingCurve);
        }
    }

    private static bool TrySetFeatureData(FeatureData data)
    {
        var array = new[]
        {
            FeatureSet.Dali207DC.Channel1Dali207DC,
            FeatureSet.Dali207DC.Channel2Dali207DC
        };
        // Only checks that both channel items exist and sets nothing; data holding just the
        // channel 1 item gives false.
        return array.All(data.ItemData.ContainsKey);
    }
}
