/*
 * Moves the two-channel light settings between the view model and the device script.
 * ReadConfiguration requests both channels. WriteConfiguration packs each channel's 27 settings
 * into a 28-byte buffer, with the gear groups split over two bytes, and sends it.
 * HandleFeatureDataReceived copies the reply table for the matching channel into
 * TempViewModelData, reading field i from row i in the same byte layout. The flags IsPartialWrite
 * and IsReadingDuringPartialWrite decide which fields are copied. CreateFeatureDataArray builds
 * the one-row-per-channel tables that GetFeatureData saves, and
 * AreChannelOneAndTwoPresentAndEnabled checks that a FeatureData holds both channel items.
 */
using System;
using System.Data;
using System.Linq;
using FeatureGenerics.DataHandler;
using Utility;
using FeatureDali102DC;

internal partial class Dali102DCDataHandler
{
    /// <summary>
    /// Asks the script to read channel one, then channel two. Each request is wrapped in a lambda,
    /// so it runs only when ExecuteReadWriteFunction invokes it. Each is tagged with the channel
    /// settings name that HandleFeatureDataReceived later compares against featureName. The cast of
    /// Script throws InvalidCastException if Script is not a DaliLightSettingsScript.
    /// </summary>
    public override void ReadConfiguration()
    {
        // Request values configuration
        DaliLightSettingsScript script = (DaliLightSettingsScript)Script;
        ExecuteReadWriteFunction(() => script.RequestChannelOneRead(ReadNode), FeatureSet.Dali102DC.ChannelOneSettings);
        // Channel two uses the same ReadNode. Only the script method and the feature name differ
        // from the channel one request.
        ExecuteReadWriteFunction(() => script.RequestChannelTwoRead(ReadNode), FeatureSet.Dali102DC.ChannelTwoSettings);
    }

    /// <summary>
    /// Builds one buffer per channel from CurrentViewModelData and hands each to its channel's
    /// write request. The byte positions chosen here are the contract with
    /// HandleFeatureDataReceived, which reads field i back from row i. Moving or inserting a field
    /// means changing both methods, and the array length as well.
    /// </summary>
    public override void WriteConfiguration()
    {
        // Set DAL values configuration
        DaliLightSettingsScript daliScript = (DaliLightSettingsScript)Script;
        // Only the first two bytes of the result are used. BitConverter gives them in the
        // machine's byte order, so on a little-endian machine a gear-groups value of 259 (0x0103)
        // yields 0x03 then 0x01. In that case data[10] = 0x03 and data[11] = 0x01.
        byte[] gearGroupsTemp = BitConverter.GetBytes(CurrentViewModelData.GearGroups.Value);
        byte[] gearGroupsTemp2 = BitConverter.GetBytes(CurrentViewModelData.GearGroups_2.Value);

        // The 28-byte layout is the same for both channels. Slot 0 is the power-on level, 1 the
        // system failure level, 2 min, 3 max, 4 fade rate, 5 fade time, 6 extended fade time base,
        // 7 its multiplier, 8 short address, 9 operating mode, 10–11 gear groups, and 12–27 scenes
        // 0–15.
        Byte[] data = new byte[28];
        data[0] = CurrentViewModelData.PowerOnLevel.Value;
        data[1] = CurrentViewModelData.SystemFailureLevel.Value;
        data[2] = CurrentViewModelData.MinLevel.Value;
        data[3] = CurrentViewModelData.MaxLevel.Value;
        data[4] = CurrentViewModelData.FadeRate.Value;
        data[5] = CurrentViewModelData.FadeTime.Value;
        data[6] = CurrentViewModelData.ExtendedFadeTimeBase.Value;
        data[7] = CurrentViewModelData.ExtendedFadeTimeMultiplier.Value;
        // The short address takes slot 8 and the operating mode slot 9. HandleFeatureDataReceived
        // reads them in swapped statement order, but from rows 8 and 9, so the slot numbers are
        // what must stay in step.
        data[8] = CurrentViewModelData.ShortAddress.Value;
        data[9] = CurrentViewModelData.OperatingMode.Value;
        data[10] = gearGroupsTemp[0];
        data[11] = gearGroupsTemp[1];
        // Scenes fill the rest of the buffer at slot 12 plus the scene number, so Scene4 lands at
        // 16.
        data[12] = CurrentViewModelData.Scene0.Value;
        data[13] = CurrentViewModelData.Scene1.Value;
        data[14] = CurrentViewModelData.Scene2.Value;
        data[15] = CurrentViewModelData.Scene3.Value;
        data[16] = CurrentViewModelData.Scene4.Value;
        data[17] = CurrentViewModelData.Scene5.Value;
        data[18] = CurrentViewModelData.Scene6.Value;
        data[19] = CurrentViewModelData.Scene7.Value;
        data[20] = CurrentViewModelData.Scene8.Value;
        data[21] = CurrentViewModelData.Scene9.Value;
        data[22] = CurrentViewModelData.Scene10.Value;
        data[23] = CurrentViewModelData.Scene11.Value;
        data[24] = CurrentViewModelData.Scene12.Value;
        data[25] = CurrentViewModelData.Scene13.Value;
        data[26] = CurrentViewModelData.Scene14.Value;
        // Scene15 fills slot 27, the last of the 28, so any added field also needs a larger array.
        data[27] = CurrentViewModelData.Scene15.Value;

        // Channel two uses the identical layout with the _2 properties and its own gear-group
        // bytes. It is a separate array, so the two write lambdas below never share a buffer.
        Byte[] data2 = new byte[28];
        data2[0] = CurrentViewModelData.PowerOnLevel_2.Value;
        data2[1] = CurrentViewModelData.SystemFailureLevel_2.Value;
        data2[2] = CurrentViewModelData.MinLevel_2.Value;
        data2[3] = CurrentViewModelData.MaxLevel_2.Value;
        data2[4] = CurrentViewModelData.FadeRate_2.Value;
        data2[5] = CurrentViewModelData.FadeTime_2.Value;
        data2[6] = CurrentViewModelData.ExtendedFadeTimeBase_2.Value;
        data2[7] = CurrentViewModelData.ExtendedFadeTimeMultiplier_2.Value;
        data2[8] = CurrentViewModelData.ShortAddress_2.Value;
        data2[9] = CurrentViewModelData.OperatingMode_2.Value;
        data2[10] = gearGroupsTemp2[0];
        data2[11] = gearGroupsTemp2[1];
        data2[12] = CurrentViewModelData.Scene0_2.Value;
        data2[13] = CurrentViewModelData.Scene1_2.Value;
        data2[14] = CurrentViewModelData.Scene2_2.Value;
        data2[15] = CurrentViewModelData.Scene3_2.Value;
        data2[16] = CurrentViewModelData.Scene4_2.Value;
        data2[17] = CurrentViewModelData.Scene5_2.Value;
        data2[18] = CurrentViewModelData.Scene6_2.Value;
        data2[19] = CurrentViewModelData.Scene7_2.Value;
        data2[20] = CurrentViewModelData.Scene8_2.Value;
        data2[21] = CurrentViewModelData.Scene9_2.Value;
        data2[22] = CurrentViewModelData.Scene10_2.Value;
        data2[23] = CurrentViewModelData.Scene11_2.Value;
        data2[24] = CurrentViewModelData.Scene12_2.Value;
        data2[25] = CurrentViewModelData.Scene13_2.Value;
        data2[26] = CurrentViewModelData.Scene14_2.Value;
        data2[27] = CurrentViewModelData.Scene15_2.Value;

        // The lambdas capture data and data2 as references. Their contents when
        // ExecuteReadWriteFunction invokes the request are what get written. The channel one call
        // is made before the channel two call, and each is tagged with its channel name as in
        // ReadConfiguration.
        ExecuteReadWriteFunction(() => daliScript.RequestChannelOneWrite(data, WriteNode), FeatureSet.Dali102DC.ChannelOneSettings);
        ExecuteReadWriteFunction(() => daliScript.RequestChannelTwoWrite(data2, WriteNode), FeatureSet.Dali102DC.ChannelTwoSettings);
    }

    /// <summary>
    /// Copies values the device returned into TempViewModelData. Each channel is matched by its
    /// channel settings name, and each field is read from row i, column 0, where i is that field's
    /// byte position in the write buffer. Missing rows throw IndexOutOfRangeException.
    /// </summary>
    public override void HandleFeatureDataReceived(string featureName)
    {
        // The two channel tests are separate ifs, not else-if. For a given name only the branch
        // whose channel name matches copies anything, and any other name leaves TempViewModelData
        // untouched.
        if (featureName == FeatureSet.Dali102DC.ChannelOneSettings)
        {
            // && binds tighter than ||, so this reads (IsPowerOnLevel_1 && IsPartialWrite) ||
            // !IsReadingDuringPartialWrite. With IsReadingDuringPartialWrite false, every field is
            // copied regardless of its own flag. With it true, a field is copied only when its
            // flag and IsPartialWrite are both true. For example, true/true with IsPowerOnLevel_1
            // false skips this block and keeps the old PowerOnLevel. Every block below applies the
            // same test with its own flag.
            if (TempViewModelData.IsPowerOnLevel_1 && TempViewModelData.IsPartialWrite || !TempViewModelData.IsReadingDuringPartialWrite)
            {
                // The table is fetched inside every block, so each block stands alone and a
                // skipped block fetches nothing. GetData is called once per copied field.
                DataTable dataTable = Script.GetData(FeatureSet.Dali102DC.ChannelOneSettings);
                // Convert.ToByte accepts any IConvertible numeric cell. It throws
                // OverflowException for values outside 0–255, such as 256, rather than wrapping
                // them.
                TempViewModelData.PowerOnLevel.Value = Convert.ToByte(dataTable.Rows[0].ItemArray[0]);
            }
            if (TempViewModelData.IsSystemFailureLevel_1 && TempViewModelData.IsPartialWrite || !TempViewModelData.IsReadingDuringPartialWrite)
            {
                DataTable dataTable = Script.GetData(FeatureSet.Dali102DC.ChannelOneSettings);
                TempViewModelData.SystemFailureLevel.Value = Convert.ToByte(dataTable.Rows[1].ItemArray[0]);
            }
            if (TempViewModelData.IsMinLevel_1 && TempViewModelData.IsPartialWrite || !TempViewModelData.IsReadingDuringPartialWrite)
            {
                DataTable dataTable = Script.GetData(FeatureSet.Dali102DC.ChannelOneSettings);
                TempViewModelData.MinLevel.Value = Convert.ToByte(dataTable.Rows[2].ItemArray[0]);
            }
            if (TempViewModelData.IsMaxLevel_1 && TempViewModelData.IsPartialWrite || !TempViewModelData.IsReadingDuringPartialWrite)
            {
                DataTable dataTable = Script.GetData(FeatureSet.Dali102DC.ChannelOneSettings);
                TempViewModelData.MaxLevel.Value = Convert.ToByte(dataTable.Rows[3].ItemArray[0]);
            }
            if (TempViewModelData.IsFadeRate_1 && TempViewModelData.IsPartialWrite || !TempViewModelData.IsReadingDuringPartialWrite)
            {
                DataTable dataTable = Script.GetData(FeatureSet.Dali102DC.ChannelOneSettings);
                TempViewModelData.FadeRate.Value = Convert.ToByte(dataTable.Rows[4].ItemArray[0]);
            }
            if (TempViewModelData.IsFadeTime_1 && TempViewModelData.IsPartialWrite || !TempViewModelData.IsReadingDuringPartialWrite)
            {
                DataTable dataTable = Script.GetData(FeatureSet.Dali102DC.ChannelOneSettings);
                TempViewModelData.FadeTime.Value = Convert.ToByte(dataTable.Rows[5].ItemArray[0]);
            }
            if (TempViewModelData.IsExtendedFadeTimeBase_1 && TempViewModelData.IsPartialWrite || !TempViewModelData.IsReadingDuringPartialWrite)
            {
                DataTable dataTable = Script.GetData(FeatureSet.Dali102DC.ChannelOneSettings);
                TempViewModelData.ExtendedFadeTimeBase.Value = Convert.ToByte(dataTable.Rows[6].ItemArray[0]);
            }
            if (TempViewModelData.IsExtendedFadeTimeMultiplier_1 && TempViewModelData.IsPartialWrite || !TempViewModelData.IsReadingDuringPartialWrite)
            {
                DataTable dataTable = Script.GetData(FeatureSet.Dali102DC.ChannelOneSettings);
                // The extended fade time base (row 6) and multiplier (row 7) are separate bytes
                // with separate flags. A partial write can therefore refresh one without the
                // other.
                TempViewModelData.ExtendedFadeTimeMultiplier.Value = Convert.ToByte(dataTable.Rows[7].ItemArray[0]);
            }
            if (TempViewModelData.IsOperatingMode_1 && TempViewModelData.IsPartialWrite || !TempViewModelData.IsReadingDuringPartialWrite)
            {
                DataTable dataTable = Script.GetData(FeatureSet.Dali102DC.ChannelOneSettings);
                // The operating mode comes from row 9 and the short address below from row 8,
                // matching data[9] and data[8] in WriteConfiguration.
                TempViewModelData.OperatingMode.Value = Convert.ToByte(dataTable.Rows[9].ItemArray[0]);
            }
            if (TempViewModelData.IsShortAddress_1 && TempViewModelData.IsPartialWrite || !TempViewModelData.IsReadingDuringPartialWrite)
            {
                DataTable dataTable = Script.GetData(FeatureSet.Dali102DC.ChannelOneSettings);
                TempViewModelData.ShortAddress.Value = Convert.ToByte(dataTable.Rows[8].ItemArray[0]);
            }
            if (TempViewModelData.IsGearGroups_1 && TempViewModelData.IsPartialWrite || !TempViewModelData.IsReadingDuringPartialWrite)
            {
                DataTable dataTable = Script.GetData(FeatureSet.Dali102DC.ChannelOneSettings);
                // Rows 10 and 11 are the two gear-group bytes in the order WriteConfiguration
                // stored them. These (byte) casts unbox, so each cell must hold exactly a byte. A
                // cell holding an int throws InvalidCastException, unlike the Convert.ToByte used
                // for every other field.
                byte[] tempGearGroups = new byte[] { (byte)dataTable.Rows[10][0], (byte)dataTable.Rows[11][0] };
                // ToUInt16 recombines the two bytes in machine byte order. On little-endian,
                // {0x03, 0x01} gives 0x0103 = 259, the value WriteConfiguration split.
                ushort gearGroups = BitConverter.ToUInt16(tempGearGroups, 0);
                TempViewModelData.GearGroups.Value = gearGroups;
            }
            if (TempViewModelData.IsScene0_1 && TempViewModelData.IsPartialWrite || !TempViewModelData.IsReadingDuringPartialWrite)
            {
                DataTable dataTable = Script.GetData(FeatureSet.Dali102DC.ChannelOneSettings);
                // Scenes occupy rows 12–27, at row 12 plus the scene number. Scene0 reads row 12,
                // and Scene15 needs the table to have all 28 rows.
                TempViewModelData.Scene0.Value = Convert.ToByte(dataTable.Rows[12].ItemArray[0]);
            }
            if (TempViewModelData.IsScene1_1 && TempViewModelData.IsPartialWrite || !TempViewModelData.IsReadingDuringPartialWrite)
            {
                DataTable dataTable = Script.GetData(FeatureSet.Dali102DC.ChannelOneSettings);
                TempViewModelData.Scene1.Value = Convert.ToByte(dataTable.Rows[13].ItemArray[0]);
            }
            if (TempViewModelData.IsScene2_1 && TempViewModelData.IsPartialWrite || !TempViewModelData.IsReadingDuringPartialWrite)
            {
                DataTable dataTable = Script.GetData(FeatureSet.Dali102DC.ChannelOneSettings);
                TempViewModelData.Scene2.Value = Convert.ToByte(dataTable.Rows[14].ItemArray[0]);
            }
            if (TempViewModelData.IsScene3_1 && TempViewModelData.IsPartialWrite || !TempViewModelData.IsReadingDuringPartialWrite)
            {
                DataTable dataTable = Script.GetData(FeatureSet.Dali102DC.ChannelOneSettings);
                TempViewModelData.Scene3.Value = Convert.ToByte(dataTable.Rows[15].ItemArray[0]);
            }
            if (TempViewModelData.IsScene4_1 && TempViewModelData.IsPartialWrite || !TempViewModelData.IsReadingDuringPartialWrite)
            {
                DataTable dataTable = Script.GetData(FeatureSet.Dali102DC.ChannelOneSettings);
                TempViewModelData.Scene4.Value = Convert.ToByte(dataTable.Rows[16].ItemArray[0]);
            }
            if (TempViewModelData.IsScene5_1 && TempViewModelData.IsPartialWrite || !TempViewModelData.IsReadingDuringPartialWrite)
            {
                DataTable dataTable = Script.GetData(FeatureSet.Dali102DC.ChannelOneSettings);
                TempViewModelData.Scene5.Value = Convert.ToByte(dataTable.Rows[17].ItemArray[0]);
            }
            if (TempViewModelData.IsScene6_1 && TempViewModelData.IsPartialWrite || !TempViewModelData.IsReadingDuringPartialWrite)
            {
                DataTable dataTable = Script.GetData(FeatureSet.Dali102DC.ChannelOneSettings);
                TempViewModelData.Scene6.Value = Convert.ToByte(dataTable.Rows[18].ItemArray[0]);
            }
            if (TempViewModelData.IsScene7_1 && TempViewModelData.IsPartialWrite || !TempViewModelData.IsReadingDuringPartialWrite)
            {
                DataTable dataTable = Script.GetData(FeatureSet.Dali102DC.ChannelOneSettings);
                TempViewModelData.Scene7.Value = Convert.ToByte(dataTable.Rows[19].ItemArray[0]);
            }
            if (TempViewModelData.IsScene8_1 && TempViewModelData.IsPartialWrite || !TempViewModelData.IsReadingDuringPartialWrite)
            {
                DataTable dataTable = Script.GetData(FeatureSet.Dali102DC.ChannelOneSettings);
                TempViewModelData.Scene8.Value = Convert.ToByte(dataTable.Rows[20].ItemArray[0]);
            }
            if (TempViewModelData.IsScene9_1 && TempViewModelData.IsPartialWrite || !TempViewModelData.IsReadingDuringPartialWrite)
            {
                DataTable dataTable = Script.GetData(FeatureSet.Dali102DC.ChannelOneSettings);
                TempViewModelData.Scene9.Value = Convert.ToByte(dataTable.Rows[21].ItemArray[0]);
            }
            if (TempViewModelData.IsScene10_1 && TempViewModelData.IsPartialWrite || !TempViewModelData.IsReadingDuringPartialWrite)
            {
                DataTable dataTable = Script.GetData(FeatureSet.Dali102DC.ChannelOneSettings);
                TempViewModelData.Scene10.Value = Convert.ToByte(dataTable.Rows[22].ItemArray[0]);
            }
            if (TempViewModelData.IsScene11_1 && TempViewModelData.IsPartialWrite || !TempViewModelData.IsReadingDuringPartialWrite)
            {
                DataTable dataTable = Script.GetData(FeatureSet.Dali102DC.ChannelOneSettings);
                TempViewModelData.Scene11.Value = Convert.ToByte(dataTable.Rows[23].ItemArray[0]);
            }
            if (TempViewModelData.IsScene12_1 && TempViewModelData.IsPartialWrite || !TempViewModelData.IsReadingDuringPartialWrite)
            {
                DataTable dataTable = Script.GetData(FeatureSet.Dali102DC.ChannelOneSettings);
                TempViewModelData.Scene12.Value = Convert.ToByte(dataTable.Rows[24].ItemArray[0]);
            }
            if (TempViewModelData.IsScene13_1 && TempViewModelData.IsPartialWrite || !TempViewModelData.IsReadingDuringPartialWrite)
            {
                DataTable dataTable = Script.GetData(FeatureSet.Dali102DC.ChannelOneSettings);
                TempViewModelData.Scene13.Value = Convert.ToByte(dataTable.Rows[25].ItemArray[0]);
            }
            if (TempViewModelData.IsScene14_1 && TempViewModelData.IsPartialWrite || !TempViewModelData.IsReadingDuringPartialWrite)
            {
                DataTable dataTable = Script.GetData(FeatureSet.Dali102DC.ChannelOneSettings);
                TempViewModelData.Scene14.Value = Convert.ToByte(dataTable.Rows[26].ItemArray[0]);
            }
            if (TempViewModelData.IsScene15_1 && TempViewModelData.IsPartialWrite || !TempViewModelData.IsReadingDuringPartialWrite)
            {
                DataTable dataTable = Script.GetData(FeatureSet.Dali102DC.ChannelOneSettings);
                // Row 27 is the last buffer slot. If the table has fewer than 28 rows, this throws
                // after the earlier blocks have already updated TempViewModelData, which is left
                // partly refreshed.
                TempViewModelData.Scene15.Value = Convert.ToByte(dataTable.Rows[27].ItemArray[0]);
            }
        }

        // Channel two mirrors channel one with the _2 flags and properties and the same row
        // layout. A change to the layout has to be made in both branches, and in
        // WriteConfiguration.
        if (featureName == FeatureSet.Dali102DC.ChannelTwoSettings)
        {
            // This tests the channel two flag IsPowerOnLevel_2, but the shared IsPartialWrite and
            // IsReadingDuringPartialWrite. A full read, with IsReadingDuringPartialWrite false,
            // therefore refreshes both channels alike.
            if (TempViewModelData.IsPowerOnLevel_2 && TempViewModelData.IsPartialWrite || !TempViewModelData.IsReadingDuringPartialWrite)
            {
                DataTable dataTable = Script.GetData(FeatureSet.Dali102DC.ChannelTwoSettings);
                TempViewModelData.PowerOnLevel_2.Value = Convert.ToByte(dataTable.Rows[0].ItemArray[0]);
            }
            if (TempViewModelData.IsSystemFailureLevel_2 && TempViewModelData.IsPartialWrite || !TempViewModelData.IsReadingDuringPartialWrite)
            {
                DataTable dataTable = Script.GetData(FeatureSet.Dali102DC.ChannelTwoSettings);
                TempViewModelData.SystemFailureLevel_2.Value = Convert.ToByte(dataTable.Rows[1].ItemArray[0]);
            }
            if (TempViewModelData.IsMinLevel_2 && TempViewModelData.IsPartialWrite || !TempViewModelData.IsReadingDuringPartialWrite)
            {
                DataTable dataTable = Script.GetData(FeatureSet.Dali102DC.ChannelTwoSettings);
                TempViewModelData.MinLevel_2.Value = Convert.ToByte(dataTable.Rows[2].ItemArray[0]);
            }
            if (TempViewModelData.IsMaxLevel_2 && TempViewModelData.IsPartialWrite || !TempViewModelData.IsReadingDuringPartialWrite)
            {
                DataTable dataTable = Script.GetData(FeatureSet.Dali102DC.ChannelTwoSettings);
                TempViewModelData.MaxLevel_2.Value = Convert.ToByte(dataTable.Rows[3].ItemArray[0]);
            }
            if (TempViewModelData.IsFadeRate_2 && TempViewModelData.IsPartialWrite || !TempViewModelData.IsReadingDuringPartialWrite)
            {
                DataTable dataTable = Script.GetData(FeatureSet.Dali102DC.ChannelTwoSettings);
                TempViewModelData.FadeRate_2.Value = Convert.ToByte(dataTable.Rows[4].ItemArray[0]);
            }
            if (TempViewModelData.IsFadeTime_2 && TempViewModelData.IsPartialWrite || !TempViewModelData.IsReadingDuringPartialWrite)
            {
                DataTable dataTable = Script.GetData(FeatureSet.Dali102DC.ChannelTwoSettings);
                TempViewModelData.FadeTime_2.Value = Convert.ToByte(dataTable.Rows[5].ItemArray[0]);
            }
            if (TempViewModelData.IsExtendedFadeTimeBase_2 && TempViewModelData.IsPartialWrite || !TempViewModelData.IsReadingDuringPartialWrite)
            {
                DataTable dataTable = Script.GetData(FeatureSet.Dali102DC.ChannelTwoSettings);
                TempViewModelData.ExtendedFadeTimeBase_2.Value = Convert.ToByte(dataTable.Rows[6].ItemArray[0]);
            }
            if (TempViewModelData.IsExtendedFadeTimeMultiplier_2 && TempViewModelData.IsPartialWrite || !TempViewModelData.IsReadingDuringPartialWrite)
            {
                DataTable dataTable = Script.GetData(FeatureSet.Dali102DC.ChannelTwoSettings);
                TempViewModelData.ExtendedFadeTimeMultiplier_2.Value = Convert.ToByte(dataTable.Rows[7].ItemArray[0]);
            }
            if (TempViewModelData.IsOperatingMode_2 && TempViewModelData.IsPartialWrite || !TempViewModelData.IsReadingDuringPartialWrite)
            {
                DataTable dataTable = Script.GetData(FeatureSet.Dali102DC.ChannelTwoSettings);
                // As for channel one, the operating mode is row 9 and the short address below is
                // row 8.
                TempViewModelData.OperatingMode_2.Value = Convert.ToByte(dataTable.Rows[9].ItemArray[0]);
            }
            if (TempViewModelData.IsShortAddress_2 && TempViewModelData.IsPartialWrite || !TempViewModelData.IsReadingDuringPartialWrite)
            {
                DataTable dataTable = Script.GetData(FeatureSet.Dali102DC.ChannelTwoSettings);
                TempViewModelData.ShortAddress_2.Value = Convert.ToByte(dataTable.Rows[8].ItemArray[0]);
            }
            if (TempViewModelData.IsGearGroups_2 && TempViewModelData.IsPartialWrite || !TempViewModelData.IsReadingDuringPartialWrite)
            {
                DataTable dataTable = Script.GetData(FeatureSet.Dali102DC.ChannelTwoSettings);
                // This is the same two-byte reassembly as channel one, taken from channel two's
                // rows 10 and 11. It also needs both cells to hold byte objects.
                byte[] tempGearGroups_2 = new byte[] { (byte)dataTable.Rows[10][0], (byte)dataTable.Rows[11][0] };
                ushort gearGroups_2 = BitConverter.ToUInt16(tempGearGroups_2, 0);
                TempViewModelData.GearGroups_2.Value = gearGroups_2;
            }
            if (TempViewModelData.IsScene0_2 && TempViewModelData.IsPartialWrite || !TempViewModelData.IsReadingDuringPartialWrite)
            {
                DataTable dataTable = Script.GetData(FeatureSet.Dali102DC.ChannelTwoSettings);
                TempViewModelData.Scene0_2.Value = Convert.ToByte(dataTable.Rows[12].ItemArray[0]);
            }
            if (TempViewModelData.IsScene1_2 && TempViewModelData.IsPartialWrite || !TempViewModelData.IsReadingDuringPartialWrite)
            {
                DataTable dataTable = Script.GetData(FeatureSet.Dali102DC.ChannelTwoSettings);
                TempViewModelData.Scene1_2.Value = Convert.ToByte(dataTable.Rows[13].ItemArray[0]);
            }
            if (TempViewModelData.IsScene2_2 && TempViewModelData.IsPartialWrite || !TempViewModelData.IsReadingDuringPartialWrite)
            {
                DataTable dataTable = Script.GetData(FeatureSet.Dali102DC.ChannelTwoSettings);
                TempViewModelData.Scene2_2.Value = Convert.ToByte(dataTable.Rows[14].ItemArray[0]);
            }
            if (TempViewModelData.IsScene3_2 && TempViewModelData.IsPartialWrite || !TempViewModelData.IsReadingDuringPartialWrite)
            {
                DataTable dataTable = Script.GetData(FeatureSet.Dali102DC.ChannelTwoSettings);
                TempViewModelData.Scene3_2.Value = Convert.ToByte(dataTable.Rows[15].ItemArray[0]);
            }
            if (TempViewModelData.IsScene4_2 && TempViewModelData.IsPartialWrite || !TempViewModelData.IsReadingDuringPartialWrite)
            {
                DataTable dataTable = Script.GetData(FeatureSet.Dali102DC.ChannelTwoSettings);
                TempViewModelData.Scene4_2.Value = Convert.ToByte(dataTable.Rows[16].ItemArray[0]);
            }
            if (TempViewModelData.IsScene5_2 && TempViewModelData.IsPartialWrite || !TempViewModelData.IsReadingDuringPartialWrite)
            {
                DataTable dataTable = Script.GetData(FeatureSet.Dali102DC.ChannelTwoSettings);
                TempViewModelData.Scene5_2.Value = Convert.ToByte(dataTable.Rows[17].ItemArray[0]);
            }
            if (TempViewModelData.IsScene6_2 && TempViewModelData.IsPartialWrite || !TempViewModelData.IsReadingDuringPartialWrite)
            {
                DataTable dataTable = Script.GetData(FeatureSet.Dali102DC.ChannelTwoSettings);
                TempViewModelData.Scene6_2.Value = Convert.ToByte(dataTable.Rows[18].ItemArray[0]);
            }
            if (TempViewModelData.IsScene7_2 && TempViewModelData.IsPartialWrite || !TempViewModelData.IsReadingDuringPartialWrite)
            {
                DataTable dataTable = Script.GetData(FeatureSet.Dali102DC.ChannelTwoSettings);
                TempViewModelData.Scene7_2.Value = Convert.ToByte(dataTable.Rows[19].ItemArray[0]);
            }
            if (TempViewModelData.IsScene8_2 && TempViewModelData.IsPartialWrite || !TempViewModelData.IsReadingDuringPartialWrite)
            {
                DataTable dataTable = Script.GetData(FeatureSet.Dali102DC.ChannelTwoSettings);
                TempViewModelData.Scene8_2.Value = Convert.ToByte(dataTable.Rows[20].ItemArray[0]);
            }
            if (TempViewModelData.IsScene9_2 && TempViewModelData.IsPartialWrite || !TempViewModelData.IsReadingDuringPartialWrite)
            {
                DataTable dataTable = Script.GetData(FeatureSet.Dali102DC.ChannelTwoSettings);
                TempViewModelData.Scene9_2.Value = Convert.ToByte(dataTable.Rows[21].ItemArray[0]);
            }
            if (TempViewModelData.IsScene10_2 && TempViewModelData.IsPartialWrite || !TempViewModelData.IsReadingDuringPartialWrite)
            {
                DataTable dataTable = Script.GetData(FeatureSet.Dali102DC.ChannelTwoSettings);
                TempViewModelData.Scene10_2.Value = Convert.ToByte(dataTable.Rows[22].ItemArray[0]);
            }
            if (TempViewModelData.IsScene11_2 && TempViewModelData.IsPartialWrite || !TempViewModelData.IsReadingDuringPartialWrite)
            {
                DataTable dataTable = Script.GetData(FeatureSet.Dali102DC.ChannelTwoSettings);
                TempViewModelData.Scene11_2.Value = Convert.ToByte(dataTable.Rows[23].ItemArray[0]);
            }
            if (TempViewModelData.IsScene12_2 && TempViewModelData.IsPartialWrite || !TempViewModelData.IsReadingDuringPartialWrite)
            {
                DataTable dataTable = Script.GetData(FeatureSet.Dali102DC.ChannelTwoSettings);
                TempViewModelData.Scene12_2.Value = Convert.ToByte(dataTable.Rows[24].ItemArray[0]);
            }
            if (TempViewModelData.IsScene13_2 && TempViewModelData.IsPartialWrite || !TempViewModelData.IsReadingDuringPartialWrite)
            {
                DataTable dataTable = Script.GetData(FeatureSet.Dali102DC.ChannelTwoSettings);
                TempViewModelData.Scene13_2.Value = Convert.ToByte(dataTable.Rows[25].ItemArray[0]);
            }
            if (TempViewModelData.IsScene14_2 && TempViewModelData.IsPartialWrite || !TempViewModelData.IsReadingDuringPartialWrite)
            {
                DataTable dataTable = Script.GetData(FeatureSet.Dali102DC.ChannelTwoSettings);
                TempViewModelData.Scene14_2.Value = Convert.ToByte(dataTable.Rows[26].ItemArray[0]);
            }
            if (TempViewModelData.IsScene15_2 && TempViewModelData.IsPartialWrite || !TempViewModelData.IsReadingDuringPartialWrite)
            {
                DataTable dataTable = Script.GetData(FeatureSet.Dali102DC.ChannelTwoSettings);
                TempViewModelData.Scene15_2.Value = Convert.ToByte(dataTable.Rows[27].ItemArray[0]);
            }
        }
    }

    /// <summary>
    /// Returns true only when ItemData has an entry under both channel settings names. All stops at
    /// the first missing key and returns false. Only the keys are examined, not the entries'
    /// tables.
    /// </summary>
    private static bool AreChannelOneAndTwoPresentAndEnabled(FeatureData data)
    {
        string[] channelNames = { FeatureSet.Dali102DC.ChannelOneSettings, FeatureSet.Dali102DC.ChannelTwoSettings };
        return channelNames.All(data.ItemData.ContainsKey);
    }

    /// <summary>
    /// Builds a DataSet with two tables named after the channel settings. Each table has 27 typed
    /// columns and exactly one row holding the model's values. Unlike the 28-byte device buffer,
    /// gear groups stay a single ushort column here. Table 0 is channel one and table 1 is channel
    /// two, and GetFeatureData picks the tables by those indexes.
    /// </summary>
    private DataSet CreateFeatureDataArray(Dali102DCViewModelData model)
    {
        DataTable channelOneSettings = new DataTable(FeatureSet.Dali102DC.ChannelOneSettings);
        // Columns are named with FeatureSet names, which SetFeatureData looks up through
        // Columns.Contains. The column order matters only for the positional Rows.Add below.
        channelOneSettings.Columns.Add(FeatureSet.Dali102DC.PowerOnLevel_1, typeof(byte));
        channelOneSettings.Columns.Add(FeatureSet.Dali102DC.SystemFailureLevel_1, typeof(byte));
        channelOneSettings.Columns.Add(FeatureSet.Dali102DC.MinLevel_1, typeof(byte));
        channelOneSettings.Columns.Add(FeatureSet.Dali102DC.MaxLevel_1, typeof(byte));
        channelOneSettings.Columns.Add(FeatureSet.Dali102DC.FadeRate_1, typeof(byte));
        channelOneSettings.Columns.Add(FeatureSet.Dali102DC.FadeTime_1, typeof(byte));
        channelOneSettings.Columns.Add(FeatureSet.Dali102DC.ExtendedFadeTimeBase_1, typeof(byte));
        channelOneSettings.Columns.Add(FeatureSet.Dali102DC.ExtendedFadeTimeMultiplier_1, typeof(byte));
        channelOneSettings.Columns.Add(FeatureSet.Dali102DC.ShortAddress_1, typeof(byte));
        channelOneSettings.Columns.Add(FeatureSet.Dali102DC.OperatingMode_1, typeof(byte));
        // This is the only non-byte column. SetFeatureData unboxes it with a (ushort) cast, so
        // this column type and that cast must agree.
        channelOneSettings.Columns.Add(FeatureSet.Dali102DC.GearGroups_1, typeof(ushort));
        channelOneSettings.Columns.Add(FeatureSet.Dali102DC.Scene0_1, typeof(byte));
        channelOneSettings.Columns.Add(FeatureSet.Dali102DC.Scene1_1, typeof(byte));
        channelOneSettings.Columns.Add(FeatureSet.Dali102DC.Scene2_1, typeof(byte));
        channelOneSettings.Columns.Add(FeatureSet.Dali102DC.Scene3_1, typeof(byte));
        channelOneSettings.Columns.Add(FeatureSet.Dali102DC.Scene4_1, typeof(byte));
        channelOneSettings.Columns.Add(FeatureSet.Dali102DC.Scene5_1, typeof(byte));
        channelOneSettings.Columns.Add(FeatureSet.Dali102DC.Scene6_1, typeof(byte));
        channelOneSettings.Columns.Add(FeatureSet.Dali102DC.Scene7_1, typeof(byte));
        channelOneSettings.Columns.Add(FeatureSet.Dali102DC.Scene8_1, typeof(byte));
        channelOneSettings.Columns.Add(FeatureSet.Dali102DC.Scene9_1, typeof(byte));
        channelOneSettings.Columns.Add(FeatureSet.Dali102DC.Scene10_1, typeof(byte));
        channelOneSettings.Columns.Add(FeatureSet.Dali102DC.Scene11_1, typeof(byte));
        channelOneSettings.Columns.Add(FeatureSet.Dali102DC.Scene12_1, typeof(byte));
        channelOneSettings.Columns.Add(FeatureSet.Dali102DC.Scene13_1, typeof(byte));
        channelOneSettings.Columns.Add(FeatureSet.Dali102DC.Scene14_1, typeof(byte));
        channelOneSettings.Columns.Add(FeatureSet.Dali102DC.Scene15_1, typeof(byte));
        // The values are positional and must follow the 27 columns above in exactly that order.
        // Passing GearGroups in a byte slot, or a scene in the ushort slot, would store it under
        // the wrong name or make Rows.Add throw if it cannot be converted.
        channelOneSettings.Rows.Add(model.PowerOnLevel.Value, model.SystemFailureLevel.Value, model.MinLevel.Value, model.MaxLevel.Value, model.FadeRate.Value, model.FadeTime.Value, model.ExtendedFadeTimeBase.Value, model.ExtendedFadeTimeMultiplier.Value, model.ShortAddress.Value, model.OperatingMode.Value, model.GearGroups.Value, model.Scene0.Value, model.Scene1.Value, model.Scene2.Value, model.Scene3.Value, model.Scene4.Value, model.Scene5.Value, model.Scene6.Value, model.Scene7.Value, model.Scene8.Value, model.Scene9.Value, model.Scene10.Value, model.Scene11.Value, model.Scene12.Value, model.Scene13.Value, model.Scene14.Value, model.Scene15.Value);

        // The channel two table has the same 27 columns under the _2 names, filled from the _2
        // properties in the same order.
        DataTable channelTwoSettings = new DataTable(FeatureSet.Dali102DC.ChannelTwoSettings);
        channelTwoSettings.Columns.Add(FeatureSet.Dali102DC.PowerOnLevel_2, typeof(byte));
        channelTwoSettings.Columns.Add(FeatureSet.Dali102DC.SystemFailureLevel_2, typeof(byte));
        channelTwoSettings.Columns.Add(FeatureSet.Dali102DC.MinLevel_2, typeof(byte));
        channelTwoSettings.Columns.Add(FeatureSet.Dali102DC.MaxLevel_2, typeof(byte));
        channelTwoSettings.Columns.Add(FeatureSet.Dali102DC.FadeRate_2, typeof(byte));
        channelTwoSettings.Columns.Add(FeatureSet.Dali102DC.FadeTime_2, typeof(byte));
        channelTwoSettings.Columns.Add(FeatureSet.Dali102DC.ExtendedFadeTimeBase_2, typeof(byte));
        channelTwoSettings.Columns.Add(FeatureSet.Dali102DC.ExtendedFadeTimeMultiplier_2, typeof(byte));
        channelTwoSettings.Columns.Add(FeatureSet.Dali102DC.ShortAddress_2, typeof(byte));
        channelTwoSettings.Columns.Add(FeatureSet.Dali102DC.OperatingMode_2, typeof(byte));
        channelTwoSettings.Columns.Add(FeatureSet.Dali102DC.GearGroups_2, typeof(ushort));
        channelTwoSettings.Columns.Add(FeatureSet.Dali102DC.Scene0_2, typeof(byte));
        channelTwoSettings.Columns.Add(FeatureSet.Dali102DC.Scene1_2, typeof(byte));
        channelTwoSettings.Columns.Add(FeatureSet.Dali102DC.Scene2_2, typeof(byte));
        channelTwoSettings.Columns.Add(FeatureSet.Dali102DC.Scene3_2, typeof(byte));
        channelTwoSettings.Columns.Add(FeatureSet.Dali102DC.Scene4_2, typeof(byte));
        channelTwoSettings.Columns.Add(FeatureSet.Dali102DC.Scene5_2, typeof(byte));
        channelTwoSettings.Columns.Add(FeatureSet.Dali102DC.Scene6_2, typeof(byte));
        channelTwoSettings.Columns.Add(FeatureSet.Dali102DC.Scene7_2, typeof(byte));
        channelTwoSettings.Columns.Add(FeatureSet.Dali102DC.Scene8_2, typeof(byte));
        channelTwoSettings.Columns.Add(FeatureSet.Dali102DC.Scene9_2, typeof(byte));
        channelTwoSettings.Columns.Add(FeatureSet.Dali102DC.Scene10_2, typeof(byte));
        channelTwoSettings.Columns.Add(FeatureSet.Dali102DC.Scene11_2, typeof(byte));
        channelTwoSettings.Columns.Add(FeatureSet.Dali102DC.Scene12_2, typeof(byte));
        channelTwoSettings.Columns.Add(FeatureSet.Dali102DC.Scene13_2, typeof(byte));
        channelTwoSettings.Columns.Add(FeatureSet.Dali102DC.Scene14_2, typeof(byte));
        channelTwoSettings.Columns.Add(FeatureSet.Dali102DC.Scene15_2, typeof(byte));
        channelTwoSettings.Rows.Add(model.PowerOnLevel_2.Value, model.SystemFailureLevel_2.Value, model.MinLevel_2.Value, model.MaxLevel_2.Value, model.FadeRate_2.Value, model.FadeTime_2.Value, model.ExtendedFadeTimeBase_2.Value, model.ExtendedFadeTimeMultiplier_2.Value, model.ShortAddress_2.Value, model.OperatingMode_2.Value, model.GearGroups_2.Value, model.Scene0_2.Value, model.Scene1_2.Value, model.Scene2_2.Value, model.Scene3_2.Value, model.Scene4_2.Value, model.Scene5_2.Value, model.Scene6_2.Value, model.Scene7_2.Value, model.Scene8_2.Value, model.Scene9_2.Value, model.Scene10_2.Value, model.Scene11_2.Value, model.Scene12_2.Value, model.Scene13_2.Value, model.Scene14_2.Value, model.Scene15_2.Value);

        // Tables are added channel one first, making it index 0 and channel two index 1.
        DataSet dataSet = new DataSet();
        dataSet.Tables.Add(channelOneSettings);
        dataSet.Tables.Add(channelTwoSettings);
        return dataSet;
    }
}
