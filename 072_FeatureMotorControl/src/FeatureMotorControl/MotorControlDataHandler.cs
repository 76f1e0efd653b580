/*
 * Moves motor-control settings for three axes (tilt, pan and zoom) between the view model, a
 * saved-file table and a device script. GetFeatureData packs the current model into a three-row
 * DataTable, and SetFeatureData reads such a table back into a validated clone of the model.
 * WriteConfiguration encodes the model as a 30-byte block for the script. ReadConfiguration asks
 * the script to read, and HandleFeatureDataReceived copies the script's table into the temporary
 * model. Every axis uses the same seven columns, keyed by the Strings members, in both directions.
 */
using FeatureGenerics.DataHandler;
using FeatureGenerics;
using FeatureGenerics.ViewModel;
using System.Data;
using Utility;

namespace FeatureMotorControl
{
    public class MotorControlDataHandler : FeatureDataHandlerBase, IFileDataHandler
    {
        /// <summary>
        /// Shift that moves the high byte of a 16-bit value into the low 8 bits, giving the MSB of
        /// each two-byte field.
        /// </summary>
        private const int FIRST_BYTE_SHIFT = 8;
        /// <summary>
        /// Added to signed range limits before splitting so they encode as unsigned 16-bit values.
        /// For example, -1000 becomes 31000 (0x7918) and is sent as 0x79 then 0x18. Full-range step
        /// counts and speeds are sent without it.
        /// </summary>
        private const int RANGE_OFFSET = 32000;

        public MotorControlDataHandler(FeatureViewModel viewModel)
            : base(viewModel, FeatureSet.MotorControl)
        {
        }

        /// <summary>
        /// Typed views of the base Model and TempModel; the casts throw if the base holds another
        /// model type. Data is what gets saved and written, and TmpData is what device reads fill.
        /// </summary>
        private MotorControlViewModelData Data => (MotorControlViewModelData)Model;
        private MotorControlViewModelData TmpData => (MotorControlViewModelData)TempModel;

        public bool IsDataValidForSaving()
        {
            // Saving is allowed only when the current model's own validation passes.
            return Model.IsValid;
        }

        public FeatureData GetFeatureData(bool allowSaving)
        {
            // The result carries the feature id, extension and version even when no table is added
            // below.
            FeatureData featureData = new FeatureData(FeatureId, Model.FeatureIdExtension, Model.FeatureVersion);
            FeatureItemData itemData = new FeatureItemData();

            if (Data.IsValid)
            {
                // When allowSaving is false, a valid model still yields a FeatureData with no
                // items.
                if (allowSaving)
                {
                    // The table is named after the feature value, with one row per axis and the
                    // same seven typed columns that SetFeatureData and HandleFeatureDataReceived
                    // read back.
                    DataTable table = new DataTable(FeatureSet.MotorControl.Values);

                    table.Columns.Add(Strings.ro, typeof(bool));
                    table.Columns.Add(Strings.sl, typeof(int));
                    table.Columns.Add(Strings.sj, typeof(int));
                    table.Columns.Add(Strings.rp, typeof(int));
                    table.Columns.Add(Strings.sm, typeof(int));
                    table.Columns.Add(Strings.sk, typeof(int));
                    table.Columns.Add(Strings.rn, typeof(int));

                    // Rows must be added in tilt, pan, zoom order, because the readers index rows
                    // through ItemRows.TILT, PAN and ZOOM.
                    table.Rows.Add(Data.EnableTilt.Value, Data.MinTiltRange.Value, Data.MaxTiltRange.Value, Data.TiltFullRangeSteps.Value, Data.MinTiltSpeed.Value, Data.MaxTiltSpeed.Value, Data.CurrentTiltSpeed.Value);
                    table.Rows.Add(Data.EnablePan.Value, Data.MinPanRange.Value, Data.MaxPanRange.Value, Data.PanFullRangeSteps.Value, Data.MinPanSpeed.Value, Data.MaxPanSpeed.Value, Data.CurrentPanSpeed.Value);
                    table.Rows.Add(Data.EnableZoom.Value, Data.MinZoomRange.Value, Data.MaxZoomRange.Value, Data.ZoomFullRangeSteps.Value, Data.MinZoomSpeed.Value, Data.MaxZoomSpeed.Value, Data.CurrentZoomSpeed.Value);

                    itemData.ItemName = FeatureSet.MotorControl.Values;
                    itemData.FeatureData = table;

                    // Keyed by item name, which SetFeatureData looks up to find this table.
                    featureData.ItemData.Add(itemData.ItemName, itemData);
                }
            }
            else
            {
                // An invalid model is reported but not thrown, and the caller still gets the
                // FeatureData with no items.
                string message = string.Format(FeatureGenericStrings.DataHandler_Error_FeatureDataIsInvalid, FeatureId);
                InvokeErrorMessage(message, null);
            }

            return featureData;
        }

        public FeatureViewModel SetFeatureData(FeatureData data, bool allowLoadingEnabled, bool allowLoadingConfiguration)
        {
            // Loading works on a clone, so the live model is unchanged if a cast throws or the
            // item is missing. The clone is returned for the caller to adopt.
            MotorControlViewModelData copyOfExistingModel = (MotorControlViewModelData)Model.Clone();

            if (allowLoadingConfiguration)
            {
                // Without this item the load reports an error and returns null rather than the
                // unmodified clone.
                if (data.ItemData.ContainsKey(FeatureSet.MotorControl.Values))
                {
                    FeatureItemData itemData = data.ItemData[FeatureSet.MotorControl.Values];

                    // The casts expect the bool and int column types written by GetFeatureData; a
                    // DBNull or differently typed cell throws InvalidCastException.
                    copyOfExistingModel.EnableTilt.Value = (bool)itemData.FeatureData.Rows[(int)ItemRows.TILT][Strings.ro];
                    copyOfExistingModel.MinTiltRange.Value = (int)itemData.FeatureData.Rows[(int)ItemRows.TILT][Strings.sl];
                    copyOfExistingModel.MaxTiltRange.Value = (int)itemData.FeatureData.Rows[(int)ItemRows.TILT][Strings.sj];
                    copyOfExistingModel.TiltFullRangeSteps.Value = (int)itemData.FeatureData.Rows[(int)ItemRows.TILT][Strings.rp];
                    copyOfExistingModel.MinTiltSpeed.Value = (int)itemData.FeatureData.Rows[(int)ItemRows.TILT][Strings.sm];
                    copyOfExistingModel.MaxTiltSpeed.Value = (int)itemData.FeatureData.Rows[(int)ItemRows.TILT][Strings.sk];
                    copyOfExistingModel.CurrentTiltSpeed.Value = (int)itemData.FeatureData.Rows[(int)ItemRows.TILT][Strings.rn];

                    copyOfExistingModel.EnablePan.Value = (bool)itemData.FeatureData.Rows[(int)ItemRows.PAN][Strings.ro];
                    copyOfExistingModel.MinPanRange.Value = (int)itemData.FeatureData.Rows[(int)ItemRows.PAN][Strings.sl];
                    copyOfExistingModel.MaxPanRange.Value = (int)itemData.FeatureData.Rows[(int)ItemRows.PAN][Strings.sj];
                    copyOfExistingModel.PanFullRangeSteps.Value = (int)itemData.FeatureData.Rows[(int)ItemRows.PAN][Strings.rp];
                    copyOfExistingModel.MinPanSpeed.Value = (int)itemData.FeatureData.Rows[(int)ItemRows.PAN][Strings.sm];
                    copyOfExistingModel.MaxPanSpeed.Value = (int)itemData.FeatureData.Rows[(int)ItemRows.PAN][Strings.sk];
                    copyOfExistingModel.CurrentPanSpeed.Value = (int)itemData.FeatureData.Rows[(int)ItemRows.PAN][Strings.rn];

                    copyOfExistingModel.EnableZoom.Value = (bool)itemData.FeatureData.Rows[(int)ItemRows.ZOOM][Strings.ro];
                    copyOfExistingModel.MinZoomRange.Value = (int)itemData.FeatureData.Rows[(int)ItemRows.ZOOM][Strings.sl];
                    copyOfExistingModel.MaxZoomRange.Value = (int)itemData.FeatureData.Rows[(int)ItemRows.ZOOM][Strings.sj];
                    copyOfExistingModel.ZoomFullRangeSteps.Value = (int)itemData.FeatureData.Rows[(int)ItemRows.ZOOM][Strings.rp];
                    copyOfExistingModel.MinZoomSpeed.Value = (int)itemData.FeatureData.Rows[(int)ItemRows.ZOOM][Strings.sm];
                    copyOfExistingModel.MaxZoomSpeed.Value = (int)itemData.FeatureData.Rows[(int)ItemRows.ZOOM][Strings.sk];
                    copyOfExistingModel.CurrentZoomSpeed.Value = (int)itemData.FeatureData.Rows[(int)ItemRows.ZOOM][Strings.rn];
                }
                else
                {
                    string message = string.Format(FeatureGenericStrings.DataHandler_Error_WhileLoadingFeatureValues, FeatureId);
                    InvokeErrorMessage(message, null);
                    return null;
                }
            }

            // Validation runs even when configuration loading was skipped, so the returned clone's
            // validity reflects its current values.
            copyOfExistingModel.Validate();

            return copyOfExistingModel;
        }

        public override void ReadConfiguration()
        {
            // The script reads through the base ReadNode inside ExecuteReadWriteFunction, tagged
            // with the feature value name.
            void action() => ((MotorControlScriptV1)Script).ReadValues(ReadNode); 
            ExecuteReadWriteFunction(action, FeatureSet.MotorControl.Values);
        }

        public override void WriteConfiguration()
        {
            byte tiltEnableByte;
            byte panEnableByte;
            byte zoomEnableByte;
            byte minPanMsb;
            byte minPanLsb;
            byte maxPanMsb;
            byte maxPanLsb;
            byte minTilMsb;
            byte minTiltLsb;
            byte maxTilMsb;
            byte maxTiltLsb;
            byte minZoomMsb;
            byte minZoomLsb;
            byte maxZoomMsb;
            byte maxZoomLsb;
            byte zoomRangeMsb;
            byte zoomRangeLsb;
            byte panRangeMsb;
            byte panRangeLsb;
            byte tilRangeMsb;
            byte tilRangeLsb;

            // Each enable flag becomes one byte, 1 for true and 0 for false.
            tiltEnableByte = (byte)(Data.EnableTilt.Value ? 1 : 0);

            // Each range limit is offset, then split into MSB and LSB; the masks keep only the low
            // 16 bits of the offset value.
            minPanMsb = (byte)((Data.MinPanRange.Value + RANGE_OFFSET) >> FIRST_BYTE_SHIFT & 0xFF);
            minPanLsb = (byte)((Data.MinPanRange.Value + RANGE_OFFSET) & 0xFF);
            maxPanMsb = (byte)((Data.MaxPanRange.Value + RANGE_OFFSET) >> FIRST_BYTE_SHIFT & 0xFF);
            maxPanLsb = (byte)((Data.MaxPanRange.Value + RANGE_OFFSET) & 0xFF);
            minTilMsb = (byte)((Data.MinTiltRange.Value + RANGE_OFFSET) >> FIRST_BYTE_SHIFT & 0xFF);
            minTiltLsb = (byte)((Data.MinTiltRange.Value + RANGE_OFFSET) & 0xFF);
            maxTilMsb = (byte)((Data.MaxTiltRange.Value + RANGE_OFFSET) >> FIRST_BYTE_SHIFT & 0xFF);
            maxTiltLsb = (byte)((Data.MaxTiltRange.Value + RANGE_OFFSET) & 0xFF);
            minZoomMsb = (byte)((Data.MinZoomRange.Value + RANGE_OFFSET) >> FIRST_BYTE_SHIFT & 0xFF);
            minZoomLsb = (byte)((Data.MinZoomRange.Value + RANGE_OFFSET) & 0xFF);
            maxZoomMsb = (byte)((Data.MaxZoomRange.Value + RANGE_OFFSET) >> FIRST_BYTE_SHIFT & 0xFF);
            maxZoomLsb = (byte)((Data.MaxZoomRange.Value + RANGE_OFFSET) & 0xFF);
            // Step counts are split without the offset; for example, 1200 (0x04B0) gives 0x04 and
            // 0xB0.
            panRangeMsb = (byte)((Data.PanFullRangeSteps.Value) >> FIRST_BYTE_SHIFT & 0xFF);
            panRangeLsb = (byte)((Data.PanFullRangeSteps.Value) & 0xFF);
            tilRangeMsb = (byte)((Data.TiltFullRangeSteps.Value) >> FIRST_BYTE_SHIFT & 0xFF);
            tilRangeLsb = (byte)((Data.TiltFullRangeSteps.Value) & 0xFF);
            zoomRangeMsb = (byte)((Data.ZoomFullRangeSteps.Value) >> FIRST_BYTE_SHIFT & 0xFF);
            zoomRangeLsb = (byte)((Data.ZoomFullRangeSteps.Value) & 0xFF);

            panEnableByte = (byte)(Data.EnablePan.Value ? 1 : 0);

            zoomEnableByte = (byte)(Data.EnableZoom.Value ? 1 : 0);

            MotorControlScriptV1 motorScript = (MotorControlScriptV1)Script;

            // The block holds 30 bytes, ten per axis in tilt, pan, zoom order: enable, min range
            // MSB/LSB, max range MSB/LSB, step count MSB/LSB, then min, max and current speed as
            // single bytes. In the default unchecked context the speed casts keep only the low 8
            // bits.
            byte[] data = new byte[]
            {
                tiltEnableByte,
                minTilMsb,
                minTiltLsb,
                maxTilMsb,
                maxTiltLsb,
                tilRangeMsb,
                tilRangeLsb,
                (byte)Data.MinTiltSpeed.Value,
                (byte)Data.MaxTiltSpeed.Value,
                (byte)Data.CurrentTiltSpeed.Value,
                panEnableByte,
                minPanMsb,
                minPanLsb,
                maxPanMsb,
                maxPanLsb,
                panRangeMsb,
                panRangeLsb,
                (byte)Data.MinPanSpeed.Value,
                (byte)Data.MaxPanSpeed.Value,
                (byte)Data.CurrentPanSpeed.Value,
                zoomEnableByte,
                minZoomMsb,
                minZoomLsb,
                maxZoomMsb,
                maxZoomLsb,
                zoomRangeMsb,
                zoomRangeLsb,
                (byte)Data.MinZoomSpeed.Value,
                (byte)Data.MaxZoomSpeed.Value,
                (byte)Data.CurrentZoomSpeed.Value,
            };

            // The local function captures data and motorScript, so the write sends the bytes built
            // above from Data, not TmpData.
            void action() => motorScript.WriteValues(data, WriteNode);
            ExecuteReadWriteFunction(action, FeatureSet.MotorControl.Values);
        }

        public override void HandleFeatureDataReceived(string featureName)
        {
            // Notifications for other feature names are ignored.
            if (featureName == FeatureSet.MotorControl.Values)
            {
                // The script's table is read with the same row indexes and columns as the
                // saved-file table. Values go into TempModel and leave Model untouched.
                DataTable table = Script.GetData(featureName);

                TmpData.EnableTilt.Value = (bool)table.Rows[(int)ItemRows.TILT][Strings.ro];
                TmpData.MinTiltRange.Value = (int)table.Rows[(int)ItemRows.TILT][Strings.sl];
                TmpData.MaxTiltRange.Value = (int)table.Rows[(int)ItemRows.TILT][Strings.sj];
                TmpData.TiltFullRangeSteps.Value = (int)table.Rows[(int)ItemRows.TILT][Strings.rp];
                TmpData.MinTiltSpeed.Value = (int)table.Rows[(int)ItemRows.TILT][Strings.sm];
                TmpData.MaxTiltSpeed.Value = (int)table.Rows[(int)ItemRows.TILT][Strings.sk];
                TmpData.CurrentTiltSpeed.Value = (int)table.Rows[(int)ItemRows.TILT][Strings.rn];

                TmpData.EnablePan.Value = (bool)table.Rows[(int)ItemRows.PAN][Strings.ro];
                TmpData.MinPanRange.Value = (int)table.Rows[(int)ItemRows.PAN][Strings.sl];
                TmpData.MaxPanRange.Value = (int)table.Rows[(int)ItemRows.PAN][Strings.sj];
                TmpData.PanFullRangeSteps.Value = (int)table.Rows[(int)ItemRows.PAN][Strings.rp];
                TmpData.MinPanSpeed.Value = (int)table.Rows[(int)ItemRows.PAN][Strings.sm];
                TmpData.MaxPanSpeed.Value = (int)table.Rows[(int)ItemRows.PAN][Strings.sk];
                TmpData.CurrentPanSpeed.Value = (int)table.Rows[(int)ItemRows.PAN][Strings.rn];

                TmpData.EnableZoom.Value = (bool)table.Rows[(int)ItemRows.ZOOM][Strings.ro];
                TmpData.MinZoomRange.Value = (int)table.Rows[(int)ItemRows.ZOOM][Strings.sl];
                TmpData.MaxZoomRange.Value = (int)table.Rows[(int)ItemRows.ZOOM][Strings.sj];
                TmpData.ZoomFullRangeSteps.Value = (int)table.Rows[(int)ItemRows.ZOOM][Strings.rp];
                TmpData.MinZoomSpeed.Value = (int)table.Rows[(int)ItemRows.ZOOM][Strings.sm];
                TmpData.MaxZoomSpeed.Value = (int)table.Rows[(int)ItemRows.ZOOM][Strings.sk];
                TmpData.CurrentZoomSpeed.Value = (int)table.Rows[(int)ItemRows.ZOOM][Strings.rn];
            }
        }
    }
}
