/*
 * Reads and writes three level-two line-switch settings of a network node in the device's Config
 * memory bank. The constructor registers one single-column DataTable per setting in the inherited
 * FeatureData, each keyed by its feature name. Each Refresh method clears its table and queues a
 * blocking read, whose reply callback parses the bytes and adds one row. Each Apply method queues
 * a non-blocking write that unlocks the Config bank, writes and locks it again. The delay and
 * level-two value are carried as two 7-bit bytes, high part first.
 */
using System;
using CommLayerInterface;
using Utility;
using NetworkLayout;

class LineSwitchFeatures : LevelController
{
    /// <summary>
    /// Every table is added under the key that the Refresh, Apply and callback methods later index
    /// with, so each of those lookups relies on the constructor having run.
    /// </summary>
    internal LineSwitchFeatures( CommLayer.ICommunicationManager commManager )
        : base( commManager )
    {
        System.Data.DataTable dataTable;
        // The table name, its only column and its FeatureData key are all the same feature name.
        System.Data.DataTable enableLevelTwoDataTable = new System.Data.DataTable( FeatureSet.LineSwitch.LevelTwoEnabled );
        System.Data.DataTable switchLevelTwoValueDataTable;

        //----- levelTwoEnabled -----
        enableLevelTwoDataTable.Columns.Add( FeatureSet.LineSwitch.LevelTwoEnabled, typeof( bool ) );
        base.FeatureData.Add( FeatureSet.LineSwitch.LevelTwoEnabled, enableLevelTwoDataTable );
        //----- levelTwoEnabled -----

        //----- levelTwoDelayTime -----
        dataTable = new System.Data.DataTable( FeatureSet.LineSwitch.LevelTwoDelayTime );
        dataTable.Columns.Add( FeatureSet.LineSwitch.LevelTwoDelayTime, typeof( int ) );
        base.FeatureData.Add( FeatureSet.LineSwitch.LevelTwoDelayTime, dataTable );
        //----- levelTwoDelayTime -----

        //----- levelTwoValue -----
        switchLevelTwoValueDataTable = new System.Data.DataTable( FeatureSet.LineSwitch.LevelTwoValue );
        switchLevelTwoValueDataTable.Columns.Add( FeatureSet.LineSwitch.LevelTwoValue, typeof( int ) );
        base.FeatureData.Add( FeatureSet.LineSwitch.LevelTwoValue, switchLevelTwoValueDataTable );
        //----- levelTwoValue -----
    }
    #region Line Switch Level Two Enabled

    #region Get
    internal void RefreshEnabled( NetworkLayout.NetworkNode node )
    {
        // Clearing before queuing leaves the table empty until the reply callback adds a fresh
        // row, so readers never see a value from an earlier read.
        base.FeatureData[ FeatureSet.LineSwitch.LevelTwoEnabled ].Clear();

        // The node is captured by the delegate, and the read runs only when the queued action is
        // executed, tagged with the feature name and marked blocking.
        base.QueueAction( new Action(
            delegate()
            {
                this.getLineSwitchLevelTwoEnabled( node );
            } ),
            FeatureSet.LineSwitch.LevelTwoEnabled,
            ReadWriteStatus.Blocking,
            node );    
    }
    
    private void getLineSwitchLevelTwoEnabled( NetworkLayout.NetworkNode node )
    {
        // Reads one unit at the enabled address and routes the reply to the overload below that
        // takes a CommunicationMessage.
        base.ReadMemoryBank( (ushort)DeviceMemoryBank.Config, DeviceMemoryBankAddress.LevelTwoEnabled,
            DeviceMemoryBankAddress.One, new Action<CommunicationMessage>( this.getLineSwitchLevelTwoEnabled ), node );
    }

    private void getLineSwitchLevelTwoEnabled( CommunicationMessage message )
    {
        // Only a first byte of exactly 1 counts as enabled; 0, 2 or any other value gives false.
        bool levelTwoEnabled = message.Data[ 0 ] == 1 ? true : false;

        base.FeatureData[ FeatureSet.LineSwitch.LevelTwoEnabled ].Rows.Add(
            new object[]
            {
                levelTwoEnabled
            } );
    }
    #endregion

    #region Set
    internal void ApplyEnabled( bool enabled, NetworkLayout.NetworkNode node )
    {
        base.FeatureData[ FeatureSet.LineSwitch.LevelTwoEnabled ].Clear();

        base.QueueAction(
            new Action(
                delegate
                {
                    this.setLineSwitchLevelTwoEnable( enabled, node );
                } ),
            Utility.FeatureSet.LineSwitch.LevelTwoEnabled,
            CommLayerInterface.ReadWriteStatus.NonBlocking,
            node );
    }
    
    private void setLineSwitchLevelTwoEnable( bool enabled, NetworkLayout.NetworkNode node )
    {
        // Encodes the flag as a single byte, 0x01 or 0x00, matching what the read side accepts as
        // enabled.
        byte[] data = new byte[] { ( (enabled == true) ? (byte)0x01 : (byte)0x00 ) };

        // The write sits between an unlock and a lock of the Config bank, and this order is
        // repeated in every setter.
        base.UnlockMemoryBank( (ushort)DeviceMemoryBank.Config, node );

        base.WriteMemoryBank( (ushort)DeviceMemoryBank.Config, DeviceMemoryBankAddress.LevelTwoEnabled, data, node );

        base.LockMemoryBank( (ushort)DeviceMemoryBank.Config, node );
    }
    #endregion
    #endregion
    #region Line Switch Level Two Delay Time

    #region Get
    internal void RefreshDelay( NetworkLayout.NetworkNode node )
    {
        base.FeatureData[ FeatureSet.LineSwitch.LevelTwoDelayTime ].Clear();

        base.QueueAction(
            new Action(
                delegate
                {
                    this.getLineSwitchLevelTwoDelayTime( node );
                } ),
            Utility.FeatureSet.LineSwitch.LevelTwoDelayTime,
            CommLayerInterface.ReadWriteStatus.Blocking,
            node );
    }

    private void getLineSwitchLevelTwoDelayTime( NetworkLayout.NetworkNode node )
    {
        // The reply goes to getLineSwitchDelayTime, which also handles the status read, so that
        // handler tells the two apart by address.
        this.ReadMemoryBank( (ushort)DeviceMemoryBank.Config, DeviceMemoryBankAddress.LineSwitchLevelTwoDelayTime,
            DeviceMemoryBankAddress.Three, new Action<CommunicationMessage>( this.getLineSwitchDelayTime ), node );
    }

    private void getLineSwitchDelayTime( CommunicationMessage message )
    {
        int value = 0;

        // Because the callback is shared, the reply address selects the target table, and a reply
        // from any other address adds no row.
        if ( message.Addr == DeviceMemoryBankAddress.LineSwitchLevelTwoDelayTime )
        {
            // Joins two 7-bit bytes: data 2 and 5 give (2 << 7) + 5 = 256 + 5 = 261.
            value += ( message.Data[ 0 ] << 7 ) + message.Data[ 1 ];

            base.FeatureData[ FeatureSet.LineSwitch.LevelTwoDelayTime ].Rows.Add(
                new object[] { value } );
        }
        else if ( message.Addr == DeviceMemoryBankAddress.LineSwitchStatus )
        {
            // Decoded the same way as the delay, but stored in the LevelTwoValue table.
            int isDelayActive = ( message.Data[ 0 ] << 7 ) + message.Data[ 1 ];

            base.FeatureData[ FeatureSet.LineSwitch.LevelTwoValue ].Rows.Add(
                new object[] { isDelayActive } );
        }
    }
    #endregion
    #region Set
    internal void ApplyDelay( int levelTwoDelayTime, NetworkLayout.NetworkNode node )
    {
        base.QueueAction(
            new Action(
                delegate
                {
                    this.setLineSwitchLevelTwoDelayTime( levelTwoDelayTime, node );
                } ),
                FeatureSet.LineSwitch.LevelTwoDelayTime,
                ReadWriteStatus.NonBlocking,
                node );
    }

    private void setLineSwitchLevelTwoDelayTime( int secondDelayTime, NetworkLayout.NetworkNode node )
    {
        // Three bytes are written, but only the first two are filled, so the third stays zero.
        byte[] byteValue = new byte[ 3 ];

        // Splits the value into 7-bit parts: 261 gives 261 >> 7 = 2 and 261 & 0x7F = 5. Values
        // above 16383 lose bits to the masks; 16384 is written as 0 and 0.
        byteValue[ 0 ] = (byte)( ( secondDelayTime >> 7 ) & 0x7F );
        byteValue[ 1 ] = (byte)( secondDelayTime & 0x7F );

        base.UnlockMemoryBank( (ushort)DeviceMemoryBank.Config, node );

        base.WriteMemoryBank( (ushort)DeviceMemoryBank.Config, DeviceMemoryBankAddress.LineSwitchLevelTwoDelayTime, byteValue, node );

        base.LockMemoryBank( (ushort)DeviceMemoryBank.Config, node );
    }
    #endregion
    #endregion
    #region LineSwitch Level Two

    #region Get
    internal void RefreshValue( NetworkLayout.NetworkNode node )
    {
        base.FeatureData[ FeatureSet.LineSwitch.LevelTwoValue ].Clear();

        base.QueueAction(
            new Action(
                delegate
                {
                    this.getLineSwitchLevelTwo( node );
                } ),
            Utility.FeatureSet.LineSwitch.LevelTwoValue,
            CommLayerInterface.ReadWriteStatus.Blocking,
            node );
    }

    private void getLineSwitchLevelTwo( NetworkLayout.NetworkNode node )
    {
        // The reply is parsed by the shared callback's LineSwitchStatus branch, which fills the
        // table cleared in RefreshValue.
        base.ReadMemoryBank( (ushort)DeviceMemoryBank.Config, DeviceMemoryBankAddress.LineSwitchStatus,
        DeviceMemoryBankAddress.Three, new Action<CommunicationMessage>( this.getLineSwitchDelayTime ), node );

    }
    #endregion

    #region Set
    internal void ApplyValue( int levelTwo, NetworkLayout.NetworkNode node )
    {
        base.QueueAction(
            new Action(
                delegate
                {
                    this.setLineSwitchLevelTwo( levelTwo, node );
                } ),
            Utility.FeatureSet.LineSwitch.LevelTwoValue,
            CommLayerInterface.ReadWriteStatus.NonBlocking,
            node );
    }

    private void setLineSwitchLevelTwo( int levelTwoValue, NetworkLayout.NetworkNode node )
    {
        byte[] byteValue = new byte[ 3 ];

        // Uses the same 7-bit split as the delay setter, so a value read back through
        // getLineSwitchDelayTime decodes to the value written, within 0 to 16383.
        byteValue[ 0 ] = (byte)( ( levelTwoValue >> 7 ) & 0x7F );
        byteValue[ 1 ] = (byte)( levelTwoValue & 0x7F );

        base.UnlockMemoryBank( (ushort)DeviceMemoryBank.Config, node );

        // The value goes to the LineSwitchStatus address, the one RefreshValue reads from.
        base.WriteMemoryBank( (ushort)DeviceMemoryBank.Config, DeviceMemoryBankAddress.LineSwitchStatus, byteValue, node );

        base.LockMemoryBank( (ushort)DeviceMemoryBank.Config, node );
    }
    #endregion
    #endregion
}
