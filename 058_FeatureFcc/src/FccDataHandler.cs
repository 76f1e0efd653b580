/*
 * Converts FCC settings between the view model and a table-based FeatureData container, and drives
 * reads and writes to a node through FccTestScript. GetFeatureData packs five values (enabled,
 * test ID, ZigBee channel, Tx power, light level) into one-row DataTables keyed by item name, and
 * SetFeatureData copies them back onto a clone of the model and then validates it. Node traffic
 * goes through ExecuteReadWriteFunction, with one script request per item. Values passed to
 * HandleFeatureDataReceived are stored in TempData, not Model. The write methods check
 * PrivilegesData to decide whether to read back the item group they may not write.
 */
using System;
using System.Data;
using System.Linq;
using FeatureFcc;
using FeatureGenerics.DataHandler;
using FeatureGenerics.ViewModel;
using Utility;

/// <summary>
/// Handles saving to and loading from FeatureData, plus node read and write for the FCC feature
/// set, on top of the shared base handler.
/// </summary>
internal class FccDataHandler : FeatureDataHandlerBase, IFileDataHandler
{
    /// <summary>
    /// Used only by WriteConfiguration and WriteEnabled; if a group can be neither written nor
    /// read, they throw.
    /// </summary>
    readonly PrivilegesData _privilegesData;

    public FccDataHandler (FeatureViewModel viewModel, PrivilegesData privilegesData)
    : base(viewModel, FeatureSet.Fcc)
    {
        _privilegesData = privilegesData;
    }

    /// <summary>
    /// Cast of the base Model; an InvalidCastException is thrown if the model is not
    /// FccViewModelData.
    /// </summary>
    FccViewModelData ModelData => (FccViewModelData) Model;

    /// <summary>
    /// Target of HandleFeatureDataReceived, kept separate from ModelData, which the write methods
    /// send.
    /// </summary>
    FccViewModelData TempData => (FccViewModelData) TempModel;

    public FeatureData GetFeatureData (bool allowSaving)
    {
        FeatureData fccData =
            new FeatureData ( FeatureId, Model.FeatureIdExtension, Model.FeatureVersion );

        // An invalid model raises an error message and returns a container with only id, extension
        // and version, not null.
        if ( !ModelData.IsValid)
        {
            InvokeErrorMessage (FeatureGenerics.FeatureGenericStrings.DataHandler_Error_FeatureCannotBeSaved, null );

            return fccData;
        }

        // When saving is not allowed, the same empty container is returned, without any error
        // message.
        if (allowSaving)
        {
            // Set Enabled
            DataTable enabledTable = new DataTable ( FeatureSet.Fcc.Enabled );
            // Each table and its single column share the item's key, and SetFeatureData reads the
            // value back as Rows[0][key], so the two must stay in step.
            enabledTable.Columns.Add ( FeatureSet.Fcc.Enabled, typeof ( bool ) );
            enabledTable.Rows.Add ( ModelData.FeatureEnabled );

            FeatureItemData enabledData = new FeatureItemData
            {
                ItemName = FeatureSet.Fcc.Enabled,
                FeatureData = enabledTable
            };

            // Set test ID
            DataTable testIdTable = new DataTable ( FeatureSet.Fcc.TestId );
            testIdTable.Columns.Add ( FeatureSet.Fcc.TestId, typeof ( int ) );
            testIdTable.Rows.Add ( ModelData.TestId.Value );

            FeatureItemData testIdData = new FeatureItemData
            {
                ItemName = FeatureSet.Fcc.TestId,
                FeatureData = testIdTable
            };

            // Set ZigBee channel
            DataTable zigBeeChannelTable = new DataTable ( FeatureSet.Fcc.ZigBeeChannel );
            zigBeeChannelTable.Columns.Add ( FeatureSet.Fcc.ZigBeeChannel, typeof ( int ) );
            zigBeeChannelTable.Rows.Add ( ModelData.ZigBeeChannel.Value );

            FeatureItemData zigBeeChannelData = new FeatureItemData
            {
                ItemName = FeatureSet.Fcc.ZigBeeChannel,
                FeatureData = zigBeeChannelTable
            };

            // Set Tx power
            DataTable txPowerTable = new DataTable( FeatureSet.Fcc.TxPower );
            txPowerTable.Columns.Add ( FeatureSet.Fcc.TxPower, typeof ( int ) );
            txPowerTable.Rows.Add ( ModelData.TxPower.Value );

            FeatureItemData txPowerData = new FeatureItemData
            {
                ItemName = FeatureSet.Fcc.TxPower,
                FeatureData = txPowerTable
            };

            // Set light levels
            DataTable lightLevel = new DataTable ( FeatureSet.Fcc.LightLevel );
            lightLevel.Columns.Add ( FeatureSet.Fcc.LightLevel, typeof ( int ) );
            lightLevel.Rows.Add ( ModelData.LightLevel.Value);

            FeatureItemData lightLevelData = new FeatureItemData
            {
                ItemName = FeatureSet.Fcc.LightLevel,
                FeatureData = lightLevel,
            };

            // Add all values to Fcc feature data
            fccData.ItemData.Add ( enabledData.ItemName, enabledData );
            // The item names used as keys here are the same five that SetFeatureData requires
            // before it loads anything.
            fccData.ItemData.Add ( testIdData.ItemName, testIdData );
            fccData.ItemData.Add ( zigBeeChannelData.ItemName, zigBeeChannelData );
            fccData.ItemData.Add ( txPowerData.ItemName, txPowerData );
            fccData.ItemData.Add ( lightLevelData.ItemName, lightLevelData );
        }

        return fccData;
    }

    public FeatureViewModel SetFeatureData
    (
        FeatureData data,
        bool allowLoadingEnabled,
        bool allowLoadingConfiguration
    )
    {
        // A null container throws at once, while a container with missing items only raises an
        // error message and returns null.
        if ( data == null )
        {
            throw new ArgumentNullException
            (
                FeatureGenerics.FeatureGenericStrings.DataHandler_Error_WhileLoadingFeatureValues,
                $"Parameter expected of type {typeof(FeatureData)}."
            );
        }

        // All five items are required even when only the enabled flag is to be loaded, so a
        // container missing any one item is rejected as a whole.
        string[] keysToCheck =
        {
            FeatureSet.Fcc.Enabled,
            FeatureSet.Fcc.TestId,
            FeatureSet.Fcc.ZigBeeChannel,
            FeatureSet.Fcc.TxPower,
            FeatureSet.Fcc.LightLevel,
        };

        if
        (
            !keysToCheck.Any()
            || !keysToCheck.All
            (
                key => data.ItemData.ContainsKey ( key )
            )
        )
        {
            // The format string receives FeatureId, and callers must handle the null returned
            // after this message.
            InvokeErrorMessage
            (
                string.Format
                (
                    FeatureGenerics.FeatureGenericStrings.DataHandler_Error_WhileLoadingFeatureValues,
                    FeatureId
                ),
                null
            );

            return null;
        }

        // Values are written onto the object returned by Clone, and that object is what the method
        // returns; ModelData is not assigned here.
        FccViewModelData viewModel = (FccViewModelData) ModelData.Clone();

        if ( allowLoadingEnabled )
        {
            FeatureItemData enabledData = data.ItemData [FeatureSet.Fcc.Enabled];

            // Rows[0] throws if the table has no rows, and the bool unboxing throws if the stored
            // value is not a bool.
            viewModel.FeatureEnabled =
                (bool) enabledData.FeatureData.Rows [0] [FeatureSet.Fcc.Enabled];
        }

        // Check if there is anything to read
        if ( !allowLoadingConfiguration )
        {
            // With configuration loading off, only the enabled flag (if allowed) differs from the
            // current model before validation.
            viewModel.Validate();

            return viewModel;
        }

        FeatureItemData testIdData = data.ItemData[FeatureSet.Fcc.TestId];
        // Unboxing with (int) needs a boxed int exactly, which matches the int columns written by
        // GetFeatureData; a long or short value would throw.
        viewModel.TestId.Value = (int) testIdData.FeatureData.Rows [0] [FeatureSet.Fcc.TestId];

        FeatureItemData zigBeeChannelData = data.ItemData[FeatureSet.Fcc.ZigBeeChannel];
        viewModel.ZigBeeChannel.Value = (int)
            zigBeeChannelData.FeatureData.Rows [0] [FeatureSet.Fcc.ZigBeeChannel];

        FeatureItemData txPowerData = data.ItemData[FeatureSet.Fcc.TxPower];
        viewModel.TxPower.Value = (int) txPowerData.FeatureData.Rows [0] [FeatureSet.Fcc.TxPower];

        FeatureItemData lightLevelData = data.ItemData [FeatureSet.Fcc.LightLevel];
        viewModel.LightLevel.Value =
            (int) lightLevelData.FeatureData.Rows [0] [FeatureSet.Fcc.LightLevel];

        viewModel.Validate ();

        return viewModel;
    }

    /// <summary>
    /// Same IsValid check that GetFeatureData uses to refuse saving.
    /// </summary>
    public bool IsDataValidForSaving ()
    {
        return Model.IsValid;
    }

    public override void HandleFeatureDataReceived (string featureName)
    {
        // featureName selects both the script data and the TempData field to update; names
        // matching none of the five branches are ignored.
        DataTable receivedDataTable = Script.GetData ( featureName );

        if ( featureName == FeatureSet.Fcc.Enabled )
        {
            // Field<T> with a non-nullable type throws on a DBNull value, and Rows[0] throws on an
            // empty table.
            TempData.FeatureEnabled = receivedDataTable.Rows [0].Field<bool> ( FeatureSet.Fcc.Enabled );
        }
        else if ( featureName == FeatureSet.Fcc.TestId )
        {
            TempData.TestId.Value = receivedDataTable.Rows[0].Field<int> ( FeatureSet.Fcc.TestId );
        }
        else if ( featureName == FeatureSet.Fcc.ZigBeeChannel )
        {
            TempData.ZigBeeChannel.Value =
                receivedDataTable.Rows[0].Field<int>( FeatureSet.Fcc.ZigBeeChannel );
        }
        else if ( featureName == FeatureSet.Fcc.TxPower )
        {
            TempData.TxPower.Value = receivedDataTable.Rows[0].Field<int>( FeatureSet.Fcc.TxPower );
        }
        else if ( featureName == FeatureSet.Fcc.LightLevel )
        {
            TempData.LightLevel.Value = receivedDataTable.Rows [0].Field<int> ( FeatureSet.Fcc.LightLevel );
        }
    }

    /// <summary>
    /// Requests the four configuration items only; the enabled flag is read separately by
    /// ReadEnabled.
    /// </summary>
    public override void ReadConfiguration ()
    {
        // Script must be an FccTestScript, or this cast throws before any request is made.
        FccTestScript script = (FccTestScript) Script;

        ExecuteReadWriteFunction
        (
            ( ) =>
            {
                script.RequestFccTestId ( ReadNode );
            },
            FeatureSet.Fcc.TestId
        );

        ExecuteReadWriteFunction
        (
            ( ) =>
            {
                script.RequestZigbeeChannel ( ReadNode );
            },
            FeatureSet.Fcc.ZigBeeChannel
        );

        ExecuteReadWriteFunction
        (
            ( ) =>
            {
                script.RequestTxPower ( ReadNode );
            },
            FeatureSet.Fcc.TxPower
        );

        ExecuteReadWriteFunction
        (
            ( ) =>
            {
                script.RequestLightLevel ( ReadNode );
            },
            FeatureSet.Fcc.LightLevel
        );
    }

    public override void WriteConfiguration ()
    {
        FccTestScript script = (FccTestScript) Script;

        // If the enabled flag cannot be written, it is read instead. If it can be neither written
        // nor read, ArgumentException is thrown before any configuration item is sent. When
        // writing is allowed, the flag is left alone here.
        if ( !_privilegesData.AllowEnabledWrite)
        {
            if ( !_privilegesData.AllowEnabledRead )
            {
                throw new ArgumentException ();
            }

            ExecuteReadWriteFunction
            (
            ( ) =>
            {
                script.RequestFccEnabled ( ReadNode );
            },
            FeatureSet.Fcc.Enabled
            );
        }

        ExecuteReadWriteFunction
        (
            ( ) =>
            {
                // The test ID is narrowed to byte; in an unchecked context a value of 300 is sent
                // as 44 (300 − 256).
                script.SendFccTestId ( (byte) ModelData.TestId.Value, WriteNode );
            },
            FeatureSet.Fcc.TestId
        );

        ExecuteReadWriteFunction
        (
            ( ) =>
            {
                script.SendZigbeeChannel ( ModelData.ZigBeeChannel.Value, WriteNode );
            },
            FeatureSet.Fcc.ZigBeeChannel
        );

        ExecuteReadWriteFunction
        (
            ( ) =>
            {
                script.SendTxPower ( ModelData.TxPower.Value, WriteNode );
            },
            FeatureSet.Fcc.TxPower
        );

        ExecuteReadWriteFunction
        (
            ( ) =>
            {
                script.SendLightLevel ( ModelData.LightLevel.Value, WriteNode );
            },
            FeatureSet.Fcc.LightLevel
        );

        // The CRC write request is issued last, after all four configuration values have been
        // sent.
        ExecuteReadWriteFunction
        (
            ( ) =>
            {
                script.RequestCrcWrite ( WriteNode );
            },
            FeatureSet.Fcc.Crc
        );
    }

    /// <summary>
    /// Features without an enabled flag skip the request entirely.
    /// </summary>
    public override void ReadEnabled ()
    {
        if ( !Model.HasEnabled)
        {
            return;
        }

        FccTestScript script = (FccTestScript) Script;

        ExecuteReadWriteFunction
        (
            ( ) =>
            {
                script.RequestFccEnabled ( ReadNode );
            },
            FeatureSet.Fcc.Enabled
        );
    }

    public override void WriteEnabled ()
    {
        // Features without an enabled flag write nothing, and no CRC request is made.
        if ( !Model.HasEnabled )
        {
            return;
        }

        FccTestScript script = (FccTestScript) Script;

        // Mirrors WriteConfiguration: when configuration cannot be written, the four configuration
        // items are read before the flag is sent, and ArgumentException is thrown if they cannot
        // be read either.
        if ( !_privilegesData.AllowConfigurationWrite )
        {
            if ( !_privilegesData.AllowConfigurationRead )
            {
                throw new ArgumentException ();
            }

            ExecuteReadWriteFunction
            (
                ( ) =>
                {
                    script.RequestFccTestId ( ReadNode );
                },
                FeatureSet.Fcc.TestId
            );

            ExecuteReadWriteFunction
            (
                ( ) =>
                {
                    script.RequestZigbeeChannel ( ReadNode );
                },
                FeatureSet.Fcc.ZigBeeChannel
            );

            ExecuteReadWriteFunction
            (
                ( ) =>
                {
                    script.RequestTxPower ( ReadNode );
                },
                FeatureSet.Fcc.TxPower
            );

            ExecuteReadWriteFunction
            (
                ( ) =>
                {
                    script.RequestLightLevel ( ReadNode );
                },
                FeatureSet.Fcc.LightLevel
            );
        }

        ExecuteReadWriteFunction
        (
            ( ) =>
            {
                // Sends the enabled flag from ModelData, not from TempData.
                script.SendFccEnabled ( ModelData.FeatureEnabled, WriteNode );
            },
            FeatureSet.Fcc.Enabled
        );

        // The CRC write follows the enabled write only when configuration writing is not allowed.
        // Otherwise this method ends after sending the flag.
        if ( !_privilegesData.AllowConfigurationWrite )
        {
            ExecuteReadWriteFunction
            (
                ( ) =>
                {
                    script.RequestCrcWrite ( WriteNode );
                },
                FeatureSet.Fcc.Crc
            );
        }
    }
}
