/*
 * Moves the coded-light PWM settings between an in-memory model and two outside forms: a
 * FeatureData of named DataTables for files, and queued script calls against a read or write node
 * for a device. For saving, GetFeatureData turns ModelData into one table per item. For loading,
 * SetFeatureData checks that the same item names are present, then rebuilds a clone of the model
 * from those tables and validates it. On the device side, ReadConfiguration queues one script call
 * per item, HandleFeatureDataReceived copies each returned table into TempModelData by item name,
 * and WriteConfiguration resets the script's CRCs before queuing data writes and then the CRC
 * writes. The file paths and the device paths rely on the same column names from
 * FeatureSet.CodedLightPwm and the same five-value offset order: MinusOne, MinusH, Zero, PlusH,
 * PlusOne.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using FeatureCodedLightPwm;
using Utility;

/// <summary>
/// Serves both as the generic data handler for the CodedLightPwm feature and as its file handler.
/// The file side is SetFeatureData, GetFeatureData and IsDataValidForSaving. The device side is the
/// overridden ReadConfiguration, WriteConfiguration and HandleFeatureDataReceived.
/// </summary>
internal class CodedLightPwmDataHandler : FeatureGenerics.DataHandler.FeatureDataHandlerBase, FeatureGenerics.DataHandler.IFileDataHandler
{
    /// <summary>
    /// Binds the handler to the given view model and to the CodedLightPwm feature set, which the
    /// base class exposes as FeatureId.
    /// </summary>
    public CodedLightPwmDataHandler(FeatureGenerics.ViewModel.FeatureViewModel viewModel)
        : base(viewModel, FeatureSet.CodedLightPwm)
    {
    }

    /// <summary>
    /// Typed view of the base Model. The cast throws InvalidCastException if the base holds any
    /// other model type, so every method that reads ModelData depends on the view model being a
    /// CodedLightPwmViewModelData.
    /// </summary>
    private CodedLightPwmViewModelData ModelData
    {
        get { return (CodedLightPwmViewModelData)Model; }
    }

    /// <summary>
    /// Typed view of the base TempModel, which HandleFeatureDataReceived fills item by item as
    /// device data arrives. It has the same cast requirement as ModelData.
    /// </summary>
    private CodedLightPwmViewModelData TempModelData
    {
        get { return (CodedLightPwmViewModelData)TempModel; }
    }

    /// <summary>
    /// Give the feature parameters as per the input data
    /// </summary>
    /// <param name="allowLoadingEnabled">indicates whether the feature has to be allowed to be enabled or not</param>
    /// <param name="allowLoadingConfiguration">indicates whether the feature has to be allowed to load configurations or not</param>
    public FeatureGenerics.ViewModel.FeatureViewModel SetFeatureData(FeatureGenerics.DataHandler.FeatureData data, bool allowLoadingEnabled, bool allowLoadingConfiguration)
    {
        // Checks only that every required key exists. A table that is present but has no rows, or
        // has wrongly typed cells, still passes here and fails later when a cell is read or cast.
        if (!IsDataValidForLoading(data))
        {
            // The message is formatted with the feature id only, and no separate log text is
            // passed. The method returns null instead of a view model, so callers must handle a
            // null result.
            string errorText = string.Format(FeatureGenerics.FeatureGenericStrings.DataHandler_Error_WhileLoadingFeatureValues, FeatureId);
            string logText = null;
            InvokeErrorMessage(errorText, logText);
            return null;
        }

        // The loaded values are written into the object that Clone returns rather than into
        // ModelData. The caller receives that object and decides what to do with it.
        CodedLightPwmViewModelData viewModel = (CodedLightPwmViewModelData)ModelData.Clone();

        // When this flag is false, nothing from data is read. The returned clone holds the current
        // model values and is still validated below.
        if (allowLoadingConfiguration)
        {
            FeatureGenerics.DataHandler.FeatureItemData itemData;
            // Duty cycles are matched by the percent stored in each row rather than by row
            // position. A percent that is missing from the table leaves the cloned value
            // unchanged.
            itemData = data.ItemData[FeatureSet.CodedLightPwm.PwmDutyCycleValues];
            this.LoadDutyCycles(viewModel, itemData.FeatureData);

            itemData = data.ItemData[FeatureSet.CodedLightPwm.CalibratedLedCurrent];
            // Only the first row is read, so the table needs at least one row. Unboxing with
            // (ushort) needs the cell to hold a boxed UInt16 exactly. GetFeatureData types this
            // column as UInt16, so its own output meets that requirement.
            viewModel.CalibratedLedCurrent.Value = (ushort)itemData.FeatureData.Rows[0][FeatureSet.CodedLightPwm.CalibratedLedCurrent];

            itemData = data.ItemData[FeatureSet.CodedLightPwm.ReferenceVoltage];
            viewModel.ReferenceVoltage.Value = (ushort)itemData.FeatureData.Rows[0][FeatureSet.CodedLightPwm.ReferenceVoltage];

            // LoadOffsets clears and refills the container it is given. That is why it receives a
            // clone of the model's container rather than the container itself. Its result is then
            // copied into the view model's matching container.
            itemData = data.ItemData[FeatureSet.CodedLightPwm.PwmOffsets10Percent];
            // Every row of the table becomes one Offset, in row order. For example, a five-row
            // table yields five Offsets. CreateCodedLightTable later maps Offsets 0 to 4 to
            // Channel0 to Channel4.
            viewModel.Offset10Percent.Copy(this.LoadOffsets((FeatureGenerics.ViewModel.ContainerParameter<FeatureCodedLightPwm.Offset>)ModelData.Offset10Percent.Clone(), itemData.FeatureData));

            itemData = data.ItemData[FeatureSet.CodedLightPwm.PwmOffsets20Percent];
            viewModel.Offset20Percent.Copy(this.LoadOffsets((FeatureGenerics.ViewModel.ContainerParameter<FeatureCodedLightPwm.Offset>)ModelData.Offset20Percent.Clone(), itemData.FeatureData));

            itemData = data.ItemData[FeatureSet.CodedLightPwm.PwmOffsets30Percent];
            viewModel.Offset30Percent.Copy(this.LoadOffsets((FeatureGenerics.ViewModel.ContainerParameter<FeatureCodedLightPwm.Offset>)ModelData.Offset30Percent.Clone(), itemData.FeatureData));

            itemData = data.ItemData[FeatureSet.CodedLightPwm.PwmOffsets40Percent];
            viewModel.Offset40Percent.Copy(this.LoadOffsets((FeatureGenerics.ViewModel.ContainerParameter<FeatureCodedLightPwm.Offset>)ModelData.Offset40Percent.Clone(), itemData.FeatureData));

            itemData = data.ItemData[FeatureSet.CodedLightPwm.PwmOffsets50Percent];
            viewModel.Offset50Percent.Copy(this.LoadOffsets((FeatureGenerics.ViewModel.ContainerParameter<FeatureCodedLightPwm.Offset>)ModelData.Offset50Percent.Clone(), itemData.FeatureData));

            itemData = data.ItemData[FeatureSet.CodedLightPwm.PwmOffsets60Percent];
            viewModel.Offset60Percent.Copy(this.LoadOffsets((FeatureGenerics.ViewModel.ContainerParameter<FeatureCodedLightPwm.Offset>)ModelData.Offset60Percent.Clone(), itemData.FeatureData));

            itemData = data.ItemData[FeatureSet.CodedLightPwm.PwmOffsets70Percent];
            viewModel.Offset70Percent.Copy(this.LoadOffsets((FeatureGenerics.ViewModel.ContainerParameter<FeatureCodedLightPwm.Offset>)ModelData.Offset70Percent.Clone(), itemData.FeatureData));

            itemData = data.ItemData[FeatureSet.CodedLightPwm.PwmOffsets80Percent];
            viewModel.Offset80Percent.Copy(this.LoadOffsets((FeatureGenerics.ViewModel.ContainerParameter<FeatureCodedLightPwm.Offset>)ModelData.Offset80Percent.Clone(), itemData.FeatureData));

            itemData = data.ItemData[FeatureSet.CodedLightPwm.PwmOffsets90Percent];
            viewModel.Offset90Percent.Copy(this.LoadOffsets((FeatureGenerics.ViewModel.ContainerParameter<FeatureCodedLightPwm.Offset>)ModelData.Offset90Percent.Clone(), itemData.FeatureData));

            itemData = data.ItemData[FeatureSet.CodedLightPwm.PwmOffsets100Percent];
            viewModel.Offset100Percent.Copy(this.LoadOffsets((FeatureGenerics.ViewModel.ContainerParameter<FeatureCodedLightPwm.Offset>)ModelData.Offset100Percent.Clone(), itemData.FeatureData));
        }

        // Validation runs on both paths, whether or not configuration was loaded. The clone's
        // validity state therefore reflects what was just read.
        viewModel.Validate();

        return viewModel;
    }

    /// <summary>
    /// Gives the feature data information. FeatureData is created from the model
    /// </summary>
    public FeatureGenerics.DataHandler.FeatureData GetFeatureData(bool allowSaving)
    {
        // The version and id extension come from the model, so a file written from here carries
        // the model's own version.
        var data = new FeatureGenerics.DataHandler.FeatureData(FeatureId, Model.FeatureIdExtension, Model.FeatureVersion);

        // An invalid model still produces a result: the FeatureData holds the id, extension and
        // version but no item tables. This is reported through the error message rather than
        // through an exception.
        if (!Model.IsValid)
        {
            string errorText = string.Format(FeatureGenerics.FeatureGenericStrings.DataHandler_Error_FeatureDataIsInvalid, FeatureId);
            string logText = null;
            InvokeErrorMessage(errorText, logText);
            return data;
        }

        // Writes exactly the 13 items that IsDataValidForLoading requires: duty cycles, calibrated
        // current, reference voltage and ten offset tables. A file saved here therefore passes the
        // load check. ConfigurationCrc is neither written nor required.
        if (allowSaving)
        {
            // Produces ten rows, percent 10 to 100, each paired with its duty-cycle value.
            DataTable pwmDutyCycleValues = this.CreateDutyCycleTable();
            var pwmDutyCycleValuesItemData = new FeatureGenerics.DataHandler.FeatureItemData() { ItemName = FeatureSet.CodedLightPwm.PwmDutyCycleValues, FeatureData = pwmDutyCycleValues };
            data.ItemData.Add(pwmDutyCycleValuesItemData.ItemName, pwmDutyCycleValuesItemData);

            DataTable calibratedLedCurrent = new DataTable(FeatureSet.CodedLightPwm.CalibratedLedCurrent);
            // A one-column, one-row table. SetFeatureData and HandleFeatureDataReceived read only
            // Rows[0] of this column.
            calibratedLedCurrent.Columns.Add(FeatureSet.CodedLightPwm.CalibratedLedCurrent, typeof(UInt16));
            DataRowCollection calibratedLedCurrentRows = calibratedLedCurrent.Rows;
            // The row gets a single value, which fills the single column.
            calibratedLedCurrentRows.Add(ModelData.CalibratedLedCurrent.Value);
            var calibratedLedCurrentItemData = new FeatureGenerics.DataHandler.FeatureItemData() { ItemName = FeatureSet.CodedLightPwm.CalibratedLedCurrent, FeatureData = calibratedLedCurrent };
            data.ItemData.Add(calibratedLedCurrentItemData.ItemName, calibratedLedCurrentItemData);

            DataTable referenceVoltage = new DataTable(FeatureSet.CodedLightPwm.ReferenceVoltage);
            referenceVoltage.Columns.Add(FeatureSet.CodedLightPwm.ReferenceVoltage, typeof(UInt16));
            DataRowCollection referenceVoltageRows = referenceVoltage.Rows;
            referenceVoltageRows.Add(ModelData.ReferenceVoltage.Value);
            var referenceVoltageItemData = new FeatureGenerics.DataHandler.FeatureItemData() { ItemName = FeatureSet.CodedLightPwm.ReferenceVoltage, FeatureData = referenceVoltage };
            data.ItemData.Add(referenceVoltageItemData.ItemName, referenceVoltageItemData);

            // Each offset table uses the item name as both table name and dictionary key. Because
            // data is new on every call, no Add here can meet a duplicate key.
            DataTable pwmOffsets10Percent = this.CreateOffsetTable(FeatureSet.CodedLightPwm.PwmOffsets10Percent, ModelData.Offset10Percent);
            var pwmOffsets10PercentItemData = new FeatureGenerics.DataHandler.FeatureItemData() { ItemName = FeatureSet.CodedLightPwm.PwmOffsets10Percent, FeatureData = pwmOffsets10Percent };
            data.ItemData.Add(pwmOffsets10PercentItemData.ItemName, pwmOffsets10PercentItemData);

            DataTable pwmOffsets20Percent = this.CreateOffsetTable(FeatureSet.CodedLightPwm.PwmOffsets20Percent, ModelData.Offset20Percent);
            var pwmOffsets20PercentItemData = new FeatureGenerics.DataHandler.FeatureItemData() { ItemName = FeatureSet.CodedLightPwm.PwmOffsets20Percent, FeatureData = pwmOffsets20Percent };
            data.ItemData.Add(pwmOffsets20PercentItemData.ItemName, pwmOffsets20PercentItemData);

            DataTable pwmOffsets30Percent = this.CreateOffsetTable(FeatureSet.CodedLightPwm.PwmOffsets30Percent, ModelData.Offset30Percent);
            var pwmOffsets30PercentItemData = new FeatureGenerics.DataHandler.FeatureItemData() { ItemName = FeatureSet.CodedLightPwm.PwmOffsets30Percent, FeatureData = pwmOffsets30Percent };
            data.ItemData.Add(pwmOffsets30PercentItemData.ItemName, pwmOffsets30PercentItemData);

            DataTable pwmOffsets40Percent = this.CreateOffsetTable(FeatureSet.CodedLightPwm.PwmOffsets40Percent, ModelData.Offset40Percent);
            var pwmOffsets40PercentItemData = new FeatureGenerics.DataHandler.FeatureItemData() { ItemName = FeatureSet.CodedLightPwm.PwmOffsets40Percent, FeatureData = pwmOffsets40Percent };
            data.ItemData.Add(pwmOffsets40PercentItemData.ItemName, pwmOffsets40PercentItemData);

            DataTable pwmOffsets50Percent = this.CreateOffsetTable(FeatureSet.CodedLightPwm.PwmOffsets50Percent, ModelData.Offset50Percent);
            var pwmOffsets50PercentItemData = new FeatureGenerics.DataHandler.FeatureItemData() { ItemName = FeatureSet.CodedLightPwm.PwmOffsets50Percent, FeatureData = pwmOffsets50Percent };
            data.ItemData.Add(pwmOffsets50PercentItemData.ItemName, pwmOffsets50PercentItemData);

            DataTable pwmOffsets60Percent = this.CreateOffsetTable(FeatureSet.CodedLightPwm.PwmOffsets60Percent, ModelData.Offset60Percent);
            var pwmOffsets60PercentItemData = new FeatureGenerics.DataHandler.FeatureItemData() { ItemName = FeatureSet.CodedLightPwm.PwmOffsets60Percent, FeatureData = pwmOffsets60Percent };
            data.ItemData.Add(pwmOffsets60PercentItemData.ItemName, pwmOffsets60PercentItemData);

            DataTable pwmOffsets70Percent = this.CreateOffsetTable(FeatureSet.CodedLightPwm.PwmOffsets70Percent, ModelData.Offset70Percent);
            var pwmOffsets70PercentItemData = new FeatureGenerics.DataHandler.FeatureItemData() { ItemName = FeatureSet.CodedLightPwm.PwmOffsets70Percent, FeatureData = pwmOffsets70Percent };
            data.ItemData.Add(pwmOffsets70PercentItemData.ItemName, pwmOffsets70PercentItemData);

            DataTable pwmOffsets80Percent = this.CreateOffsetTable(FeatureSet.CodedLightPwm.PwmOffsets80Percent, ModelData.Offset80Percent);
            var pwmOffsets80PercentItemData = new FeatureGenerics.DataHandler.FeatureItemData() { ItemName = FeatureSet.CodedLightPwm.PwmOffsets80Percent, FeatureData = pwmOffsets80Percent };
            data.ItemData.Add(pwmOffsets80PercentItemData.ItemName, pwmOffsets80PercentItemData);

            DataTable pwmOffsets90Percent = this.CreateOffsetTable(FeatureSet.CodedLightPwm.PwmOffsets90Percent, ModelData.Offset90Percent);
            var pwmOffsets90PercentItemData = new FeatureGenerics.DataHandler.FeatureItemData() { ItemName = FeatureSet.CodedLightPwm.PwmOffsets90Percent, FeatureData = pwmOffsets90Percent };
            data.ItemData.Add(pwmOffsets90PercentItemData.ItemName, pwmOffsets90PercentItemData);

            DataTable pwmOffsets100Percent = this.CreateOffsetTable(FeatureSet.CodedLightPwm.PwmOffsets100Percent, ModelData.Offset100Percent);
            var pwmOffsets100PercentItemData = new FeatureGenerics.DataHandler.FeatureItemData() { ItemName = FeatureSet.CodedLightPwm.PwmOffsets100Percent, FeatureData = pwmOffsets100Percent };
            data.ItemData.Add(pwmOffsets100PercentItemData.ItemName, pwmOffsets100PercentItemData);
        }

        return data;
    }

    /// <summary>
    /// Checks whether the input data is valid or not
    /// </summary>
    public bool IsDataValidForSaving()
    {
        // Saving is allowed exactly when the model reports itself valid. This is the same
        // condition that makes GetFeatureData return an empty FeatureData.
        return Model.IsValid;
    }

    /// <summary>
    /// Issues the read requests for all feature items
    /// Assume that the communication layer is online
    /// </summary>
    public override void ReadConfiguration()
    {
        // The base Script must be a PwmFeatureScript, otherwise this cast throws before any call
        // is queued.
        PwmFeatureScript script = (PwmFeatureScript)this.Script;

        // Each lambda is passed together with the item name it belongs to, and each call targets
        // ReadNode. Items are queued in the order written here.
        this.ExecuteReadWriteFunction(() => script.QueueDutyCycleClear(this.ReadNode), FeatureSet.CodedLightPwm.PwmDutyCycleValues);
        this.ExecuteReadWriteFunction(() => script.QueueCalibratedCurrentClear(this.ReadNode), FeatureSet.CodedLightPwm.CalibratedLedCurrent);
        this.ExecuteReadWriteFunction(() => script.QueueReferenceVoltageClear(this.ReadNode), FeatureSet.CodedLightPwm.ReferenceVoltage);
        // The configuration CRC and the two offset CRC items are queued here as well.
        // HandleFeatureDataReceived has no branch for their names, so their results do not change
        // TempModelData.
        this.ExecuteReadWriteFunction(() => script.QueueConfigurationCrcClear(this.ReadNode), FeatureSet.CodedLightPwm.ConfigurationCrc);
        this.ExecuteReadWriteFunction(() => script.QueueOffset10PercentClear(this.ReadNode), FeatureSet.CodedLightPwm.PwmOffsets10Percent);
        this.ExecuteReadWriteFunction(() => script.QueueOffset20PercentClear(this.ReadNode), FeatureSet.CodedLightPwm.PwmOffsets20Percent);
        this.ExecuteReadWriteFunction(() => script.QueueOffset30PercentClear(this.ReadNode), FeatureSet.CodedLightPwm.PwmOffsets30Percent);
        this.ExecuteReadWriteFunction(() => script.QueueOffset40PercentClear(this.ReadNode), FeatureSet.CodedLightPwm.PwmOffsets40Percent);
        this.ExecuteReadWriteFunction(() => script.QueueOffset50PercentClear(this.ReadNode), FeatureSet.CodedLightPwm.PwmOffsets50Percent);
        this.ExecuteReadWriteFunction(() => script.QueueOffset60PercentClear(this.ReadNode), FeatureSet.CodedLightPwm.PwmOffsets60Percent);
        this.ExecuteReadWriteFunction(() => script.QueueOffset70PercentClear(this.ReadNode), FeatureSet.CodedLightPwm.PwmOffsets70Percent);
        this.ExecuteReadWriteFunction(() => script.QueueOffset80PercentClear(this.ReadNode), FeatureSet.CodedLightPwm.PwmOffsets80Percent);
        this.ExecuteReadWriteFunction(() => script.QueueOffset90PercentClear(this.ReadNode), FeatureSet.CodedLightPwm.PwmOffsets90Percent);
        this.ExecuteReadWriteFunction(() => script.QueueOffset100PercentClear(this.ReadNode), FeatureSet.CodedLightPwm.PwmOffsets100Percent);
        // The offset CRCs are split into 10 to 50 and 60 to 100, the same split that
        // GetLowOffsetTables and GetHighOffsetTables use on the write side.
        this.ExecuteReadWriteFunction(() => script.QueueOffset10To50CrcClear(this.ReadNode), FeatureSet.CodedLightPwm.Offset10To50Crc);
        this.ExecuteReadWriteFunction(() => script.QueueOffset60To100CrcClear(this.ReadNode), FeatureSet.CodedLightPwm.Offset60To100Crc);
    }

    /// <summary>
    /// Copy the feature items information from the model manager to the feature layer and from
    /// there to the device layer
    /// Assume that the communication layer is online
    /// </summary>
    public override void WriteConfiguration()
    {
        // Like ReadConfiguration, this needs a PwmFeatureScript.
        PwmFeatureScript script = (PwmFeatureScript)this.Script;

        // The CRC byte lists are reset before any write is queued, so each CRC covers only the
        // bytes of this write.
        script.ResetAllCrcs();
        // The lambda reads ModelData when it is invoked, not when it is created, so it sends
        // whatever values the model holds at that moment.
        this.ExecuteReadWriteFunction(() => script.QueueDutyCycleWrite(this.GetDimmingStates(), this.WriteNode), FeatureSet.CodedLightPwm.PwmDutyCycleValues);
        // The reference voltage is queued before the calibrated current, which is the reverse of
        // the order ReadConfiguration uses for these two items.
        this.ExecuteReadWriteFunction(() => script.QueueReferenceVoltageWrite(ModelData.ReferenceVoltage.Value, this.WriteNode), FeatureSet.CodedLightPwm.ReferenceVoltage);
        this.ExecuteReadWriteFunction(() => script.QueueCalibratedCurrentWrite(ModelData.CalibratedLedCurrent.Value, this.WriteNode), FeatureSet.CodedLightPwm.CalibratedLedCurrent);
        // Offsets for 10 to 50 percent are passed to the QueueDutyCycleWrite overload that takes
        // CodedLightTable lists. Both offset halves are registered under the single item name
        // PwmOffsetsValues.
        this.ExecuteReadWriteFunction(() => script.QueueDutyCycleWrite(this.GetLowOffsetTables(), this.WriteNode), FeatureSet.CodedLightPwm.PwmOffsetsValues);
        // Offsets for 60 to 100 percent go through ApplyDutyCycles. Both halves call
        // CreateCodedLightTable, which needs at least five Offsets in every percent container.
        this.ExecuteReadWriteFunction(() => script.ApplyDutyCycles(this.GetHighOffsetTables(), this.WriteNode), FeatureSet.CodedLightPwm.PwmOffsetsValues);
        // The three CRC writes are queued after every data write, so they follow all of the data
        // in the queue.
        this.ExecuteReadWriteFunction(() => script.QueueConfigurationCrcWrite(this.WriteNode), FeatureSet.CodedLightPwm.ConfigurationCrc);
        this.ExecuteReadWriteFunction(() => script.QueueOffset10To50CrcWrite(this.WriteNode), FeatureSet.CodedLightPwm.Offset10To50Crc);
        this.ExecuteReadWriteFunction(() => script.QueueOffset60To100CrcWrite(this.WriteNode), FeatureSet.CodedLightPwm.Offset60To100Crc);
    }

    /// <summary>
    /// Handles the feature data receiving from script. Customer can generate required method in the
    /// feature specific script to indicate the completion of the data receiving. This method will be called
    /// once the feature specific data receiving has been completed
    /// The data has to be copied now to the model manager and then it can be applied to the GUI
    /// </summary>
    /// <param name="featureName">name of the received feature item</param>
    public override void HandleFeatureDataReceived(string featureName)
    {
        // Returns the table the script holds for the named item. Each branch below handles one
        // item name and returns at once, so at most one branch runs per call.
        DataTable itemData = Script.GetData(featureName);

        // Names that match no branch, such as the CRC items queued by ReadConfiguration, fall
        // through and leave TempModelData as it was.
        if (featureName == FeatureSet.CodedLightPwm.CalibratedLedCurrent)
        {
            // Needs at least one row in the table and a boxed UInt16 in this column. Only the
            // first row is used.
            TempModelData.CalibratedLedCurrent.Value = (UInt16)itemData.Rows[0][FeatureSet.CodedLightPwm.CalibratedLedCurrent];
            return;
        }

        if (featureName == FeatureSet.CodedLightPwm.ReferenceVoltage)
        {
            TempModelData.ReferenceVoltage.Value = (UInt16)itemData.Rows[0][FeatureSet.CodedLightPwm.ReferenceVoltage];
            return;
        }

        // Each offset branch builds its result from a clone of ModelData's container, not
        // TempModelData's. The LoadOffsets result is then copied into the matching TempModelData
        // container.
        if (featureName == FeatureSet.CodedLightPwm.PwmOffsets10Percent)
        {
            // The rows are read from a copy of the table, leaving the script's own table as it
            // was.
            DataTable itemDataClone = itemData.Copy();
            TempModelData.Offset10Percent.Copy(this.LoadOffsets((FeatureGenerics.ViewModel.ContainerParameter<FeatureCodedLightPwm.Offset>)ModelData.Offset10Percent.Clone(), itemDataClone));
            itemDataClone.TableName = featureName;
            return;
        }

        if (featureName == FeatureSet.CodedLightPwm.PwmOffsets20Percent)
        {
            DataTable itemDataClone = itemData.Copy();
            TempModelData.Offset20Percent.Copy(this.LoadOffsets((FeatureGenerics.ViewModel.ContainerParameter<FeatureCodedLightPwm.Offset>)ModelData.Offset20Percent.Clone(), itemDataClone));
            itemDataClone.TableName = featureName;
            return;
        }

        if (featureName == FeatureSet.CodedLightPwm.PwmOffsets30Percent)
        {
            DataTable itemDataClone = itemData.Copy();
            TempModelData.Offset30Percent.Copy(this.LoadOffsets((FeatureGenerics.ViewModel.ContainerParameter<FeatureCodedLightPwm.Offset>)ModelData.Offset30Percent.Clone(), itemDataClone));
            itemDataClone.TableName = featureName;
            return;
        }

        if (featureName == FeatureSet.CodedLightPwm.PwmOffsets40Percent)
        {
            DataTable itemDataClone = itemData.Copy();
            TempModelData.Offset40Percent.Copy(this.LoadOffsets((FeatureGenerics.ViewModel.ContainerParameter<FeatureCodedLightPwm.Offset>)ModelData.Offset40Percent.Clone(), itemDataClone));
            itemDataClone.TableName = featureName;
            return;
        }
        if (featureName == FeatureSet.CodedLightPwm.PwmOffsets50Percent)
        {
            DataTable itemDataClone = itemData.Copy();
            TempModelData.Offset50Percent.Copy(this.LoadOffsets((FeatureGenerics.ViewModel.ContainerParameter<FeatureCodedLightPwm.Offset>)ModelData.Offset50Percent.Clone(), itemDataClone));
            itemDataClone.TableName = featureName;
            return;
        }
        if (featureName == FeatureSet.CodedLightPwm.PwmOffsets60Percent)
        {
            DataTable itemDataClone = itemData.Copy();
            TempModelData.Offset60Percent.Copy(this.LoadOffsets((FeatureGenerics.ViewModel.ContainerParameter<FeatureCodedLightPwm.Offset>)ModelData.Offset60Percent.Clone(), itemDataClone));
            itemDataClone.TableName = featureName;
            return;
        }
        if (featureName == FeatureSet.CodedLightPwm.PwmOffsets70Percent)
        {
            DataTable itemDataClone = itemData.Copy();
            TempModelData.Offset70Percent.Copy(this.LoadOffsets((FeatureGenerics.ViewModel.ContainerParameter<FeatureCodedLightPwm.Offset>)ModelData.Offset70Percent.Clone(), itemDataClone));
            itemDataClone.TableName = featureName;
            return;
        }
        if (featureName == FeatureSet.CodedLightPwm.PwmOffsets80Percent)
        {
            DataTable itemDataClone = itemData.Copy();
            TempModelData.Offset80Percent.Copy(this.LoadOffsets((FeatureGenerics.ViewModel.ContainerParameter<FeatureCodedLightPwm.Offset>)ModelData.Offset80Percent.Clone(), itemDataClone));
            itemDataClone.TableName = featureName;
            return;
        }
        if (featureName == FeatureSet.CodedLightPwm.PwmOffsets90Percent)
        {
            DataTable itemDataClone = itemData.Copy();
            TempModelData.Offset90Percent.Copy(this.LoadOffsets((FeatureGenerics.ViewModel.ContainerParameter<FeatureCodedLightPwm.Offset>)ModelData.Offset90Percent.Clone(), itemDataClone));
            itemDataClone.TableName = featureName;
            return;
        }
        if (featureName == FeatureSet.CodedLightPwm.PwmOffsets100Percent)
        {
            DataTable itemDataClone = itemData.Copy();
            TempModelData.Offset100Percent.Copy(this.LoadOffsets((FeatureGenerics.ViewModel.ContainerParameter<FeatureCodedLightPwm.Offset>)ModelData.Offset100Percent.Clone(), itemDataClone));
            itemDataClone.TableName = featureName;
            return;
        }
        // Duty-cycle rows are matched by percent, so a reply that holds only some percents updates
        // only those fields of TempModelData.
        if (featureName == FeatureSet.CodedLightPwm.PwmDutyCycleValues)
        {
            DataTable itemDataClone = itemData.Copy();
            itemDataClone.TableName = featureName;
            this.LoadDutyCycles(TempModelData, itemDataClone);
        }
    }

    /// <summary>
    /// Each row names a percent in the PwmDutyCycleValues column and carries its value in the
    /// column named CalibratedLedCurrent. Both this method and CreateDutyCycleTable use that column
    /// naming.
    /// </summary>
    private void LoadDutyCycles(CodedLightPwmViewModelData viewModel, DataTable itemData)
    {
        // When the same percent appears in several rows, the last row wins. An empty table changes
        // nothing.
        foreach (DataRow row in itemData.Rows)
        {
            // Unboxing needs a boxed byte. CreateDutyCycleTable types this column as byte, which
            // keeps its tables readable here.
            byte value = (byte)row[FeatureSet.CodedLightPwm.PwmDutyCycleValues];

            // Example: a row holding percent 30 and value 512 sets DutyCycle30Percent to 512.
            // Because the match is on the percent value, row order does not matter.
            switch (value)
            {
                case 10:
                    viewModel.DutyCycle10Percent.Value = (UInt16)row[FeatureSet.CodedLightPwm.CalibratedLedCurrent];
                    break;
                case 20:
                    viewModel.DutyCycle20Percent.Value = (UInt16)row[FeatureSet.CodedLightPwm.CalibratedLedCurrent];
                    break;
                case 30:
                    viewModel.DutyCycle30Percent.Value = (UInt16)row[FeatureSet.CodedLightPwm.CalibratedLedCurrent];
                    break;
                case 40:
                    viewModel.DutyCycle40Percent.Value = (UInt16)row[FeatureSet.CodedLightPwm.CalibratedLedCurrent];
                    break;
                case 50:
                    viewModel.DutyCycle50Percent.Value = (UInt16)row[FeatureSet.CodedLightPwm.CalibratedLedCurrent];
                    break;
                case 60:
                    viewModel.DutyCycle60Percent.Value = (UInt16)row[FeatureSet.CodedLightPwm.CalibratedLedCurrent];
                    break;
                case 70:
                    viewModel.DutyCycle70Percent.Value = (UInt16)row[FeatureSet.CodedLightPwm.CalibratedLedCurrent];
                    break;
                case 80:
                    viewModel.DutyCycle80Percent.Value = (UInt16)row[FeatureSet.CodedLightPwm.CalibratedLedCurrent];
                    break;
                case 90:
                    viewModel.DutyCycle90Percent.Value = (UInt16)row[FeatureSet.CodedLightPwm.CalibratedLedCurrent];
                    break;
                case 100:
                    viewModel.DutyCycle100Percent.Value = (UInt16)row[FeatureSet.CodedLightPwm.CalibratedLedCurrent];
                    break;
                // Percents other than the ten multiples of 10 from 10 to 100 are skipped without
                // an error.
                default:
                    break;
            }
        }
    }

    /// <summary>
    /// Replaces the contents of the given container with one Offset per table row and returns that
    /// same container. Callers pass a clone so that the container they cloned from is left
    /// unchanged.
    /// </summary>
    private FeatureGenerics.ViewModel.ContainerParameter<FeatureCodedLightPwm.Offset> LoadOffsets(FeatureGenerics.ViewModel.ContainerParameter<FeatureCodedLightPwm.Offset> offsetsClone, DataTable itemData)
    {
        FeatureGenerics.ViewModel.ContainerParameter<FeatureCodedLightPwm.Offset> clone = offsetsClone;
        // Clearing first means the result holds only the rows of this table. An empty table yields
        // an empty container, which CreateCodedLightTable cannot use later.
        clone.Parameters.Clear();

        foreach (DataRow row in itemData.Rows)
        {
            var parameter = new FeatureCodedLightPwm.Offset();
            // Each cell is unboxed as Int16, so all five offset columns must hold Int16 values.
            // The cells are read by name, so the column order in the table does not matter here.
            parameter.MinusOne.Value = (Int16)row[FeatureSet.CodedLightPwm.PwmOffsetMinusOne];
            parameter.MinusH.Value = (Int16)row[FeatureSet.CodedLightPwm.PwmOffsetMinusH];
            parameter.PlusH.Value = (Int16)row[FeatureSet.CodedLightPwm.PwmOffsetPlusH];
            parameter.PlusOne.Value = (Int16)row[FeatureSet.CodedLightPwm.PwmOffsetPlusOne];
            parameter.Zero.Value = (Int16)row[FeatureSet.CodedLightPwm.PwmOffsetZero];
            clone.Parameters.Add(parameter);
        }

        return clone;
    }

    /// <summary>
    /// Builds the file form of the ten duty cycles in a fixed order, 10 to 100. LoadDutyCycles
    /// reads this form back.
    /// </summary>
    private DataTable CreateDutyCycleTable()
    {
        var dutyCycleValues = new DataTable(FeatureSet.CodedLightPwm.PwmDutyCycleValues);
        // The load paths unbox this column with (byte), so its type must stay in step with them.
        dutyCycleValues.Columns.Add(FeatureSet.CodedLightPwm.PwmDutyCycleValues, typeof(byte));
        // The second column reuses the CalibratedLedCurrent name because LoadDutyCycles looks the
        // value up under that name.
        dutyCycleValues.Columns.Add(FeatureSet.CodedLightPwm.CalibratedLedCurrent, typeof(UInt16));

        DataRowCollection rows = dutyCycleValues.Rows;

        // The values are placed by position: first the percent column, then the value column.
        rows.Add(10, ModelData.DutyCycle10Percent.Value);
        rows.Add(20, ModelData.DutyCycle20Percent.Value);
        rows.Add(30, ModelData.DutyCycle30Percent.Value);
        rows.Add(40, ModelData.DutyCycle40Percent.Value);
        rows.Add(50, ModelData.DutyCycle50Percent.Value);
        rows.Add(60, ModelData.DutyCycle60Percent.Value);
        rows.Add(70, ModelData.DutyCycle70Percent.Value);
        rows.Add(80, ModelData.DutyCycle80Percent.Value);
        rows.Add(90, ModelData.DutyCycle90Percent.Value);
        rows.Add(100, ModelData.DutyCycle100Percent.Value);

        return dutyCycleValues;
    }

    /// <summary>
    /// Writes one row per Offset in container order, so the row index is the Offset index. Load and
    /// write code rely on this: row i becomes Offset i, and Offset i becomes Channel i.
    /// </summary>
    private DataTable CreateOffsetTable(string tableName, FeatureGenerics.ViewModel.ContainerParameter<FeatureCodedLightPwm.Offset> offsets)
    {
        var table = new DataTable(tableName);
        // The column order MinusOne, MinusH, Zero, PlusH, PlusOne must match the argument order of
        // rows.Add below, because Add assigns values by position.
        table.Columns.Add(FeatureSet.CodedLightPwm.PwmOffsetMinusOne, typeof(Int16));
        table.Columns.Add(FeatureSet.CodedLightPwm.PwmOffsetMinusH, typeof(Int16));
        table.Columns.Add(FeatureSet.CodedLightPwm.PwmOffsetZero, typeof(Int16));
        table.Columns.Add(FeatureSet.CodedLightPwm.PwmOffsetPlusH, typeof(Int16));
        table.Columns.Add(FeatureSet.CodedLightPwm.PwmOffsetPlusOne, typeof(Int16));

        DataRowCollection rows = table.Rows;

        // An empty container gives a table with columns but no rows.
        foreach (var parameter in offsets.Parameters)
        {
            rows.Add(parameter.MinusOne.Value, parameter.MinusH.Value, parameter.Zero.Value, parameter.PlusH.Value, parameter.PlusOne.Value);
        }

        return table;
    }

    /// <summary>
    /// Builds the ten DimmingStates for the device write, each pairing a percent from 10 to 100
    /// with that percent's duty-cycle value, in ascending order.
    /// </summary>
    private System.Collections.Generic.List<DimmingState> GetDimmingStates()
    {
        System.Collections.Generic.List<DimmingState> ps = new System.Collections.Generic.List<DimmingState>();

        var row0 = new DimmingState(10) { Level = ModelData.DutyCycle10Percent.Value };
        ps.Add(row0);

        var row1 = new DimmingState(20) { Level = ModelData.DutyCycle20Percent.Value };
        ps.Add(row1);

        var row2 = new DimmingState(30) { Level = ModelData.DutyCycle30Percent.Value };
        ps.Add(row2);

        var row3 = new DimmingState(40) { Level = ModelData.DutyCycle40Percent.Value };
        ps.Add(row3);

        var row4 = new DimmingState(50) { Level = ModelData.DutyCycle50Percent.Value };
        ps.Add(row4);

        var row5 = new DimmingState(60) { Level = ModelData.DutyCycle60Percent.Value };
        ps.Add(row5);

        var row6 = new DimmingState(70) { Level = ModelData.DutyCycle70Percent.Value };
        ps.Add(row6);

        var row7 = new DimmingState(80) { Level = ModelData.DutyCycle80Percent.Value };
        ps.Add(row7);

        var row8 = new DimmingState(90) { Level = ModelData.DutyCycle90Percent.Value };
        ps.Add(row8);

        var row9 = new DimmingState(100) { Level = ModelData.DutyCycle100Percent.Value };
        ps.Add(row9);

        return ps;
    }

    /// <summary>
    /// Builds the coded-light tables for 10 to 50 percent, in ascending order. WriteConfiguration
    /// sends this list and the 60 to 100 list through separate script calls.
    /// </summary>
    private System.Collections.Generic.List<CodedLightTable> GetLowOffsetTables()
    {
        System.Collections.Generic.List<CodedLightTable> partialPwmOffsetsValues = new System.Collections.Generic.List<CodedLightTable>()
        {
            this.CreateCodedLightTable(ModelData.Offset10Percent, 10),
            this.CreateCodedLightTable(ModelData.Offset20Percent, 20),
            this.CreateCodedLightTable(ModelData.Offset30Percent, 30),
            this.CreateCodedLightTable(ModelData.Offset40Percent, 40),
            this.CreateCodedLightTable(ModelData.Offset50Percent, 50)
        };

        return partialPwmOffsetsValues;
    }

    /// <summary>
    /// The upper half, 60 to 100 percent. Together with GetLowOffsetTables it covers all ten offset
    /// containers exactly once.
    /// </summary>
    private System.Collections.Generic.List<CodedLightTable> GetHighOffsetTables()
    {
        System.Collections.Generic.List<CodedLightTable> partialPwmOffsetsValues = new System.Collections.Generic.List<CodedLightTable>()
        {
            this.CreateCodedLightTable(ModelData.Offset60Percent, 60),
            this.CreateCodedLightTable(ModelData.Offset70Percent, 70),
            this.CreateCodedLightTable(ModelData.Offset80Percent, 80),
            this.CreateCodedLightTable(ModelData.Offset90Percent, 90),
            this.CreateCodedLightTable(ModelData.Offset100Percent, 100)
        };

        return partialPwmOffsetsValues;
    }

    /// <summary>
    /// Turns the first five Offsets of one percent's container into Channel0 to Channel4. For
    /// example, Parameters[2] of Offset30Percent becomes Channel2 of the table for percent 30. Any
    /// Offsets past index 4 are ignored, and fewer than five makes the indexing fail.
    /// </summary>
    private CodedLightTable CreateCodedLightTable(FeatureGenerics.ViewModel.ContainerParameter<FeatureCodedLightPwm.Offset> offsetParameter, byte percent)
    {
        CodedLightTable pwmOffsetsValues = new CodedLightTable(percent);

        // Each channel array uses the column order of CreateOffsetTable: MinusOne, MinusH, Zero,
        // PlusH, PlusOne.
        pwmOffsetsValues.Channel0 = new short[]
        {
            offsetParameter.Parameters[0].MinusOne.Value,
            offsetParameter.Parameters[0].MinusH.Value,
            offsetParameter.Parameters[0].Zero.Value,
            offsetParameter.Parameters[0].PlusH.Value,
            offsetParameter.Parameters[0].PlusOne.Value,
        };
        pwmOffsetsValues.Channel1 = new short[]
        {
            offsetParameter.Parameters[1].MinusOne.Value,
            offsetParameter.Parameters[1].MinusH.Value,
            offsetParameter.Parameters[1].Zero.Value,
            offsetParameter.Parameters[1].PlusH.Value,
            offsetParameter.Parameters[1].PlusOne.Value,
        };
        pwmOffsetsValues.Channel2 = new short[]
        {
            offsetParameter.Parameters[2].MinusOne.Value,
            offsetParameter.Parameters[2].MinusH.Value,
            offsetParameter.Parameters[2].Zero.Value,
            offsetParameter.Parameters[2].PlusH.Value,
            offsetParameter.Parameters[2].PlusOne.Value,
        };
        pwmOffsetsValues.Channel3 = new short[]
        {
            offsetParameter.Parameters[3].MinusOne.Value,
            offsetParameter.Parameters[3].MinusH.Value,
            offsetParameter.Parameters[3].Zero.Value,
            offsetParameter.Parameters[3].PlusH.Value,
            offsetParameter.Parameters[3].PlusOne.Value,
        };
        pwmOffsetsValues.Channel4 = new short[]
        {
            offsetParameter.Parameters[4].MinusOne.Value,
            offsetParameter.Parameters[4].MinusH.Value,
            offsetParameter.Parameters[4].Zero.Value,
            offsetParameter.Parameters[4].PlusH.Value,
            offsetParameter.Parameters[4].PlusOne.Value,
        };

        return pwmOffsetsValues;
    }

    /// <summary>
    /// Checks for the 13 items that SetFeatureData reads without checking. If any key is missing,
    /// loading stops before any table is indexed.
    /// </summary>
    private static bool IsDataValidForLoading(FeatureGenerics.DataHandler.FeatureData data)
    {
        string[] requiredItems = new string[]
        {
            FeatureSet.CodedLightPwm.CalibratedLedCurrent,
            FeatureSet.CodedLightPwm.PwmOffsets10Percent,
            FeatureSet.CodedLightPwm.PwmOffsets20Percent,
            FeatureSet.CodedLightPwm.PwmOffsets30Percent,
            FeatureSet.CodedLightPwm.PwmOffsets40Percent,
            FeatureSet.CodedLightPwm.PwmOffsets50Percent,
            FeatureSet.CodedLightPwm.PwmOffsets60Percent,
            FeatureSet.CodedLightPwm.PwmOffsets70Percent,
            FeatureSet.CodedLightPwm.PwmOffsets80Percent,
            FeatureSet.CodedLightPwm.PwmOffsets90Percent,
            FeatureSet.CodedLightPwm.PwmOffsets100Percent,
            FeatureSet.CodedLightPwm.ReferenceVoltage,
            FeatureSet.CodedLightPwm.PwmDutyCycleValues
        };

        // Passes only when every key is present. Extra items in data, such as a ConfigurationCrc
        // table, are allowed and ignored.
        return requiredItems.All(data.ItemData.ContainsKey);
    }
}
