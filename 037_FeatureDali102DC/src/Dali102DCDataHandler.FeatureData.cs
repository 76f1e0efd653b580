/*
 * Converts the two-channel settings between the view model and FeatureData, the form passed in and
 * out through IFileDataHandler. GetFeatureData checks CurrentViewModelData.IsValid, then stores
 * one item per channel taken from CreateFeatureDataArray. SetFeatureData works on a clone of the
 * current model: it copies each column found in the matching item and raises the field's flag when
 * the column is absent. Those flags, with IsPartialWrite, are the same properties
 * HandleFeatureDataReceived tests on TempViewModelData. CurrentViewModelData and TempViewModelData
 * are casts of Model and TempModel to Dali102DCViewModelData.
 */
using System;
using FeatureGenerics.DataHandler;
using FeatureGenerics.ViewModel;
using System.Data;
using System.Linq;
using Utility;
using FeatureGenerics;
using FeatureDali102DC;

internal partial class Dali102DCDataHandler: FeatureDataHandlerBase, IFileDataHandler
{
    /// <summary>
    /// Passes the view model and FeatureSet.Dali102DC to the base constructor. No state of its own
    /// is set here.
    /// </summary>
    public Dali102DCDataHandler(FeatureViewModel viewModel)
        : base (viewModel, FeatureSet.Dali102DC)
    {
    }

    /// <summary>
    /// This is the data that WriteConfiguration sends and GetFeatureData saves. The cast throws
    /// InvalidCastException if Model holds another type.
    /// </summary>
    private Dali102DCViewModelData CurrentViewModelData
    {
        get { return (Dali102DCViewModelData)Model; }
    }

    /// <summary>
    /// HandleFeatureDataReceived writes device replies here, kept apart from CurrentViewModelData.
    /// The cast has the same type requirement as above.
    /// </summary>
    private Dali102DCViewModelData TempViewModelData
    {
        get { return (Dali102DCViewModelData) TempModel; }
    }

    /// <summary>
    /// Reports Model.IsValid unchanged. GetFeatureData makes the same check before building any
    /// items.
    /// </summary>
    public bool IsDataValidForSaving()
    {
        // Check if FeatureViewModel data currently displayed is valid
        return Model.IsValid;
    }

    /// <summary>
    /// Returns a new model rather than changing the current one, so CurrentViewModelData stays as
    /// it was whatever the caller does with the result. With allowLoadingConfiguration false, the
    /// clone comes back with only its flags reset and validation run.
    /// </summary>
    public FeatureViewModel SetFeatureData(FeatureData data, bool allowLoadingEnabled, bool allowLoadingConfiguration)
    {
        // Cloning first means fields with no column, or with a DBNull cell, keep their current
        // values instead of defaults.
        var model = (Dali102DCViewModelData) CurrentViewModelData.Clone();
        // IsPartialWrite is set true and every field flag false; the loading below raises the flag
        // of each field whose column the data lacks. For example, with only Scene3_1 missing,
        // IsScene3_1 alone is true. HandleFeatureDataReceived, testing the same flags on
        // TempViewModelData, would then copy only Scene3 from channel one's reply while
        // IsReadingDuringPartialWrite is set.
        model.IsPartialWrite = true;
        model.IsPowerOnLevel_1 = false;
        model.IsSystemFailureLevel_1 = false;
        model.IsMinLevel_1 = false;
        model.IsMaxLevel_1 = false;
        model.IsFadeRate_1 = false;
        model.IsFadeTime_1 = false;
        model.IsExtendedFadeTimeBase_1 = false;
        model.IsExtendedFadeTimeMultiplier_1 = false;
        model.IsShortAddress_1 = false;
        model.IsOperatingMode_1 = false;
        model.IsGearGroups_1 = false;
        model.IsScene0_1 = false;
        model.IsScene1_1 = false;
        model.IsScene2_1 = false;
        model.IsScene3_1 = false;
        model.IsScene4_1 = false;
        model.IsScene5_1 = false;
        model.IsScene6_1 = false;
        model.IsScene7_1 = false;
        model.IsScene8_1 = false;
        model.IsScene9_1 = false;
        model.IsScene10_1 = false;
        model.IsScene11_1 = false;
        model.IsScene12_1 = false;
        model.IsScene13_1 = false;
        model.IsScene14_1 = false;
        model.IsScene15_1 = false;
        // The channel two flags are reset the same way. All 54 flags start false, so no flag from
        // the source model carries over into the result.
        model.IsPowerOnLevel_2 = false;
        model.IsSystemFailureLevel_2 = false;
        model.IsMinLevel_2 = false;
        model.IsMaxLevel_2 = false;
        model.IsFadeRate_2 = false;
        model.IsFadeTime_2 = false;
        model.IsExtendedFadeTimeBase_2 = false;
        model.IsExtendedFadeTimeMultiplier_2 = false;
        model.IsShortAddress_2 = false;
        model.IsOperatingMode_2 = false;
        model.IsGearGroups_2 = false;
        model.IsScene0_2 = false;
        model.IsScene1_2 = false;
        model.IsScene2_2 = false;
        model.IsScene3_2 = false;
        model.IsScene4_2 = false;
        model.IsScene5_2 = false;
        model.IsScene6_2 = false;
        model.IsScene7_2 = false;
        model.IsScene8_2 = false;
        model.IsScene9_2 = false;
        model.IsScene10_2 = false;
        model.IsScene11_2 = false;
        model.IsScene12_2 = false;
        model.IsScene13_2 = false;
        model.IsScene14_2 = false;
        model.IsScene15_2 = false;

        // When this is false, data is not read at all, so neither channel item needs to be
        // present.
        if (allowLoadingConfiguration)
        {
        #region ApplyChannelOneSettings
        //ChannelOne Settings

            model.SuspendEvents();
            // All field assignments for both channels happen between SuspendEvents and
            // ResumeEvents. This lookup needs an item stored under the channel one name.
            FeatureItemData channelOneSettings = data.ItemData[FeatureSet.Dali102DC.ChannelOneSettings];

            // Each field has three outcomes. A column with a value copies it. A column holding
            // DBNull keeps the cloned value and leaves the flag false. An absent column keeps the
            // cloned value and sets the flag true. Only row 0 is read, so a table with no rows
            // throws IndexOutOfRangeException at the first column that exists.
            if (channelOneSettings.FeatureData.Columns.Contains(FeatureSet.Dali102DC.PowerOnLevel_1))
            {
                if (channelOneSettings.FeatureData.Rows[0][FeatureSet.Dali102DC.PowerOnLevel_1] != DBNull.Value)
                {
                    // The (byte) cast unboxes, so the cell must hold a byte object, as the typed
                    // columns from CreateFeatureDataArray do. A cell holding an int throws
                    // InvalidCastException.
                    model.PowerOnLevel.Value = (byte)channelOneSettings.FeatureData.Rows[0][FeatureSet.Dali102DC.PowerOnLevel_1];
                }
            }
            else
            {
                // An absent column is the only case that sets a flag; a DBNull cell does not.
                model.IsPowerOnLevel_1 = true;
            }

            // Every remaining field repeats this pattern with its own column name and flag. Each
            // field is decided independently, so any mix of present, empty and missing columns is
            // accepted.
            if (channelOneSettings.FeatureData.Columns.Contains(FeatureSet.Dali102DC.SystemFailureLevel_1))
            {
                if (channelOneSettings.FeatureData.Rows[0][FeatureSet.Dali102DC.SystemFailureLevel_1] != DBNull.Value)
                {
                    model.SystemFailureLevel.Value = (byte)channelOneSettings.FeatureData.Rows[0][FeatureSet.Dali102DC.SystemFailureLevel_1];
                }
            }
            else
            {
                model.IsSystemFailureLevel_1 = true;
            }

            if (channelOneSettings.FeatureData.Columns.Contains(FeatureSet.Dali102DC.MinLevel_1))
            {
                if (channelOneSettings.FeatureData.Rows[0][FeatureSet.Dali102DC.MinLevel_1] != DBNull.Value)
                {
                    model.MinLevel.Value = (byte)channelOneSettings.FeatureData.Rows[0][FeatureSet.Dali102DC.MinLevel_1];
                }
            }
            else
            {
                model.IsMinLevel_1 = true;
            }

            if (channelOneSettings.FeatureData.Columns.Contains(FeatureSet.Dali102DC.MaxLevel_1))
            {
                if (channelOneSettings.FeatureData.Rows[0][FeatureSet.Dali102DC.MaxLevel_1] != DBNull.Value)
                {
                    model.MaxLevel.Value = (byte)channelOneSettings.FeatureData.Rows[0][FeatureSet.Dali102DC.MaxLevel_1];
                }
            }
            else
            {
                model.IsMaxLevel_1 = true;
            }

            if (channelOneSettings.FeatureData.Columns.Contains(FeatureSet.Dali102DC.FadeRate_1))
            {
                if (channelOneSettings.FeatureData.Rows[0][FeatureSet.Dali102DC.FadeRate_1] != DBNull.Value)
                {
                    model.FadeRate.Value = (byte)channelOneSettings.FeatureData.Rows[0][FeatureSet.Dali102DC.FadeRate_1];
                }
            }
            else
            {
                model.IsFadeRate_1 = true;
            }

            if (channelOneSettings.FeatureData.Columns.Contains(FeatureSet.Dali102DC.FadeTime_1))
            {
                if (channelOneSettings.FeatureData.Rows[0][FeatureSet.Dali102DC.FadeTime_1] != DBNull.Value)
                {
                    model.FadeTime.Value = (byte)channelOneSettings.FeatureData.Rows[0][FeatureSet.Dali102DC.FadeTime_1];
                }
            }
            else
            {
                model.IsFadeTime_1 = true;
            }

            // The extended fade time base and multiplier are looked up separately. A file may
            // carry one without the other, leaving only the missing one flagged.
            if (channelOneSettings.FeatureData.Columns.Contains(FeatureSet.Dali102DC.ExtendedFadeTimeBase_1))
            {
                if (channelOneSettings.FeatureData.Rows[0][FeatureSet.Dali102DC.ExtendedFadeTimeBase_1] != DBNull.Value)
                {
                    model.ExtendedFadeTimeBase.Value = (byte)channelOneSettings.FeatureData.Rows[0][FeatureSet.Dali102DC.ExtendedFadeTimeBase_1];
                }
            }
            else
            {
                model.IsExtendedFadeTimeBase_1 = true;
            }

            if (channelOneSettings.FeatureData.Columns.Contains(FeatureSet.Dali102DC.ExtendedFadeTimeMultiplier_1))
            {
                if (channelOneSettings.FeatureData.Rows[0][FeatureSet.Dali102DC.ExtendedFadeTimeMultiplier_1] != DBNull.Value)
                {
                    model.ExtendedFadeTimeMultiplier.Value = (byte)channelOneSettings.FeatureData.Rows[0][FeatureSet.Dali102DC.ExtendedFadeTimeMultiplier_1];
                }
            }
            else
            {
                model.IsExtendedFadeTimeMultiplier_1 = true;
            }

            if (channelOneSettings.FeatureData.Columns.Contains(FeatureSet.Dali102DC.ShortAddress_1))
            {
                if (channelOneSettings.FeatureData.Rows[0][FeatureSet.Dali102DC.ShortAddress_1] != DBNull.Value)
                {
                    // Columns are found by name, so the short address and operating mode, like
                    // every field, load correctly whatever the column order in the file.
                    model.ShortAddress.Value = (byte)channelOneSettings.FeatureData.Rows[0][FeatureSet.Dali102DC.ShortAddress_1];
                }
            }
            else
            {
                model.IsShortAddress_1 = true;
            }

            if (channelOneSettings.FeatureData.Columns.Contains(FeatureSet.Dali102DC.OperatingMode_1))
            {
                if (channelOneSettings.FeatureData.Rows[0][FeatureSet.Dali102DC.OperatingMode_1] != DBNull.Value)
                {
                    model.OperatingMode.Value = (byte)channelOneSettings.FeatureData.Rows[0][FeatureSet.Dali102DC.OperatingMode_1];
                }
            }
            else
            {
                model.IsOperatingMode_1 = true;
            }

            if (channelOneSettings.FeatureData.Columns.Contains(FeatureSet.Dali102DC.GearGroups_1))
            {
                if (channelOneSettings.FeatureData.Rows[0][FeatureSet.Dali102DC.GearGroups_1] != DBNull.Value)
                {
                    // Gear groups unbox as ushort, matching their column type. A cell holding a
                    // byte or int throws here, even though the device path moves this value as two
                    // separate bytes.
                    model.GearGroups.Value = (ushort)channelOneSettings.FeatureData.Rows[0][FeatureSet.Dali102DC.GearGroups_1];
                }
            }
            else
            {
                model.IsGearGroups_1 = true;
            }

            // Scenes 0–15 follow the same pattern with columns Scene0_1 to Scene15_1. Each missing
            // scene column raises only its own flag.
            if (channelOneSettings.FeatureData.Columns.Contains(FeatureSet.Dali102DC.Scene0_1))
            {
                if (channelOneSettings.FeatureData.Rows[0][FeatureSet.Dali102DC.Scene0_1] != DBNull.Value)
                {
                    model.Scene0.Value = (byte)channelOneSettings.FeatureData.Rows[0][FeatureSet.Dali102DC.Scene0_1];
                }
            }
            else
            {
                model.IsScene0_1 = true;
            }

            if (channelOneSettings.FeatureData.Columns.Contains(FeatureSet.Dali102DC.Scene1_1))
            {
                if (channelOneSettings.FeatureData.Rows[0][FeatureSet.Dali102DC.Scene1_1] != DBNull.Value)
                {
                    model.Scene1.Value = (byte)channelOneSettings.FeatureData.Rows[0][FeatureSet.Dali102DC.Scene1_1];
                }
            }
            else
            {
                model.IsScene1_1 = true;
            }

            if (channelOneSettings.FeatureData.Columns.Contains(FeatureSet.Dali102DC.Scene2_1))
            {
                if (channelOneSettings.FeatureData.Rows[0][FeatureSet.Dali102DC.Scene2_1] != DBNull.Value)
                {
                    model.Scene2.Value = (byte)channelOneSettings.FeatureData.Rows[0][FeatureSet.Dali102DC.Scene2_1];
                }
            }
            else
            {
                model.IsScene2_1 = true;
            }

            if (channelOneSettings.FeatureData.Columns.Contains(FeatureSet.Dali102DC.Scene3_1))
            {
                if (channelOneSettings.FeatureData.Rows[0][FeatureSet.Dali102DC.Scene3_1] != DBNull.Value)
                {
                    model.Scene3.Value = (byte)channelOneSettings.FeatureData.Rows[0][FeatureSet.Dali102DC.Scene3_1];
                }
            }
            else
            {
                model.IsScene3_1 = true;
            }

            if (channelOneSettings.FeatureData.Columns.Contains(FeatureSet.Dali102DC.Scene4_1))
            {
                if (channelOneSettings.FeatureData.Rows[0][FeatureSet.Dali102DC.Scene4_1] != DBNull.Value)
                {
                    model.Scene4.Value = (byte)channelOneSettings.FeatureData.Rows[0][FeatureSet.Dali102DC.Scene4_1];
                }
            }
            else
            {
                model.IsScene4_1 = true;
            }

            if (channelOneSettings.FeatureData.Columns.Contains(FeatureSet.Dali102DC.Scene5_1))
            {
                if (channelOneSettings.FeatureData.Rows[0][FeatureSet.Dali102DC.Scene5_1] != DBNull.Value)
                {
                    model.Scene5.Value = (byte)channelOneSettings.FeatureData.Rows[0][FeatureSet.Dali102DC.Scene5_1];
                }
            }
            else
            {
                model.IsScene5_1 = true;
            }

            if (channelOneSettings.FeatureData.Columns.Contains(FeatureSet.Dali102DC.Scene6_1))
            {
                if (channelOneSettings.FeatureData.Rows[0][FeatureSet.Dali102DC.Scene6_1] != DBNull.Value)
                {
                    model.Scene6.Value = (byte)channelOneSettings.FeatureData.Rows[0][FeatureSet.Dali102DC.Scene6_1];
                }
            }
            else
            {
                model.IsScene6_1 = true;
            }

            if (channelOneSettings.FeatureData.Columns.Contains(FeatureSet.Dali102DC.Scene7_1))
            {
                if (channelOneSettings.FeatureData.Rows[0][FeatureSet.Dali102DC.Scene7_1] != DBNull.Value)
                {
                    model.Scene7.Value = (byte)channelOneSettings.FeatureData.Rows[0][FeatureSet.Dali102DC.Scene7_1];
                }
            }
            else
            {
                model.IsScene7_1 = true;
            }

            if (channelOneSettings.FeatureData.Columns.Contains(FeatureSet.Dali102DC.Scene8_1))
            {
                if (channelOneSettings.FeatureData.Rows[0][FeatureSet.Dali102DC.Scene8_1] != DBNull.Value)
                {
                    model.Scene8.Value = (byte)channelOneSettings.FeatureData.Rows[0][FeatureSet.Dali102DC.Scene8_1];
                }
            }
            else
            {
                model.IsScene8_1 = true;
            }

            if (channelOneSettings.FeatureData.Columns.Contains(FeatureSet.Dali102DC.Scene9_1))
            {
                if (channelOneSettings.FeatureData.Rows[0][FeatureSet.Dali102DC.Scene9_1] != DBNull.Value)
                {
                    model.Scene9.Value = (byte)channelOneSettings.FeatureData.Rows[0][FeatureSet.Dali102DC.Scene9_1];
                }
            }
            else
            {
                model.IsScene9_1 = true;
            }

            if (channelOneSettings.FeatureData.Columns.Contains(FeatureSet.Dali102DC.Scene10_1))
            {
                if (channelOneSettings.FeatureData.Rows[0][FeatureSet.Dali102DC.Scene10_1] != DBNull.Value)
                {
                    model.Scene10.Value = (byte)channelOneSettings.FeatureData.Rows[0][FeatureSet.Dali102DC.Scene10_1];
                }
            }
            else
            {
                model.IsScene10_1 = true;
            }

            if (channelOneSettings.FeatureData.Columns.Contains(FeatureSet.Dali102DC.Scene11_1))
            {
                if (channelOneSettings.FeatureData.Rows[0][FeatureSet.Dali102DC.Scene11_1] != DBNull.Value)
                {
                    model.Scene11.Value = (byte)channelOneSettings.FeatureData.Rows[0][FeatureSet.Dali102DC.Scene11_1];
                }
            }
            else
            {
                model.IsScene11_1 = true;
            }

            if (channelOneSettings.FeatureData.Columns.Contains(FeatureSet.Dali102DC.Scene12_1))
            {
                if (channelOneSettings.FeatureData.Rows[0][FeatureSet.Dali102DC.Scene12_1] != DBNull.Value)
                {
                    model.Scene12.Value = (byte)channelOneSettings.FeatureData.Rows[0][FeatureSet.Dali102DC.Scene12_1];
                }
            }
            else
            {
                model.IsScene12_1 = true;
            }

            if (channelOneSettings.FeatureData.Columns.Contains(FeatureSet.Dali102DC.Scene13_1))
            {
                if (channelOneSettings.FeatureData.Rows[0][FeatureSet.Dali102DC.Scene13_1] != DBNull.Value)
                {
                    model.Scene13.Value = (byte)channelOneSettings.FeatureData.Rows[0][FeatureSet.Dali102DC.Scene13_1];
                }
            }
            else
            {
                model.IsScene13_1 = true;
            }

            if (channelOneSettings.FeatureData.Columns.Contains(FeatureSet.Dali102DC.Scene14_1))
            {
                if (channelOneSettings.FeatureData.Rows[0][FeatureSet.Dali102DC.Scene14_1] != DBNull.Value)
                {
                    model.Scene14.Value = (byte)channelOneSettings.FeatureData.Rows[0][FeatureSet.Dali102DC.Scene14_1];
                }
            }
            else
            {
                model.IsScene14_1 = true;
            }

            if (channelOneSettings.FeatureData.Columns.Contains(FeatureSet.Dali102DC.Scene15_1))
            {
                if (channelOneSettings.FeatureData.Rows[0][FeatureSet.Dali102DC.Scene15_1] != DBNull.Value)
                {
                    // Scene15 is the last channel one field. From here on only the channel two
                    // item is consulted.
                    model.Scene15.Value = (byte)channelOneSettings.FeatureData.Rows[0][FeatureSet.Dali102DC.Scene15_1];
                }
            }
            else
            {
                model.IsScene15_1 = true;
            }

        #endregion ApplyChannelOneSettings
        #region ApplyChannelTwoSettings
        //ChannelTwo Settings

            FeatureItemData channelTwoSettings = data.ItemData[FeatureSet.Dali102DC.ChannelTwoSettings];
            // Channel two uses its own item, looked up by the channel two name, and the _2 column
            // names. Channel one's values are already on the clone when this part runs.
            if (channelTwoSettings.FeatureData.Columns.Contains(FeatureSet.Dali102DC.PowerOnLevel_2))
            {
                if (channelTwoSettings.FeatureData.Rows[0][FeatureSet.Dali102DC.PowerOnLevel_2] != DBNull.Value)
                {
                    model.PowerOnLevel_2.Value = (byte)channelTwoSettings.FeatureData.Rows[0][FeatureSet.Dali102DC.PowerOnLevel_2];
                }
            }
            else
            {
                model.IsPowerOnLevel_2 = true;
            }

            // The checks mirror channel one exactly. A column from one channel never fills a field
            // of the other, because the names differ by their _1 or _2 suffix.
            if (channelTwoSettings.FeatureData.Columns.Contains(FeatureSet.Dali102DC.SystemFailureLevel_2))
            {
                if (channelTwoSettings.FeatureData.Rows[0][FeatureSet.Dali102DC.SystemFailureLevel_2] != DBNull.Value)
                {
                    model.SystemFailureLevel_2.Value = (byte)channelTwoSettings.FeatureData.Rows[0][FeatureSet.Dali102DC.SystemFailureLevel_2];
                }
            }
            else
            {
                model.IsSystemFailureLevel_2 = true;
            }

            if (channelTwoSettings.FeatureData.Columns.Contains(FeatureSet.Dali102DC.MinLevel_2))
            {
                if (channelTwoSettings.FeatureData.Rows[0][FeatureSet.Dali102DC.MinLevel_2] != DBNull.Value)
                {
                    model.MinLevel_2.Value = (byte)channelTwoSettings.FeatureData.Rows[0][FeatureSet.Dali102DC.MinLevel_2];
                }
            }
            else
            {
                model.IsMinLevel_2 = true;
            }

            if (channelTwoSettings.FeatureData.Columns.Contains(FeatureSet.Dali102DC.MaxLevel_2))
            {
                if (channelTwoSettings.FeatureData.Rows[0][FeatureSet.Dali102DC.MaxLevel_2] != DBNull.Value)
                {
                    model.MaxLevel_2.Value = (byte)channelTwoSettings.FeatureData.Rows[0][FeatureSet.Dali102DC.MaxLevel_2];
                }
            }
            else
            {
                model.IsMaxLevel_2 = true;
            }

            if (channelTwoSettings.FeatureData.Columns.Contains(FeatureSet.Dali102DC.FadeRate_2))
            {
                if (channelTwoSettings.FeatureData.Rows[0][FeatureSet.Dali102DC.FadeRate_2] != DBNull.Value)
                {
                    model.FadeRate_2.Value = (byte)channelTwoSettings.FeatureData.Rows[0][FeatureSet.Dali102DC.FadeRate_2];
                }
            }
            else
            {
                model.IsFadeRate_2 = true;
            }

            if (channelTwoSettings.FeatureData.Columns.Contains(FeatureSet.Dali102DC.FadeTime_2))
            {
                if (channelTwoSettings.FeatureData.Rows[0][FeatureSet.Dali102DC.FadeTime_2] != DBNull.Value)
                {
                    model.FadeTime_2.Value = (byte)channelTwoSettings.FeatureData.Rows[0][FeatureSet.Dali102DC.FadeTime_2];
                }
            }
            else
            {
                model.IsFadeTime_2 = true;
            }

            if (channelTwoSettings.FeatureData.Columns.Contains(FeatureSet.Dali102DC.ExtendedFadeTimeBase_2))
            {
                if (channelTwoSettings.FeatureData.Rows[0][FeatureSet.Dali102DC.ExtendedFadeTimeBase_2] != DBNull.Value)
                {
                    model.ExtendedFadeTimeBase_2.Value = (byte)channelTwoSettings.FeatureData.Rows[0][FeatureSet.Dali102DC.ExtendedFadeTimeBase_2];
                }
            }
            else
            {
                model.IsExtendedFadeTimeBase_2 = true;
            }

            if (channelTwoSettings.FeatureData.Columns.Contains(FeatureSet.Dali102DC.ExtendedFadeTimeMultiplier_2))
            {
                if (channelTwoSettings.FeatureData.Rows[0][FeatureSet.Dali102DC.ExtendedFadeTimeMultiplier_2] != DBNull.Value)
                {
                    model.ExtendedFadeTimeMultiplier_2.Value = (byte)channelTwoSettings.FeatureData.Rows[0][FeatureSet.Dali102DC.ExtendedFadeTimeMultiplier_2];
                }
            }
            else
            {
                model.IsExtendedFadeTimeMultiplier_2 = true;
            }

            if (channelTwoSettings.FeatureData.Columns.Contains(FeatureSet.Dali102DC.ShortAddress_2))
            {
                if (channelTwoSettings.FeatureData.Rows[0][FeatureSet.Dali102DC.ShortAddress_2] != DBNull.Value)
                {
                    model.ShortAddress_2.Value = (byte)channelTwoSettings.FeatureData.Rows[0][FeatureSet.Dali102DC.ShortAddress_2];
                }
            }
            else
            {
                model.IsShortAddress_2 = true;
            }

            if (channelTwoSettings.FeatureData.Columns.Contains(FeatureSet.Dali102DC.OperatingMode_2))
            {
                if (channelTwoSettings.FeatureData.Rows[0][FeatureSet.Dali102DC.OperatingMode_2] != DBNull.Value)
                {
                    model.OperatingMode_2.Value = (byte)channelTwoSettings.FeatureData.Rows[0][FeatureSet.Dali102DC.OperatingMode_2];
                }
            }
            else
            {
                model.IsOperatingMode_2 = true;
            }

            if (channelTwoSettings.FeatureData.Columns.Contains(FeatureSet.Dali102DC.GearGroups_2))
            {
                if (channelTwoSettings.FeatureData.Rows[0][FeatureSet.Dali102DC.GearGroups_2] != DBNull.Value)
                {
                    // Same ushort unboxing as for channel one, with the same requirement on the
                    // cell type.
                    model.GearGroups_2.Value = (ushort)channelTwoSettings.FeatureData.Rows[0][FeatureSet.Dali102DC.GearGroups_2];
                }
            }
            else
            {
                model.IsGearGroups_2 = true;
            }

            if (channelTwoSettings.FeatureData.Columns.Contains(FeatureSet.Dali102DC.Scene0_2))
            {
                if (channelTwoSettings.FeatureData.Rows[0][FeatureSet.Dali102DC.Scene0_2] != DBNull.Value)
                {
                    model.Scene0_2.Value = (byte)channelTwoSettings.FeatureData.Rows[0][FeatureSet.Dali102DC.Scene0_2];
                }
            }
            else
            {
                model.IsScene0_2 = true;
            }

            if (channelTwoSettings.FeatureData.Columns.Contains(FeatureSet.Dali102DC.Scene1_2))
            {
                if (channelTwoSettings.FeatureData.Rows[0][FeatureSet.Dali102DC.Scene1_2] != DBNull.Value)
                {
                    model.Scene1_2.Value = (byte)channelTwoSettings.FeatureData.Rows[0][FeatureSet.Dali102DC.Scene1_2];
                }
            }
            else
            {
                model.IsScene1_2 = true;
            }

            if (channelTwoSettings.FeatureData.Columns.Contains(FeatureSet.Dali102DC.Scene2_2))
            {
                if (channelTwoSettings.FeatureData.Rows[0][FeatureSet.Dali102DC.Scene2_2] != DBNull.Value)
                {
                    model.Scene2_2.Value = (byte)channelTwoSettings.FeatureData.Rows[0][FeatureSet.Dali102DC.Scene2_2];
                }
            }
            else
            {
                model.IsScene2_2 = true;
            }

            if (channelTwoSettings.FeatureData.Columns.Contains(FeatureSet.Dali102DC.Scene3_2))
            {
                if (channelTwoSettings.FeatureData.Rows[0][FeatureSet.Dali102DC.Scene3_2] != DBNull.Value)
                {
                    model.Scene3_2.Value = (byte)channelTwoSettings.FeatureData.Rows[0][FeatureSet.Dali102DC.Scene3_2];
                }
            }
            else
            {
                model.IsScene3_2 = true;
            }

            if (channelTwoSettings.FeatureData.Columns.Contains(FeatureSet.Dali102DC.Scene4_2))
            {
                if (channelTwoSettings.FeatureData.Rows[0][FeatureSet.Dali102DC.Scene4_2] != DBNull.Value)
                {
                    model.Scene4_2.Value = (byte)channelTwoSettings.FeatureData.Rows[0][FeatureSet.Dali102DC.Scene4_2];
                }
            }
            else
            {
                model.IsScene4_2 = true;
            }

            if (channelTwoSettings.FeatureData.Columns.Contains(FeatureSet.Dali102DC.Scene5_2))
            {
                if (channelTwoSettings.FeatureData.Rows[0][FeatureSet.Dali102DC.Scene5_2] != DBNull.Value)
                {
                    model.Scene5_2.Value = (byte)channelTwoSettings.FeatureData.Rows[0][FeatureSet.Dali102DC.Scene5_2];
                }
            }
            else
            {
                model.IsScene5_2 = true;
            }

            if (channelTwoSettings.FeatureData.Columns.Contains(FeatureSet.Dali102DC.Scene6_2))
            {
                if (channelTwoSettings.FeatureData.Rows[0][FeatureSet.Dali102DC.Scene6_2] != DBNull.Value)
                {
                    model.Scene6_2.Value = (byte)channelTwoSettings.FeatureData.Rows[0][FeatureSet.Dali102DC.Scene6_2];
                }
            }
            else
            {
                model.IsScene6_2 = true;
            }

            if (channelTwoSettings.FeatureData.Columns.Contains(FeatureSet.Dali102DC.Scene7_2))
            {
                if (channelTwoSettings.FeatureData.Rows[0][FeatureSet.Dali102DC.Scene7_2] != DBNull.Value)
                {
                    model.Scene7_2.Value = (byte)channelTwoSettings.FeatureData.Rows[0][FeatureSet.Dali102DC.Scene7_2];
                }
            }
            else
            {
                model.IsScene7_2 = true;
            }

            if (channelTwoSettings.FeatureData.Columns.Contains(FeatureSet.Dali102DC.Scene8_2))
            {
                if (channelTwoSettings.FeatureData.Rows[0][FeatureSet.Dali102DC.Scene8_2] != DBNull.Value)
                {
                    model.Scene8_2.Value = (byte)channelTwoSettings.FeatureData.Rows[0][FeatureSet.Dali102DC.Scene8_2];
                }
            }
            else
            {
                model.IsScene8_2 = true;
            }

            if (channelTwoSettings.FeatureData.Columns.Contains(FeatureSet.Dali102DC.Scene9_2))
            {
                if (channelTwoSettings.FeatureData.Rows[0][FeatureSet.Dali102DC.Scene9_2] != DBNull.Value)
                {
                    model.Scene9_2.Value = (byte)channelTwoSettings.FeatureData.Rows[0][FeatureSet.Dali102DC.Scene9_2];
                }
            }
            else
            {
                model.IsScene9_2 = true;
            }

            if (channelTwoSettings.FeatureData.Columns.Contains(FeatureSet.Dali102DC.Scene10_2))
            {
                if (channelTwoSettings.FeatureData.Rows[0][FeatureSet.Dali102DC.Scene10_2] != DBNull.Value)
                {
                    model.Scene10_2.Value = (byte)channelTwoSettings.FeatureData.Rows[0][FeatureSet.Dali102DC.Scene10_2];
                }
            }
            else
            {
                model.IsScene10_2 = true;
            }

            if (channelTwoSettings.FeatureData.Columns.Contains(FeatureSet.Dali102DC.Scene11_2))
            {
                if (channelTwoSettings.FeatureData.Rows[0][FeatureSet.Dali102DC.Scene11_2] != DBNull.Value)
                {
                    model.Scene11_2.Value = (byte)channelTwoSettings.FeatureData.Rows[0][FeatureSet.Dali102DC.Scene11_2];
                }
            }
            else
            {
                model.IsScene11_2 = true;
            }

            if (channelTwoSettings.FeatureData.Columns.Contains(FeatureSet.Dali102DC.Scene12_2))
            {
                if (channelTwoSettings.FeatureData.Rows[0][FeatureSet.Dali102DC.Scene12_2] != DBNull.Value)
                {
                    model.Scene12_2.Value = (byte)channelTwoSettings.FeatureData.Rows[0][FeatureSet.Dali102DC.Scene12_2];
                }
            }
            else
            {
                model.IsScene12_2 = true;
            }

            if (channelTwoSettings.FeatureData.Columns.Contains(FeatureSet.Dali102DC.Scene13_2))
            {
                if (channelTwoSettings.FeatureData.Rows[0][FeatureSet.Dali102DC.Scene13_2] != DBNull.Value)
                {
                    model.Scene13_2.Value = (byte)channelTwoSettings.FeatureData.Rows[0][FeatureSet.Dali102DC.Scene13_2];
                }
            }
            else
            {
                model.IsScene13_2 = true;
            }

            if (channelTwoSettings.FeatureData.Columns.Contains(FeatureSet.Dali102DC.Scene14_2))
            {
                if (channelTwoSettings.FeatureData.Rows[0][FeatureSet.Dali102DC.Scene14_2] != DBNull.Value)
                {
                    model.Scene14_2.Value = (byte)channelTwoSettings.FeatureData.Rows[0][FeatureSet.Dali102DC.Scene14_2];
                }
            }
            else
            {
                model.IsScene14_2 = true;
            }

            // This is the last field of both channels. Once it is done, every one of the 54 fields
            // has either been copied, kept or flagged.
            if (channelTwoSettings.FeatureData.Columns.Contains(FeatureSet.Dali102DC.Scene15_2))
            {
                if (channelTwoSettings.FeatureData.Rows[0][FeatureSet.Dali102DC.Scene15_2] != DBNull.Value)
                {
                    model.Scene15_2.Value = (byte)channelTwoSettings.FeatureData.Rows[0][FeatureSet.Dali102DC.Scene15_2];
                }
            }
            else
            {
                model.IsScene15_2 = true;
            }

            // Reached only when every lookup and cast above succeeded.
            model.ResumeEvents();
        }
        // Validate runs outside the if, so even a clone with nothing loaded is validated before it
        // is returned.
        model.Validate();
        #endregion ApplyChannelTwoSettings

        // The returned object is the clone, typed as FeatureViewModel, and the current model is
        // untouched.
        return model;
    }

    /// <summary>
    /// Returns either a FeatureData with no items (invalid model, or allowSaving false) or one with
    /// exactly two items keyed by the channel settings names. The id, extension and version are set
    /// first, so even the empty result carries them.
    /// </summary>
    public FeatureData GetFeatureData(bool allowSaving)
    {
        FeatureData featureData = new FeatureData(FeatureId, Model.FeatureIdExtension, Model.FeatureVersion);

        // On an invalid model an error message goes to InvokeErrorMessage and the item-less
        // FeatureData is returned. No exception is thrown, so callers see failure only as missing
        // items.
        if (!CurrentViewModelData.IsValid)
        {
            string errorMessage = string.Format(FeatureGenericStrings.DataHandler_Error_FeatureDataIsInvalid, FeatureId);
            // No detail text is supplied, only the message formatted with FeatureId.
            string detailedErrorMessage = null;
            InvokeErrorMessage(errorMessage, detailedErrorMessage);
            return featureData;
        }

        if (allowSaving)
        {
            // Each CreateFeatureDataArray call builds both channel tables, and channel one takes
            // Tables[0] from this build.
            DataSet channelOneDataSet = CreateFeatureDataArray(CurrentViewModelData);
            FeatureItemData channelOneSettings = new FeatureItemData()
            {
                ItemName = FeatureSet.Dali102DC.ChannelOneSettings,
                FeatureData = channelOneDataSet.Tables[0]
            };
            featureData.ItemData.Add(channelOneSettings.ItemName, channelOneSettings);

            // A second build supplies channel two's table from Tables[1], in a different DataSet
            // from channel one's. Swapping the indexes would save channel one's values under the
            // channel two name.
            DataSet channelTwoDataSet = CreateFeatureDataArray(CurrentViewModelData);
            FeatureItemData channelTwoSettings = new FeatureItemData()
            {
                ItemName = FeatureSet.Dali102DC.ChannelTwoSettings,
                FeatureData = channelTwoDataSet.Tables[1]
            };
            // The two items use distinct names, so each key is added once per call to a fresh
            // FeatureData.
            featureData.ItemData.Add(channelTwoSettings.ItemName, channelTwoSettings);
        }

        // With allowSaving false, this is the same item-less FeatureData as in the invalid case,
        // but without an error message.
        return featureData;
    }
}
