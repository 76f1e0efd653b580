using NetworkLayout;
using Utility;

/// <summary>
/// ZENMETIX feature implementation
/// </summary>
internal class DimmerOutputConfiguration:LightingFeatureScript
{
    private bool _enabled;
    private int _mode;
    private int _activeDimLevel;
    private int _inactiveDimLevel;
    private int _polarity;
    private int _fadeOnTime;
    private int _holdOffDelay;
    private int _fadeOffTime;
    private int _switchOffDelay;
    private bool _enableOutputOff;

    public DimmerOutputConfiguration(CommLayer.ICommunicationManager commManager) : base(commManager)
    {
    }
    
   /// <summary>
   /// This feature keeps all of its settings in the single bank pd(11). Every read, unlock, write
   /// and lock below addresses that same bank.
   /// </summary>
   public override System.Collections.Generic.List<ushort> UsedMemoryBanks()
   {
       return new System.Collections.Generic.List<ushort> {(ushort)ColumnIndexer.pd(11)};
   }
    
    
    /// <summary>
    /// Reads the enabled state from the memory bank.
    /// </summary>
    protected override void ResetEnabled(NetworkNode node)
    {
        // The second argument is the offset of the setting inside the bank, and the third is the
        // number of bytes to read. Values that are split into two bytes are read with length
        // pd(2).
        ReadMemoryBank((ushort)ColumnIndexer.pd(11), (byte)ColumnIndexer.pd(5), (byte)ColumnIndexer.pd(0), (message) =>
        {
            HandleEnabledMessage(message);
        }, node);
    }

    /// <summary>
    /// Writes the enabled state to the memory bank.
    /// </summary>
    /// <remarks>
    /// The bank is unlocked, written and locked again.
    /// </remarks>
    protected override void SetEnabled(bool enabled, NetworkNode node)
    {
        // True and false are written as two different one-byte values. HandleEnabledMessage turns the
        // byte back into a bool with a greater-than test.
        var value = (byte)(enabled ? ColumnIndexer.pd(0) : ColumnIndexer.pd(1));
        var data = new byte[ColumnIndexer.pd(0)];
        data[ColumnIndexer.pd(1)] = value;
        // Every write in this class follows the same order: unlock the bank, write, then lock it
        // again. Keeping the lock call last leaves the bank locked after each single-value write.
        UnlockMemoryBank((ushort)ColumnIndexer.pd(11), node);
        WriteMemoryBank((ushort)ColumnIndexer.pd(11), (byte)ColumnIndexer.pd(5), data, node);
        LockMemoryBank((ushort)ColumnIndexer.pd(11), node);
    }

    /// <summary>
    /// Handles the enabled read message from the bus.
    /// </summary>
    protected override void HandleEnabledMessage(CommLayerInterface.CommunicationMessage message)
    {
        // The stored byte becomes true only when it is strictly greater than pd(1). This
        // comparison has to stay consistent with the two byte values that SetEnabled chooses
        // between.
        _enabled = message.Data[ColumnIndexer.pd(1)] > (uint)ColumnIndexer.pd(1);
        AddEnabledRow(_enabled);
    }
    
    
    /// <summary>
    /// Reads the current Mode.  
    /// </summary>
    protected override void ResetMode(NetworkNode node)
    {
        ReadMemoryBank((ushort)ColumnIndexer.pd(11), (byte)ColumnIndexer.pd(6), (byte)ColumnIndexer.pd(0), (message) =>
        {
            HandleModeMessage(message);
        }, node);
    }

    /// <summary>
    /// Writes the Mode.
    /// </summary>
    /// <remarks>
    /// The bank is unlocked, written and locked again.
    /// </remarks>
    protected override void SetMode(int mode, NetworkNode node)
    {
        var max = ColumnIndexer.pd(12);
        // Only an upper bound is checked here. The value is then cast to a single byte.
        if (mode > max)
        {
            throw new System.ArgumentException(string.Format(FeatureGenerics.FeatureGenericStrings.Script_FeatureValueNotWithinRange, ResourceTextLookup.pa(21173), ResourceTextLookup.pa(21130)));
        }
        // The mode is stored as one byte.
        var value = (byte)mode;
        var data = new byte[ColumnIndexer.pd(0)];
        data[ColumnIndexer.pd(1)] = value;
        UnlockMemoryBank((ushort)ColumnIndexer.pd(11), node);
        WriteMemoryBank((ushort)ColumnIndexer.pd(11), (byte)ColumnIndexer.pd(6), data, node);
        LockMemoryBank((ushort)ColumnIndexer.pd(11), node);
    }

    /// <summary>
    /// Handles the mode read message from the bus.
    /// </summary>
    protected override void HandleModeMessage(CommLayerInterface.CommunicationMessage message)
    {
        // The raw byte is stored and reported without any range check.
        _mode = message.Data[ColumnIndexer.pd(1)];
        AddModeRow(_mode);
    }
    
    
    /// <summary>
    /// Reads the current ActiveDimLevel.  
    /// </summary>
    protected override void ResetActiveDimLevel(NetworkNode node)
    {
        // The read length pd(2) matches the size of the buffer written in SetActiveDimLevel.
        ReadMemoryBank((ushort)ColumnIndexer.pd(11), (byte)ColumnIndexer.pd(7), (byte)ColumnIndexer.pd(2), (message) =>
        {
            HandleActiveDimLevelMessage(message);
        }, node);
    }

    /// <summary>
    /// Writes the ActiveDimLevel.
    /// </summary>
    /// <remarks>
    /// The bank is unlocked, written and locked again.
    /// </remarks>
    protected override void SetActiveDimLevel(int activeDimLevel, NetworkNode node)
    {
        var min = ColumnIndexer.vj(1);
        var max = ColumnIndexer.pd(13);
        // Values outside the range from min to max are rejected before the bank is unlocked. A
        // rejected call therefore sends nothing to the node.
        if (activeDimLevel > max || activeDimLevel < min)
        {
            throw new System.ArgumentException(string.Format(FeatureGenerics.FeatureGenericStrings.Script_FeatureValueNotWithinRange, ResourceTextLookup.pa(21122), string.Format(ResourceTextLookup.pa(21137), ColumnIndexer.pd(13))));
        }
        // The buffer length must match the read length used in ResetActiveDimLevel, so both sides
        // cover the same bytes.
        var data = new byte[ColumnIndexer.pd(2)];
        // The value is split across two bytes: the shifted part goes into the slot at index pd(1)
        // and the masked remainder into the slot at index pd(0). The read handler rebuilds the
        // value the same way, so both sides must keep the same slot order, shift and mask.
        data[ColumnIndexer.pd(1)] = (byte)(activeDimLevel >> ColumnIndexer.pd(9) & ColumnIndexer.pd(12));
        data[ColumnIndexer.pd(0)] = (byte)(activeDimLevel & ColumnIndexer.pd(12));
        UnlockMemoryBank((ushort)ColumnIndexer.pd(11), node);
        WriteMemoryBank((ushort)ColumnIndexer.pd(11), (byte)ColumnIndexer.pd(7), data, node);
        LockMemoryBank((ushort)ColumnIndexer.pd(11), node);
    }

    /// <summary>
    /// Handles the activeDimLevel read message from the bus.
    /// </summary>
    protected override void HandleActiveDimLevelMessage(CommLayerInterface.CommunicationMessage message)
    {
        // This reverses the split done in SetActiveDimLevel. The byte at index pd(1) is shifted
        // back up and the byte at index pd(0) is added. Changing the slot order on one side only
        // would swap the two parts of every value read back.
        _activeDimLevel = (message.Data[ColumnIndexer.pd(1)] << ColumnIndexer.pd(9)) + message.Data[ColumnIndexer.pd(0)];
        AddActiveDimLevelRow(_activeDimLevel);
    }
    
    
    /// <summary>
    /// Reads the current InactiveDimLevel.  
    /// </summary>
    protected override void ResetInactiveDimLevel(NetworkNode node)
    {
        ReadMemoryBank((ushort)ColumnIndexer.pd(11), (byte)ColumnIndexer.pd(9), (byte)ColumnIndexer.pd(2), (message) =>
        {
            HandleInactiveDimLevelMessage(message);
        }, node);
    }

    /// <summary>
    /// Writes the InactiveDimLevel.
    /// </summary>
    /// <remarks>
    /// The bank is unlocked, written and locked again.
    /// </remarks>
    protected override void SetInactiveDimLevel(int inactiveDimLevel, NetworkNode node)
    {
        var min = ColumnIndexer.vj(1);
        var max = ColumnIndexer.pd(13);
        // The range check is the same as for the active dim level. It runs before anything is sent
        // to the node.
        if (inactiveDimLevel > max || inactiveDimLevel < min)
        {
            throw new System.ArgumentException(string.Format(FeatureGenerics.FeatureGenericStrings.Script_FeatureValueNotWithinRange, ResourceTextLookup.pa(21097), string.Format(ResourceTextLookup.pa(21114), ColumnIndexer.pd(13))));
        }
        var data = new byte[ColumnIndexer.pd(2)];
        // The packing matches SetActiveDimLevel, with the shifted part in the slot at index
        // pd(1) and the masked part in the slot at index pd(0).
        data[ColumnIndexer.pd(1)] = (byte)(inactiveDimLevel >> ColumnIndexer.pd(9) & ColumnIndexer.pd(12));
        data[ColumnIndexer.pd(0)] = (byte)(inactiveDimLevel & ColumnIndexer.pd(12));
        UnlockMemoryBank((ushort)ColumnIndexer.pd(11), node);
        WriteMemoryBank((ushort)ColumnIndexer.pd(11), (byte)ColumnIndexer.pd(9), data, node);
        LockMemoryBank((ushort)ColumnIndexer.pd(11), node);
    }

    /// <summary>
    /// Handles the inactiveDimLevel read message from the bus.
    /// </summary>
    protected override void HandleInactiveDimLevelMessage(CommLayerInterface.CommunicationMessage message)
    {
        // This reverses the split done in SetInactiveDimLevel, using the same slot order and shift
        // as the write.
        _inactiveDimLevel = (message.Data[ColumnIndexer.pd(1)] << ColumnIndexer.pd(9)) + message.Data[ColumnIndexer.pd(0)];
        AddInactiveDimLevelRow(_inactiveDimLevel);
    }
    
    
    /// <summary>
    /// Reads the current Polarity.  
    /// </summary>
    protected override void ResetPolarity(NetworkNode node)
    {
        ReadMemoryBank((ushort)ColumnIndexer.pd(11), (byte)ColumnIndexer.pd(3), (byte)ColumnIndexer.pd(0), (message) =>
        {
            HandlePolarityMessage(message);
        }, node);
    }

    /// <summary>
    /// Writes the Polarity.
    /// </summary>
    /// <remarks>
    /// The bank is unlocked, written and locked again.
    /// </remarks>
    protected override void SetPolarity(int polarity, NetworkNode node)
    {
        // Only 0 and pd(0) are accepted. Any other value throws before the bank is unlocked.
        if (polarity != 0 && polarity != ColumnIndexer.pd(0))
        {
            throw new System.ArgumentException(string.Format(FeatureGenerics.FeatureGenericStrings.Script_FeatureValueNotWithinRange, ResourceTextLookup.pa(21106), ResourceTextLookup.pa(21067)));
        }
        var value = (byte)polarity;
        var data = new byte[ColumnIndexer.pd(0)];
        data[ColumnIndexer.pd(1)] = value;
        UnlockMemoryBank((ushort)ColumnIndexer.pd(11), node);
        WriteMemoryBank((ushort)ColumnIndexer.pd(11), (byte)ColumnIndexer.pd(3), data, node);
        LockMemoryBank((ushort)ColumnIndexer.pd(11), node);
    }

    /// <summary>
    /// Handles the polarity read message from the bus.
    /// </summary>
    protected override void HandlePolarityMessage(CommLayerInterface.CommunicationMessage message)
    {
        // The raw byte is reported as it is, even if it is neither of the two values that
        // SetPolarity accepts.
        _polarity = message.Data[ColumnIndexer.pd(1)];
        AddPolarityRow(_polarity);
    }
    
    
    /// <summary>
    /// Reads the current FadeOnTime.  
    /// </summary>
    protected override void ResetFadeOnTime(NetworkNode node)
    {
        ReadMemoryBank((ushort)ColumnIndexer.pd(11), (byte)ColumnIndexer.pd(14), (byte)ColumnIndexer.pd(0), (message) =>
        {
            HandleFadeOnTimeMessage(message);
        }, node);
    }

    /// <summary>
    /// Writes the FadeOnTime.
    /// </summary>
    /// <remarks>
    /// The bank is unlocked, written and locked again.
    /// </remarks>
    protected override void SetFadeOnTime(int fadeOnTime, NetworkNode node)
    {
        var min = ColumnIndexer.pd(1);
        var max = ColumnIndexer.pd(15);
        // Checking the range first ensures that the byte cast below never truncates an accepted
        // value, as long as max fits in one byte.
        if (fadeOnTime > max || fadeOnTime < min)
        {
            throw new System.ArgumentException(string.Format(FeatureGenerics.FeatureGenericStrings.Script_FeatureValueNotWithinRange, ResourceTextLookup.pa(21057), string.Format(ResourceTextLookup.pa(21084), ColumnIndexer.pd(15))));
        }
        // The setting is stored as a single byte, so a value above 255 would wrap.
        var value = (byte)fadeOnTime;
        var data = new byte[ColumnIndexer.pd(0)];
        data[ColumnIndexer.pd(1)] = value;
        UnlockMemoryBank((ushort)ColumnIndexer.pd(11), node);
        WriteMemoryBank((ushort)ColumnIndexer.pd(11), (byte)ColumnIndexer.pd(14), data, node);
        LockMemoryBank((ushort)ColumnIndexer.pd(11), node);
    }

    /// <summary>
    /// Handles the fadeOnTime read message from the bus.
    /// </summary>
    protected override void HandleFadeOnTimeMessage(CommLayerInterface.CommunicationMessage message)
    {
        // The stored byte is reported without checking it against the write limits.
        _fadeOnTime = message.Data[ColumnIndexer.pd(1)];
        AddFadeOnTimeRow(_fadeOnTime);
    }
    
    
    /// <summary>
    /// Reads the current HoldOffDelay.  
    /// </summary>
    protected override void ResetHoldOffDelay(NetworkNode node)
    {
        ReadMemoryBank((ushort)ColumnIndexer.pd(11), (byte)ColumnIndexer.pd(16), (byte)ColumnIndexer.pd(2), (message) =>
        {
            HandleHoldOffDelayMessage(message);
        }, node);
    }

    /// <summary>
    /// Writes the HoldOffDelay.
    /// </summary>
    /// <remarks>
    /// The bank is unlocked, written and locked again.
    /// </remarks>
    protected override void SetHoldOffDelay(int holdOffDelay, NetworkNode node)
    {
        var min = ColumnIndexer.pd(1);
        var max = ColumnIndexer.pd(17);
        // Hold-off delay and switch-off delay share the same limits, pd(1) to pd(17).
        if (holdOffDelay > max || holdOffDelay < min)
        {
            throw new System.ArgumentException(string.Format(FeatureGenerics.FeatureGenericStrings.Script_FeatureValueNotWithinRange, ResourceTextLookup.pa(21076), string.Format(ResourceTextLookup.pa(21025), ColumnIndexer.pd(17))));
        }
        var data = new byte[ColumnIndexer.pd(2)];
        // The packing matches the dim level writes. The read in HandleHoldOffDelayMessage depends on
        // this slot order.
        data[ColumnIndexer.pd(1)] = (byte)(holdOffDelay >> ColumnIndexer.pd(9) & ColumnIndexer.pd(12));
        data[ColumnIndexer.pd(0)] = (byte)(holdOffDelay & ColumnIndexer.pd(12));
        UnlockMemoryBank((ushort)ColumnIndexer.pd(11), node);
        WriteMemoryBank((ushort)ColumnIndexer.pd(11), (byte)ColumnIndexer.pd(16), data, node);
        LockMemoryBank((ushort)ColumnIndexer.pd(11), node);
    }

    /// <summary>
    /// Handles the holdOffDelay read message from the bus.
    /// </summary>
    protected override void HandleHoldOffDelayMessage(CommLayerInterface.CommunicationMessage message)
    {
        // This reverses the split done in SetHoldOffDelay, using the same slot order and shift as
        // the write.
        _holdOffDelay = (message.Data[ColumnIndexer.pd(1)] << ColumnIndexer.pd(9)) + message.Data[ColumnIndexer.pd(0)];
        AddHoldOffDelayRow(_holdOffDelay);
    }
    
    
    /// <summary>
    /// Reads the current FadeOffTime.  
    /// </summary>
    protected override void ResetFadeOffTime(NetworkNode node)
    {
        ReadMemoryBank((ushort)ColumnIndexer.pd(11), (byte)ColumnIndexer.pd(18), (byte)ColumnIndexer.pd(0), (message) =>
        {
            HandleFadeOffTimeMessage(message);
        }, node);
    }

    /// <summary>
    /// Writes the FadeOffTime.
    /// </summary>
    /// <remarks>
    /// The bank is unlocked, written and locked again.
    /// </remarks>
    protected override void SetFadeOffTime(int fadeOffTime, NetworkNode node)
    {
        var min = ColumnIndexer.pd(1);
        var max = ColumnIndexer.pd(15);
        // Fade-off time uses the same limits and the same one-byte storage as fade-on time.
        if (fadeOffTime > max || fadeOffTime < min)
        {
            throw new System.ArgumentException(string.Format(FeatureGenerics.FeatureGenericStrings.Script_FeatureValueNotWithinRange, ResourceTextLookup.pa(21049), string.Format(ResourceTextLookup.pa(21045), ColumnIndexer.pd(15))));
        }
        var value = (byte)fadeOffTime;
        var data = new byte[ColumnIndexer.pd(0)];
        data[ColumnIndexer.pd(1)] = value;
        UnlockMemoryBank((ushort)ColumnIndexer.pd(11), node);
        WriteMemoryBank((ushort)ColumnIndexer.pd(11), (byte)ColumnIndexer.pd(18), data, node);
        LockMemoryBank((ushort)ColumnIndexer.pd(11), node);
    }

    /// <summary>
    /// Handles the fadeOffTime read message from the bus.
    /// </summary>
    protected override void HandleFadeOffTimeMessage(CommLayerInterface.CommunicationMessage message)
    {
        // The stored byte is reported without checking it against the write limits.
        _fadeOffTime = message.Data[ColumnIndexer.pd(1)];
        AddFadeOffTimeRow(_fadeOffTime);
    }
    
    
    /// <summary>
    /// Reads the current SwitchOffDelay.  
    /// </summary>
    protected override void ResetSwitchOffDelay(NetworkNode node)
    {
        ReadMemoryBank((ushort)ColumnIndexer.pd(11), (byte)ColumnIndexer.pd(19), (byte)ColumnIndexer.pd(2), (message) =>
        {
            HandleSwitchOffDelayMessage(message);
        }, node);
    }

    /// <summary>
    /// Writes the SwitchOffDelay.
    /// </summary>
    /// <remarks>
    /// The bank is unlocked, written and locked again.
    /// </remarks>
    protected override void SetSwitchOffDelay(int switchOffDelay, NetworkNode node)
    {
        var min = ColumnIndexer.pd(1);
        var max = ColumnIndexer.pd(17);
        if (switchOffDelay > max || switchOffDelay < min)
        {
            throw new System.ArgumentException(string.Format(FeatureGenerics.FeatureGenericStrings.Script_FeatureValueNotWithinRange, ResourceTextLookup.pa(21005), string.Format(ResourceTextLookup.pa(21020), ColumnIndexer.pd(17))));
        }
        var data = new byte[ColumnIndexer.pd(2)];
        // The packing matches SetHoldOffDelay. The read in HandleSwitchOffDelayMessage depends on
        // this slot order.
        data[ColumnIndexer.pd(1)] = (byte)(switchOffDelay >> ColumnIndexer.pd(9) & ColumnIndexer.pd(12));
        data[ColumnIndexer.pd(0)] = (byte)(switchOffDelay & ColumnIndexer.pd(12));
        UnlockMemoryBank((ushort)ColumnIndexer.pd(11), node);
        WriteMemoryBank((ushort)ColumnIndexer.pd(11), (byte)ColumnIndexer.pd(19), data, node);
        LockMemoryBank((ushort)ColumnIndexer.pd(11), node);
    }

    /// <summary>
    /// Handles the switchOffDelay read message from the bus.
    /// </summary>
    protected override void HandleSwitchOffDelayMessage(CommLayerInterface.CommunicationMessage message)
    {
        // This reverses the split done in SetSwitchOffDelay, using the same slot order and shift
        // as the write.
        _switchOffDelay = (message.Data[ColumnIndexer.pd(1)] << ColumnIndexer.pd(9)) + message.Data[ColumnIndexer.pd(0)];
        AddSwitchOffDelayRow(_switchOffDelay);
    }
    
    
    /// <summary>
    /// Reads the current EnableOutputOff.  
    /// </summary>
    protected override void ResetEnableOutputOff(NetworkNode node)
    {
        ReadMemoryBank((ushort)ColumnIndexer.pd(11), (byte)ColumnIndexer.pd(20), (byte)ColumnIndexer.pd(0), (message) =>
        {
            HandleEnableOutputOffMessage(message);
        }, node);
    }

    /// <summary>
    /// Writes the EnableOutputOff.
    /// </summary>
    /// <remarks>
    /// The bank is unlocked, written and locked again.
    /// </remarks>
    protected override void SetEnableOutputOff(bool enableOutputOff, NetworkNode node)
    {
        // True and false are written as two different one-byte values. HandleEnableOutputOffMessage
        // turns the byte back into a bool with a greater-than test.
        var value = (byte)(enableOutputOff ? ColumnIndexer.pd(0) : ColumnIndexer.pd(1));
        var data = new byte[ColumnIndexer.pd(0)];
        data[ColumnIndexer.pd(1)] = value;
        UnlockMemoryBank((ushort)ColumnIndexer.pd(11), node);
        WriteMemoryBank((ushort)ColumnIndexer.pd(11), (byte)ColumnIndexer.pd(20), data, node);
        LockMemoryBank((ushort)ColumnIndexer.pd(11), node);
    }

    /// <summary>
    /// Handles the enableOutputOff read message from the bus.
    /// </summary>
    protected override void HandleEnableOutputOffMessage(CommLayerInterface.CommunicationMessage message)
    {
        // The stored byte becomes true only when it is strictly greater than pd(1). This
        // comparison has to stay consistent with the byte chosen in SetEnableOutputOff.
        _enableOutputOff = message.Data[ColumnIndexer.pd(1)] > (uint)ColumnIndexer.pd(1);
        AddEnableOutputOffRow(_enableOutputOff);
    }
    
}
