using System.Data;
using CommLayerInterface;
using CommLayer;
using NetworkLayout;
using Utility;

/// <summary>
/// Reads and writes the corridor lighting mode settings held in the feature memory bank of a node.
/// </summary>
internal class CorridorModeFeature : CorridorFadeDelayControl
{
    private const ushort FEATURE_MB = 0x6406;
    private const byte NORMAL_LEVEL_ADDR = 4;
    private const byte BACKGROUND_LEVEL_ADDR = 5;
    private const byte FADE_TIME_INDEX_ADDR = 6;
    private const byte PROLONG_TIME_ADDR = 7;
    private const byte ACTIVATION_TIME_ADDR = 8;
    private const byte FADE_DELAY_TIME_ADDR = 9;
    private const byte ENABLED_ADDR = 10;

    /// <summary>
    /// A constructor which initializes the data table corresponding to the feature's data.
    /// </summary>
    /// <param name="commManager"> The communication manager. </param>
    public CorridorModeFeature(ICommunicationManager commManager)
        : base(commManager)
    {
        // The table and its only column share the enabled key, and the table is registered under
        // that key; the reads, writes and row appends all look it up by this same key.
        DataTable dataTable = new DataTable(FeatureSet.CorridorMode.Enabled);

        dataTable.Columns.Add(FeatureSet.CorridorMode.Enabled, typeof(bool));

        FeatureData.Add(FeatureSet.CorridorMode.Enabled, dataTable);
    }

    /// <summary>
    /// Method to process the response to a read of the feature's memory bank.
    /// </summary>
    /// <param name="message"> The communication message that was received. </param>
    protected void HandleReadResponse(CommunicationMessage message)
    {
        // Responses for other banks or other addresses are ignored, so only a read of the enabled
        // flag adds a row to the table.
        if (message.DC == FEATURE_MB && message.Addr == ENABLED_ADDR)
        {
            // Only a byte of exactly 1 counts as enabled; 0 and any other value record false.
            AppendFeatureRow(message.Data[0] == 0x1);
        }
    }

    /// <summary>
    /// Method to add a row of data to the feature's data table.
    /// </summary>
    /// <param name="enabled"> Whether corridor lighting is enabled. </param>
    protected void AppendFeatureRow(bool enabled)
    {
        FeatureData[FeatureSet.CorridorMode.Enabled].Rows.Add(new object[] { 
            enabled, 
        });
    }

    /// <summary>
    /// Check if Corridor Lighting Mode is enabled or not on this node.
    /// </summary>
    /// <param name="node"> The node. </param>
    internal void ReadFeatureState(NetworkNode node)
    {
        // The table is cleared before the read is queued, so it holds only the row from the latest
        // response and stays empty if none arrives.
        FeatureData[FeatureSet.CorridorMode.Enabled].Clear();
        QueueAction(() => ReadFeatureBank(node),
            FeatureSet.CorridorMode.Enabled, ReadWriteStatus.GET, node);
    }

    /// <summary>
    /// Enable or disable Corridor Lighting Mode on this node.
    /// </summary>
    /// <param name="enabled"> Whether to enable or disable corridor lighting. </param>
    /// <param name="node"> The node. </param>
    internal void WriteFeatureState(bool enabled, NetworkNode node)
    {
        // A write also empties the table, because a previously read flag may no longer match the
        // node after this write.
        FeatureData[FeatureSet.CorridorMode.Enabled].Clear();
        QueueAction(() => WriteFeatureBank(enabled, node), FeatureSet.CorridorMode.Enabled, ReadWriteStatus.SET, node);
    }

    /// <summary>
    /// Read whether Corridor Lighting Mode is enabled from the node's memory bank.
    /// </summary>
    /// <param name="node"> The node. </param>
    protected void ReadFeatureBank(NetworkNode node)
    {
        // Reads a single byte at the enabled address; the response is passed to
        // HandleReadResponse, which checks the bank and address again before using it.
        ReadMemoryBank(FEATURE_MB, ENABLED_ADDR, 1, HandleReadResponse, node);
    }

    /// <summary>
    /// Enable or disable Corridor Lighting Mode on this node.
    /// </summary>
    /// <param name="enabled"> Whether to enable or disable corridor lighting. </param>
    /// <param name="node"> The node. </param>
    protected void WriteFeatureBank(bool enabled, NetworkNode node)
    {
        byte data = (byte)(enabled ? 0x01 : 0x00);

        // We need to do an unlock and lock operation. Even though we are performing a single write,
        // the unlock effectively forces this message through whatever filtering is set up so the behaviors
        // we need are deterministic.
        UnlockMemoryBank(FEATURE_MB, node);

        // The lock sits in a finally block so the bank is locked again even when the write throws.
        try
        {
            WriteMemoryBank(FEATURE_MB, ENABLED_ADDR, new byte[] { data }, node);
        }
        finally
        {
            LockMemoryBank(FEATURE_MB, node);
        }
    }

    /// <summary>
    /// Set the corridor lighting fade delay time which is the length of time from the point of acquired target, to
    /// the point where we should start fading out or reducing corridor lights if no more targets are acquired.
    /// </summary>
    /// <param name="node"> The node. </param>
    protected override void SendFadeDelay(int fadeDelayTime, NetworkNode node)
    {
        // Each single-byte setting write takes the same unlock and lock around it as the enabled
        // flag, so the writes pass through filtering the same way.
        UnlockMemoryBank(FEATURE_MB, node);
        try
        {
            // The cast keeps only the low eight bits with no range check, so 300 is written as 44
            // and -1 as 255; callers must keep values within 0 to 255.
            WriteMemoryBank(FEATURE_MB, FADE_DELAY_TIME_ADDR, new byte[] { (byte)fadeDelayTime }, node);
        }
        finally
        {
            LockMemoryBank(FEATURE_MB, node);
        }
    }

    /// <summary>
    /// Sets the setting for corridor lighting near normal levels. The item to be set in this case is the
    /// "normal" brightness level.
    /// </summary>
    /// <param name="node"> The node. </param>
    protected override void SetNormalLevel(int normalLevel, NetworkNode node)
    {
        UnlockMemoryBank(FEATURE_MB, node);
        try
        {
            // The level is truncated to one byte in the same way as the other settings, so values
            // above 255 wrap instead of failing.
            WriteMemoryBank(FEATURE_MB, NORMAL_LEVEL_ADDR, new byte[] { (byte)normalLevel }, node);
        }
        finally
        {
            LockMemoryBank(FEATURE_MB, node);
        }
    }

    /// <summary>
    /// Sets the setting for corridor lighting when we're beyond normal levels. The item
    /// to be set in this case is the "background" brightness level.
    /// </summary>
    /// <param name="node"> The node. </param>
    protected override void SetBackgroundLevel(int backgroundLevel, NetworkNode node)
    {
        UnlockMemoryBank(FEATURE_MB, node);
        try
        {
            WriteMemoryBank(FEATURE_MB, BACKGROUND_LEVEL_ADDR, new byte[] { (byte)backgroundLevel }, node);
        }
        finally
        {
            LockMemoryBank(FEATURE_MB, node);
        }
    }

    /// <summary>
    /// Set the time it takes to fade lights up/down. The item to be set in this case is an index into the
    /// fade times supported in the ICD.
    /// </summary>
    /// <param name="node"> The node. </param>
    protected override void SetFadeTime(int fadeTime, NetworkNode node)
    {
        UnlockMemoryBank(FEATURE_MB, node);
        try
        {
            // The value written is an index into the supported fade times rather than a duration,
            // and it is truncated to one byte.
            WriteMemoryBank(FEATURE_MB, FADE_TIME_INDEX_ADDR, new byte[] { (byte)fadeTime }, node);
        }
        finally
        {
            LockMemoryBank(FEATURE_MB, node);
        }
    }

    /// <summary>
    /// Set the length of time corridor lighting is held in brighter states after route lighting expires. The item
    /// to be set in this case is an index into the prolong times supported in the ICD.
    /// </summary>
    /// <param name="node"> The node. </param>
    protected override void SetProlongTime(int prolongTime, NetworkNode node)
    {
        UnlockMemoryBank(FEATURE_MB, node);
        try
        {
            // As with fade time, this is an index into the supported prolong times and is
            // truncated to one byte.
            WriteMemoryBank(FEATURE_MB, PROLONG_TIME_ADDR, new byte[] { (byte)prolongTime }, node);
        }
        finally
        {
            LockMemoryBank(FEATURE_MB, node);
        }
    }

    /// <summary>
    /// Set the activation delay time of corridor lighting.
    /// </summary>
    /// <param name="node"> The node. </param>
    protected override void SetActivationTime(int activationTime, NetworkNode node)
    {
        UnlockMemoryBank(FEATURE_MB, node);
        try
        {
            WriteMemoryBank(FEATURE_MB, ACTIVATION_TIME_ADDR, new byte[] { (byte)activationTime }, node);
        }
        finally
        {
            LockMemoryBank(FEATURE_MB, node);
        }
    }
}
