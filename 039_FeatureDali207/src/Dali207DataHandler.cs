using DeviceLayerInterface;
using FeatureDali207;
using FeatureGenerics;
using FeatureGenerics.DataHandler;
using FeatureGenerics.ViewModel;
using System.Data;
using System.Linq;
using Utility;

/// <summary>
/// Handles the fast fade time and dimming curve settings for both device reads and writes and
/// settings file save and load.
/// </summary>
internal class Dali207DataHandler : FeatureDataHandlerBase, IFileDataHandler
{
    public Dali207DataHandler(FeatureViewModel viewModel)
        : base(viewModel, FeatureSet.Dali207)
    {
    }

    /// <summary>
    /// Model typed as this feature's view model; the cast throws if the base holds another model
    /// type.
    /// </summary>
    private Dali207ViewModelData DataModel
    {
        get { return (Dali207ViewModelData)Model; }
    }

    /// <summary>
    /// Typed access to TempModel, which device reads fill, not the model being edited.
    /// </summary>
    private Dali207ViewModelData TempDataModel
    {
        get { return (Dali207ViewModelData)TempModel; }
    }

    /// <summary>
    /// Returns a boolean indicating if the data in this instance
    /// is valid for saving.
    /// </summary>
    public bool IsDataValidForSaving()
    {
        return Model.IsValid;
    }

    /// <summary>
    /// Sets the feature data of this instance to the passed data.
    /// </summary>
    public FeatureViewModel SetFeatureData(FeatureData data, bool allowLoadingEnabled, bool allowLoadingConfiguration)
    {
        // Check if there is any data for the specified key
        if (ContainsCorrectData(data))
        {
            // Temporary model to store data until data is loaded and validated fully
            var tempModel = (Dali207ViewModelData)DataModel.Clone();

            // Set the flag to indicate if the configuration is also loaded as part of loading the file
            var loadConfigurationAlso = allowLoadingConfiguration;

            // If loading the configuration is allowed
            if (loadConfigurationAlso)
            {
                // Suspend the validation events till all data has been updated. Once the data
                // has been set values are again validated
                tempModel.SuspendEvents();

                // Update the temporary model with the fast fade time
                var fdata = data.ItemData[FeatureSet.Dali207.FastFadeTime];
                // Only row 0 is read; a missing row throws, and the cell must already be a boxed
                // byte or the unboxing cast throws.
                tempModel.FastFadeTime.Value = (byte)fdata.FeatureData.Rows[0][FeatureSet.Dali207.FastFadeTime];

                // Update the temporary model with the dimming curve
                fdata = data.ItemData[FeatureSet.Dali207.DimmingCurve];
                // Same rule as the fast fade time: row 0, stored as a byte.
                tempModel.DimmingCurve.Value = (byte)fdata.FeatureData.Rows[0][FeatureSet.Dali207.DimmingCurve];

                // Enable events again
                tempModel.ResumeEvents();
            }

            // Validate all the items in the view model
            tempModel.Validate();

            // Return the view model after updating it
            return tempModel;
        }
        else
        {
            // Display an error message on which feature failed while loading
            string msg = string.Format(FeatureGenericStrings.DataHandler_Error_WhileLoadingFeatureValues,
                FeatureId);
            // A file missing either key is reported and yields null; the current model is left as
            // it was.
            InvokeErrorMessage(msg);

            // Callers must handle null as a failed load.
            return null;
        }
    }

    /// <summary>
    /// Gets a FeatureData instance containing the data in this instance.
    /// </summary>
    /// <returns>FeatureData instance.</returns>
    public FeatureData GetFeatureData(bool allowSaving)
    {
        // Create a default feature data instance
        FeatureData data = new FeatureData(FeatureId, Model.FeatureIdExtension, Model.FeatureVersion);

        // Check if the data is valid for storing
        if(DataModel.IsValid)
        {
            // With saving off, a valid model still returns a FeatureData that has no item data.
            if (allowSaving)
            {
                // Create the data tables for fast fade time
                DataTable fftTable = new DataTable(FeatureSet.Dali207.FastFadeTime);
                // The column and table take the item's own key, which is the column name that
                // loading reads back.
                fftTable.Columns.Add(FeatureSet.Dali207.FastFadeTime, typeof(byte));
                fftTable.Rows.Add(DataModel.FastFadeTime.Value);

                // Create the data tables for dimming curve
                DataTable dcTable = new DataTable(FeatureSet.Dali207.DimmingCurve);
                dcTable.Columns.Add(FeatureSet.Dali207.DimmingCurve, typeof(byte));
                // Each table holds exactly one row, matching the row 0 that loading reads.
                dcTable.Rows.Add(DataModel.DimmingCurve.Value);

                // Create an instance of the FeatureItemData class
                var fftItem = new FeatureItemData()
                {
                    ItemName = FeatureSet.Dali207.FastFadeTime,
                    FeatureData = fftTable
                };

                // Create an instance of the FeatureItemData class
                var dcItem = new FeatureItemData()
                {
                    ItemName = FeatureSet.Dali207.DimmingCurve,
                    FeatureData = dcTable
                };

                // Set data to fast fade time
                data.ItemData.Add(fftItem.ItemName, fftItem);

                // Set data to dimming curve
                data.ItemData.Add(dcItem.ItemName, dcItem);
            }
        }
        else
        {
            // Display an error message on which feature has invalid data
            string msg = string.Format(FeatureGenericStrings.DataHandler_Error_FeatureDataIsInvalid, FeatureId);
            // Invalid data is reported but an empty FeatureData is still returned, never null.
            InvokeErrorMessage(msg);
        }

        return data;
    }

    /// <summary>
    /// Reads the configuration of the FeatureDataHandler from the device.
    /// </summary>
    public override void ReadConfiguration()
    {
        // The cast throws if the script is not a Dali207Script.
        var dalicript = (Dali207Script)Script;
        // One read fetches both settings under the shared Values name, and
        // HandleFeatureDataReceived handles it under the same name.
        ExecuteReadWriteFunction(() => dalicript.ReadValues(ReadNode), FeatureSet.Dali207.Values);
    }

    /// <summary>
    /// Writes the feature's configuration to the device.
    /// </summary>
    public override void WriteConfiguration()
    {
        // Get feature data
        var firstData = new byte[2];
        // Byte order is fixed for WriteValues: index 0 is the fast fade time and index 1 is the
        // dimming curve.
        firstData[1] = DataModel.DimmingCurve.Value;
        firstData[0] = DataModel.FastFadeTime.Value;

        var daliScript = (Dali207Script)Script;
        // The array is built before the call, so the written bytes are the model values as they
        // stood when this method ran.
        ExecuteReadWriteFunction(() => daliScript.WriteValues(firstData, WriteNode), FeatureSet.Dali207.Values);
    }

    /// <summary>
    /// Handles the feature's data received.
    /// </summary>
    /// <param name="featureName">The feature's name.</param>
    public override void HandleFeatureDataReceived(string featureName)
    {
        // Check for the feature values
        if (featureName == FeatureSet.Dali207.Values)
        {
            // Get data from the script
            DataTable dimmingCurveData = Script.GetData(FeatureSet.Dali207.FastFadeTime);

            // Update fast fade time
            TempDataModel.FastFadeTime.Value = dimmingCurveData.Rows[0].Field<byte>(FeatureSet.Dali207.FastFadeTime);

            // Get data from the script
            dimmingCurveData = Script.GetData(FeatureSet.Dali207.DimmingCurve);

            // Update dimming curve
            TempDataModel.DimmingCurve.Value = dimmingCurveData.Rows[0].Field<byte>(FeatureSet.Dali207.DimmingCurve);
        }
    }

    /// <summary>
    /// True only if both keys exist; their row contents are not checked here.
    /// </summary>
    private static bool ContainsCorrectData(FeatureData data)
    {
        // The keys to look for
        string[] keys = new string[]
        {
            FeatureSet.Dali207.FastFadeTime,
            FeatureSet.Dali207.DimmingCurve
        };

        // Check if the items containing the keys exists 
        // in the dictionary or not.
        return keys.All(data.ItemData.ContainsKey);
    }
}
