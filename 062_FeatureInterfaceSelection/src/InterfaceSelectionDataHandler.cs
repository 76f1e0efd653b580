/*
 * Moves the interface selection between the view model, saved files and the device. GetFeatureData
 * packs the selected interface and the dimming curve into two one-row integer tables keyed by item
 * name, and SetFeatureData reads them back into a validated clone of the model. ReadConfiguration
 * asks the script for both values, which then arrive through HandleFeatureDataReceived and are
 * written into TempModel, not Model. WriteConfiguration queues the interface write and adds the
 * dimming curve write only for interface value 0.
 */
using System;
using System.Data;
using FeatureGenerics;
using FeatureGenerics.DataHandler;
using FeatureGenerics.ViewModel;
using FeatureInterfaceSelection;
using Utility;

internal class InterfaceSelectionDataHandler : FeatureDataHandlerBase, IFileDataHandler
{
    public InterfaceSelectionDataHandler(InterfaceSelectionViewModel model) : base(model, FeatureSet.InterfaceSelection)
    {
    }

    /// <summary>
    /// Hides the base property with a typed cast, which throws InvalidCastException if the base
    /// model has another type.
    /// </summary>
    private new InterfaceSelectionViewModelData Model
    {
        get
        {
            return (InterfaceSelectionViewModelData)base.Model;
        }
    }

    /// <summary>
    /// TempModel receives the values read back from the device in HandleFeatureDataReceived.
    /// </summary>
    private new InterfaceSelectionViewModelData TempModel
    {
        get
        {
            return (InterfaceSelectionViewModelData)base.TempModel;
        }
    }

    public bool IsDataValidForSaving()
    {
        return Model.IsValid;
    }

    public FeatureData GetFeatureData(bool allowSaving)
    {
        // The container is built before validation, so even an invalid model returns an object
        // with the id and version but no items.
        FeatureData featureData = new FeatureData(FeatureId, Model.FeatureIdExtension, Model.FeatureVersion);

        if (!Model.IsValid)
        {
            String errorMessage = String.Format(FeatureGenericStrings.DataHandler_Error_FeatureDataIsInvalid, FeatureId);
            String detailedMessage = null;
            InvokeErrorMessage(errorMessage, detailedMessage);
            return featureData;
        }

        // With allowSaving false, the feature data carries only its id and version and no items.
        if (allowSaving)
        {
            // The item name serves as both the dictionary key and the table's column name, and
            // SetFeatureData relies on both when it reads the data back.
            FeatureItemData featureIdData = new FeatureItemData()
            {
                ItemName = FeatureSet.InterfaceSelection.SelectedInterface,
                FeatureData = GetInterfaceTable()
            };

            featureData.ItemData.Add(featureIdData.ItemName, featureIdData);

            featureIdData = new FeatureItemData()
            {
                ItemName = FeatureSet.InterfaceSelection.DaliDimmingCurve,
                FeatureData = GetDimmingCurveTable()
            };

            featureData.ItemData.Add(featureIdData.ItemName, featureIdData);
        }

        return featureData;
    }

    public FeatureViewModel SetFeatureData(FeatureData data, Boolean allowLoadingEnabled, Boolean allowLoadingConfiguration)
    {
        // Both items must be present. If either is missing, an error is raised and null is
        // returned, even when only configuration loading was requested.
        if (!data.ItemData.ContainsKey(FeatureSet.InterfaceSelection.DaliDimmingCurve) || !data.ItemData.ContainsKey(FeatureSet.InterfaceSelection.SelectedInterface))
        {
            String errorMessage = String.Format(FeatureGenericStrings.DataHandler_Error_WhileLoadingFeatureValues, FeatureId);
            String detailedMessage = null;
            InvokeErrorMessage(errorMessage, detailedMessage);
            return null;
        }

        // Clone Model data
        if (allowLoadingConfiguration)
        {
            // The clone is edited and returned, so the current Model is left unchanged until the
            // caller applies the result.
            var configuration = (InterfaceSelectionViewModelData)Model.Clone();

            // The capability flags are taken from the current model and not from the file, so
            // Validate judges the loaded interface against them.
            configuration.HasAmpDim = Model.HasAmpDim;
            configuration.Has1To10V = Model.Has1To10V;
            configuration.HasLineSwitch = Model.HasLineSwitch;

            // Selected Interface and Dimming Curve
            var interfaceData = data.ItemData[FeatureSet.InterfaceSelection.SelectedInterface];
            // Reads the first row's value and unboxes it to int. A table with no rows, or a value
            // that is not a boxed int, throws here.
            configuration.SelectedInterface.Value = (int)interfaceData.FeatureData.Rows[0][FeatureSet.InterfaceSelection.SelectedInterface];
            var curveData = data.ItemData[FeatureSet.InterfaceSelection.DaliDimmingCurve];
            configuration.SelectedDimmingCurve.Value = (int)curveData.FeatureData.Rows[0][FeatureSet.InterfaceSelection.DaliDimmingCurve];

            // Validate only marks warnings on the clone and never rejects it, so a loaded value
            // that the device does not support is still returned.
            configuration.Validate();

            return configuration;
        }
        else
        {
            // When configuration loading is not allowed, null is returned even though both items
            // were found.
            return null;
        }
    }

    public override void ReadConfiguration()
    {
        // Each read is wrapped with its item name. The values arrive later through
        // HandleFeatureDataReceived under the same names.
        ExecuteReadWriteFunction(ReadInterfaceValues, FeatureSet.InterfaceSelection.SelectedInterface);

        ExecuteReadWriteFunction(ReadInterfaceDimmingCurveValues, FeatureSet.InterfaceSelection.DaliDimmingCurve);
    }

    private void ReadInterfaceValues()
    {
        ((InterfaceSelectionScript)Script).ReadSelectedInterface(ReadNode);
    }

    private void ReadInterfaceDimmingCurveValues()
    {
        ((InterfaceSelectionScript)Script).ReadDimCurve(ReadNode);
    }

    public override void WriteConfiguration()
    {
        // The values are copied into locals before the lambdas capture them, so each queued write
        // uses the model value at the moment of the call.
        InterfacesRosemont selectedInterface = (InterfacesRosemont)Model.SelectedInterface.Value;

        ExecuteReadWriteFunction(() =>
        {
            ((InterfaceSelectionScript)Script).QueueSelectedInterfaceWrite(selectedInterface, WriteNode);

        }, FeatureSet.InterfaceSelection.SelectedInterface);

        // The dimming curve is queued only when the interface value is 0. For example, with a
        // value of 2 only the interface write is queued.
        if (Model.SelectedInterface.Value == 0)
        {
            int dimmingCurve = Model.SelectedDimmingCurve.Value;

            ExecuteReadWriteFunction(() =>
            {
                ((InterfaceSelectionScript)Script).QueueDimCurveWrite(dimmingCurve, WriteNode);

            }, FeatureSet.InterfaceSelection.DaliDimmingCurve);
        }
    }

    /// <summary>
    /// Feature names that match neither item are ignored, and each reply updates only its own
    /// TempModel field.
    /// </summary>
    public override void HandleFeatureDataReceived(string featureName)
    {
        DataTable dataTable = Script.GetData(featureName);

        if (featureName == FeatureSet.InterfaceSelection.SelectedInterface)
        {
            // The interface column is read as the enum type and then stored in the parameter as
            // its int value.
            var interfaceNumber = dataTable.Rows[0].Field<InterfacesRosemont>(FeatureSet.InterfaceSelection.SelectedInterface);
            TempModel.SelectedInterface.Value = (int)interfaceNumber;
        }
        else if (featureName == FeatureSet.InterfaceSelection.DaliDimmingCurve)
        {
            TempModel.SelectedDimmingCurve.Value = dataTable.Rows[0].Field<int>(FeatureSet.InterfaceSelection.DaliDimmingCurve);
        }
    }

    /// <summary>
    /// Builds a single-column, single-row table whose column name equals the item name, matching
    /// what SetFeatureData looks up.
    /// </summary>
    private DataTable GetInterfaceTable()
    {
        int interfaceNumber = Model.SelectedInterface.Value;
        DataTable featureDataTable = new DataTable();
        featureDataTable.Columns.Add(FeatureSet.InterfaceSelection.SelectedInterface, typeof(int));
        featureDataTable.Rows.Add(interfaceNumber);

        return featureDataTable;
    }

    private DataTable GetDimmingCurveTable()
    {
        int dimmingCurve = Model.SelectedDimmingCurve.Value;
        DataTable featureDataTable = new DataTable();
        featureDataTable.Columns.Add(FeatureSet.InterfaceSelection.DaliDimmingCurve, typeof(int));
        featureDataTable.Rows.Add(dimmingCurve);

        return featureDataTable;
    }
}
