/*
 * Reads and writes the configuration settings of a dimmer device that all live in one memory bank
 * of a network node. Each setting comes as a trio of overrides. A Request method starts a bank
 * read and names the matching Handle method as its callback. An Apply method checks the value,
 * encodes it into a byte array and writes it between an unlock and a lock of the bank. A Handle
 * method decodes the reply, stores it in a field and passes it to the same-named method.
 */
using System;
using System.Collections.Generic;
using CommLayerInterface;
using NetworkLayout;

/// <summary>
/// Every bank id used in this class is ConfigLookup.GetInt(11), so the one entry returned by
/// UsedMemoryBanks covers all reads and writes below.
/// </summary>
class DimmerModule : BankedDeviceBase
{
    public DimmerModule(CommLayer.ICommunicationManager commManager)
      : base(commManager)
    { }
    /// <summary>
    /// Returns a new one-element list on each call, built from the same bank id that every Request
    /// and Apply method uses.
    /// </summary>
    public override List<ushort> UsedMemoryBanks()
    {
      return new List<ushort> { (ushort)ConfigLookup.GetInt(11) };
    }
    protected override void RequestEnabledState(NetworkNode node)
    {
      // The second argument, GetInt(5), is the same one ApplyEnabledState writes with, and the
      // third, GetInt(0), equals the length of the array it writes, so the read covers what the
      // write stored.
      ReadMemoryBank((ushort)ConfigLookup.GetInt(11), (byte)ConfigLookup.GetInt(5), (byte)ConfigLookup.GetInt(0), HandleEnabledMessage, node);
    }
    protected override void ApplyEnabledState(bool enabled, NetworkNode node)
    {
      // True is encoded as GetInt(0) and false as GetInt(1), and HandleEnabledMessage turns a
      // stored byte back to true when it is above GetInt(1).
      var value = (byte)(enabled ? ConfigLookup.GetInt(0): ConfigLookup.GetInt(1));

        // The write is always bracketed by UnlockMemoryBank and LockMemoryBank on the same bank,
        // so the bank is locked again after each change.
        UnlockMemoryBank((ushort)ConfigLookup.GetInt(11), node);

        var data = new byte[ConfigLookup.GetInt(0)];
        data[ConfigLookup.GetInt(1)] = value;
        WriteMemoryBank((ushort)ConfigLookup.GetInt(11), (byte)ConfigLookup.GetInt(5), data, node);
        
        LockMemoryBank((ushort)ConfigLookup.GetInt(11), node);

    }
    protected override void HandleEnabledMessage(CommunicationMessage message)
    {
        // Any byte greater than GetInt(1) counts as enabled, not just the exact value
        // ApplyEnabledState writes for true. A reply whose Data is too short for index GetInt(1)
        // throws here before _enabled changes.
        _enabled = message.Data[ConfigLookup.GetInt(1)] > ConfigLookup.GetInt(1);

        Enabled(_enabled);
    }
    protected override void RequestMode(NetworkNode node)
    {
      ReadMemoryBank((ushort)ConfigLookup.GetInt(11), (byte)ConfigLookup.GetInt(6), (byte)ConfigLookup.GetInt(0), HandleModeMessage, node);
    }
    protected override void ApplyMode(int mode, NetworkNode node)
    {
        // Only an upper bound, GetInt(12), is checked. The exception is thrown before
        // UnlockMemoryBank, so a rejected mode leaves the bank untouched.
        if (mode > ConfigLookup.GetInt(12))
        {
        throw new ArgumentException(string.Format(FeatureGenerics.FeatureGenericStrings.Script_FeatureValueNotWithinRange, StringLookup.Get(17377), StringLookup.Get(17388)));
        }

        // The cast keeps only the low 8 bits of mode, and that single byte is the one value
        // written.
        var value = (byte)mode;

        UnlockMemoryBank((ushort)ConfigLookup.GetInt(11), node);

        var data = new byte[ConfigLookup.GetInt(0)];
        data[ConfigLookup.GetInt(1)] = value;
        WriteMemoryBank((ushort)ConfigLookup.GetInt(11), (byte)ConfigLookup.GetInt(6), data, node);

        LockMemoryBank((ushort)ConfigLookup.GetInt(11), node);
    }
    protected override void HandleModeMessage(CommunicationMessage message)
    {
        // The byte is stored as is, with no range check against the bound ApplyMode enforces.
        _mode = message.Data[ConfigLookup.GetInt(1)];

        Mode(_mode);
    }
    protected override void RequestActiveDimLevel(NetworkNode node)
    {
      // Third argument GetInt(2) matches the two-byte array ApplyActiveDimLevel writes at the same
      // GetInt(7) location, so the full 16-bit form is read back.
      ReadMemoryBank((ushort)ConfigLookup.GetInt(11), (byte)ConfigLookup.GetInt(7), (byte)ConfigLookup.GetInt(2), HandleActiveDimLevelMessage, node);
    }
    protected override void ApplyActiveDimLevel(int activeDimLevel, NetworkNode node)
    {
        // Both the upper check against GetInt(13) and the lower check against GetDouble(1) throw
        // the same message, which states the GetInt(13) limit.
        if (activeDimLevel > ConfigLookup.GetInt(13))
        {
        throw new ArgumentException(string.Format(FeatureGenerics.FeatureGenericStrings.Script_FeatureValueNotWithinRange, StringLookup.Get(17364), string.Format(StringLookup.Get(17349), ConfigLookup.GetInt(13))));
        }

        // The int is promoted to double for this comparison, so the lower limit comes from
        // GetDouble rather than GetInt.
        if (activeDimLevel < ConfigLookup.GetDouble(1))
        {
        throw new ArgumentException(string.Format(FeatureGenerics.FeatureGenericStrings.Script_FeatureValueNotWithinRange, StringLookup.Get(17364), string.Format(StringLookup.Get(17349), ConfigLookup.GetInt(13))));
        }

      // Here the byte array is built before unlocking. That order makes no difference, since
      // building it touches no device state.
      var data = new byte[ConfigLookup.GetInt(2)];
        // The value is split into two masked parts. For a value v, index GetInt(0) gets v &
        // GetInt(12) and index GetInt(1) gets (v >> GetInt(9)) & GetInt(12).
        data[ConfigLookup.GetInt(0)] = (byte)(activeDimLevel & ConfigLookup.GetInt(12));
        data[ConfigLookup.GetInt(1)] = (byte)((activeDimLevel >> ConfigLookup.GetInt(9)) & ConfigLookup.GetInt(12));

        UnlockMemoryBank((ushort)ConfigLookup.GetInt(11), node);

        WriteMemoryBank((ushort)ConfigLookup.GetInt(11), (byte)ConfigLookup.GetInt(7), data, node);

        LockMemoryBank((ushort)ConfigLookup.GetInt(11), node);

    }
    protected override void HandleActiveDimLevelMessage(CommunicationMessage message)
    {
        // Reverses the split in ApplyActiveDimLevel. The byte at GetInt(1) is shifted left by
        // GetInt(9) and the byte at GetInt(0) is added, so a value written within the mask range
        // reads back unchanged.
        _activeDimLevel = (message.Data[ConfigLookup.GetInt(1)] << ConfigLookup.GetInt(9)) + message.Data[ConfigLookup.GetInt(0)];

        ActiveDimLevel(_activeDimLevel);
    }
    protected override void RequestInactiveDimLevel(NetworkNode node)
    {
      ReadMemoryBank((ushort)ConfigLookup.GetInt(11), (byte)ConfigLookup.GetInt(9), (byte)ConfigLookup.GetInt(2), HandleInactiveDimLevelMessage, node);
    }
    protected override void ApplyInactiveDimLevel(int inactiveDimLevel, NetworkNode node)
    {
        // Uses the same limits as the active dim level, and the message changes only in the string
        // ids it names.
        if (inactiveDimLevel > ConfigLookup.GetInt(13))
        {
        throw new ArgumentException(string.Format(FeatureGenerics.FeatureGenericStrings.Script_FeatureValueNotWithinRange, StringLookup.Get(17357), string.Format(StringLookup.Get(17340), ConfigLookup.GetInt(13))));
        }

        if (inactiveDimLevel < ConfigLookup.GetDouble(1))
        {
        throw new ArgumentException(string.Format(FeatureGenerics.FeatureGenericStrings.Script_FeatureValueNotWithinRange, StringLookup.Get(17357), string.Format(StringLookup.Get(17340), ConfigLookup.GetInt(13))));
        }

      // Encoded with the same two-byte split as the active dim level, but written at location
      // GetInt(9) instead of GetInt(7).
      var data = new byte[ConfigLookup.GetInt(2)];
        data[ConfigLookup.GetInt(0)] = (byte)(inactiveDimLevel & ConfigLookup.GetInt(12));
        data[ConfigLookup.GetInt(1)] = (byte)((inactiveDimLevel >> ConfigLookup.GetInt(9)) & ConfigLookup.GetInt(12));

        UnlockMemoryBank((ushort)ConfigLookup.GetInt(11), node);

        WriteMemoryBank((ushort)ConfigLookup.GetInt(11), (byte)ConfigLookup.GetInt(9), data, node);

        LockMemoryBank((ushort)ConfigLookup.GetInt(11), node);

    }
    protected override void HandleInactiveDimLevelMessage(CommunicationMessage message)
    {
        // Decoded as (Data[GetInt(1)] << GetInt(9)) + Data[GetInt(0)], the inverse of the split
        // written by ApplyInactiveDimLevel.
        _inactiveDimLevel = (message.Data[ConfigLookup.GetInt(1)] << ConfigLookup.GetInt(9)) + message.Data[ConfigLookup.GetInt(0)];

        InactiveDimLevel(_inactiveDimLevel);
    }
    protected override void RequestPolarity(NetworkNode node)
    {
      ReadMemoryBank((ushort)ConfigLookup.GetInt(11), (byte)ConfigLookup.GetInt(3), (byte)ConfigLookup.GetInt(0), HandlePolarityMessage, node);
    }
    protected override void ApplyPolarity(int polarity, NetworkNode node)
    {
        // Exactly two values pass, 0 and GetInt(0). Anything else throws before the bank is
        // unlocked.
        if ((polarity != 0) && (polarity != ConfigLookup.GetInt(0)))
        {
        throw new ArgumentException(string.Format(FeatureGenerics.FeatureGenericStrings.Script_FeatureValueNotWithinRange, StringLookup.Get(17316), StringLookup.Get(17327)));
        }

        var value = (byte)polarity;

        UnlockMemoryBank((ushort)ConfigLookup.GetInt(11), node);

        var data = new byte[ConfigLookup.GetInt(0)];
        data[ConfigLookup.GetInt(1)] = value;
        WriteMemoryBank((ushort)ConfigLookup.GetInt(11), (byte)ConfigLookup.GetInt(3), data, node);

        LockMemoryBank((ushort)ConfigLookup.GetInt(11), node);
    }
    protected override void HandlePolarityMessage(CommunicationMessage message)
    {
        // The raw byte is stored and passed on without checking that it is one of the two values
        // ApplyPolarity accepts.
        _polarity = message.Data[ConfigLookup.GetInt(1)];

        Polarity(_polarity);
    }
    protected override void RequestFadeOnTime(NetworkNode node)
    {
      ReadMemoryBank((ushort)ConfigLookup.GetInt(11), (byte)ConfigLookup.GetInt(14), (byte)ConfigLookup.GetInt(0), HandleFadeOnTimeMessage, node);
    }
    protected override void ApplyFadeOnTime(int fadeOnTime, NetworkNode node)
    {
        // Fade times must lie between GetInt(1) and GetInt(15) inclusive. Both failures give the
        // same message naming the GetInt(15) limit.
        if (fadeOnTime > ConfigLookup.GetInt(15))
        {
        throw new ArgumentException(string.Format(FeatureGenerics.FeatureGenericStrings.Script_FeatureValueNotWithinRange, StringLookup.Get(17301), string.Format(StringLookup.Get(17310), ConfigLookup.GetInt(15))));
        }

        if (fadeOnTime < ConfigLookup.GetInt(1))
        {
        throw new ArgumentException(string.Format(FeatureGenerics.FeatureGenericStrings.Script_FeatureValueNotWithinRange, StringLookup.Get(17301), string.Format(StringLookup.Get(17310), ConfigLookup.GetInt(15))));
        }

        // Only the low byte of the checked value is written, as a single-byte entry at location
        // GetInt(14).
        var value = (byte)fadeOnTime;

        UnlockMemoryBank((ushort)ConfigLookup.GetInt(11), node);

        var data = new byte[ConfigLookup.GetInt(0)];
        data[ConfigLookup.GetInt(1)] = value;
        WriteMemoryBank((ushort)ConfigLookup.GetInt(11), (byte)ConfigLookup.GetInt(14), data, node);

        LockMemoryBank((ushort)ConfigLookup.GetInt(11), node);

    }
    protected override void HandleFadeOnTimeMessage(CommunicationMessage message)
    {
        _fadeOnTime = message.Data[ConfigLookup.GetInt(1)];

        FadeOnTime(_fadeOnTime);
    }
    protected override void RequestHoldOffDelay(NetworkNode node)
    {
      ReadMemoryBank((ushort)ConfigLookup.GetInt(11), (byte)ConfigLookup.GetInt(16), (byte)ConfigLookup.GetInt(2), HandleHoldOffDelayMessage, node);
    }
    protected override void ApplyHoldOffDelay(int holdOffDelay, NetworkNode node)
    {
        // Delays use the GetInt(17) upper limit and, unlike the fade times, are stored as two
        // bytes at location GetInt(16).
        if (holdOffDelay > ConfigLookup.GetInt(17))
        {
        throw new ArgumentException(string.Format(FeatureGenerics.FeatureGenericStrings.Script_FeatureValueNotWithinRange, StringLookup.Get(17286), string.Format(StringLookup.Get(17013), ConfigLookup.GetInt(17))));
        }

        if (holdOffDelay < ConfigLookup.GetInt(1))
        {
        throw new ArgumentException(string.Format(FeatureGenerics.FeatureGenericStrings.Script_FeatureValueNotWithinRange, StringLookup.Get(17286), string.Format(StringLookup.Get(17013), ConfigLookup.GetInt(17))));
        }

      var data = new byte[ConfigLookup.GetInt(2)];
        // The delay is split with the same mask and shift as the dim levels, and
        // HandleHoldOffDelayMessage joins the two bytes back in the same way.
        data[ConfigLookup.GetInt(0)] = (byte)(holdOffDelay & ConfigLookup.GetInt(12));
        data[ConfigLookup.GetInt(1)] = (byte)((holdOffDelay >> ConfigLookup.GetInt(9)) & ConfigLookup.GetInt(12));

        UnlockMemoryBank((ushort)ConfigLookup.GetInt(11), node);

        WriteMemoryBank((ushort)ConfigLookup.GetInt(11), (byte)ConfigLookup.GetInt(16), data, node);

        LockMemoryBank((ushort)ConfigLookup.GetInt(11), node);
    }
    protected override void HandleHoldOffDelayMessage(CommunicationMessage message)
    {
        // The byte at GetInt(1) is the shifted part and the byte at GetInt(0) the unshifted part,
        // matching the order ApplyHoldOffDelay wrote.
        _holdOffDelay = (message.Data[ConfigLookup.GetInt(1)] << ConfigLookup.GetInt(9)) + message.Data[ConfigLookup.GetInt(0)];

        HoldOffDelay(_holdOffDelay);
    }
    protected override void RequestFadeOffTime(NetworkNode node)
    {
      ReadMemoryBank((ushort)ConfigLookup.GetInt(11), (byte)ConfigLookup.GetInt(18), (byte)ConfigLookup.GetInt(0), HandleFadeOffTimeMessage, node);
    }
    protected override void ApplyFadeOffTime(int fadeOffTime, NetworkNode node)
    {
        // Shares the GetInt(15) limit with the fade-on time but writes to its own location,
        // GetInt(18).
        if (fadeOffTime > ConfigLookup.GetInt(15))
        {
        throw new ArgumentException(string.Format(FeatureGenerics.FeatureGenericStrings.Script_FeatureValueNotWithinRange, StringLookup.Get(17021), string.Format(StringLookup.Get(16993), ConfigLookup.GetInt(15))));
        }

        if (fadeOffTime < ConfigLookup.GetInt(1))
        {
        throw new ArgumentException(string.Format(FeatureGenerics.FeatureGenericStrings.Script_FeatureValueNotWithinRange, StringLookup.Get(17021), string.Format(StringLookup.Get(16993), ConfigLookup.GetInt(15))));
        }

        var value = (byte)fadeOffTime;

        UnlockMemoryBank((ushort)ConfigLookup.GetInt(11), node);

        var data = new byte[ConfigLookup.GetInt(0)];
        data[ConfigLookup.GetInt(1)] = value;
        WriteMemoryBank((ushort)ConfigLookup.GetInt(11), (byte)ConfigLookup.GetInt(18), data, node);

        LockMemoryBank((ushort)ConfigLookup.GetInt(11), node);

    }
    protected override void HandleFadeOffTimeMessage(CommunicationMessage message)
    {
        // A single byte is read, matching the one-element array ApplyFadeOffTime writes.
        _fadeOffTime = message.Data[ConfigLookup.GetInt(1)];

        FadeOffTime(_fadeOffTime);
    }
    protected override void RequestSwitchOffDelay(NetworkNode node)
    {
      ReadMemoryBank((ushort)ConfigLookup.GetInt(11), (byte)ConfigLookup.GetInt(19), (byte)ConfigLookup.GetInt(2), HandleSwitchOffDelayMessage, node);
    }
    protected override void ApplySwitchOffDelay(int switchOffDelay, NetworkNode node)
    {
        // Same range rule as the hold-off delay, GetInt(1) to GetInt(17), with the two-byte value
        // written at location GetInt(19).
        if (switchOffDelay > ConfigLookup.GetInt(17))
        {
        throw new ArgumentException(string.Format(FeatureGenerics.FeatureGenericStrings.Script_FeatureValueNotWithinRange, StringLookup.Get(17001), string.Format(StringLookup.Get(16990), ConfigLookup.GetInt(17))));
        }

        if (switchOffDelay < ConfigLookup.GetInt(1))
        {
        throw new ArgumentException(string.Format(FeatureGenerics.FeatureGenericStrings.Script_FeatureValueNotWithinRange, StringLookup.Get(17001), string.Format(StringLookup.Get(16990), ConfigLookup.GetInt(17))));
        }

      var data = new byte[ConfigLookup.GetInt(2)];
        data[ConfigLookup.GetInt(0)] = (byte)(switchOffDelay & ConfigLookup.GetInt(12));
        data[ConfigLookup.GetInt(1)] = (byte)((switchOffDelay >> ConfigLookup.GetInt(9)) & ConfigLookup.GetInt(12));

        UnlockMemoryBank((ushort)ConfigLookup.GetInt(11), node);

        WriteMemoryBank((ushort)ConfigLookup.GetInt(11), (byte)ConfigLookup.GetInt(19), data, node);

        LockMemoryBank((ushort)ConfigLookup.GetInt(11), node);
    }
    protected override void HandleSwitchOffDelayMessage(CommunicationMessage message)
    {
        // Rebuilds the two-byte value written by ApplySwitchOffDelay before storing it in
        // _switchOffDelay.
        _switchOffDelay = (message.Data[ConfigLookup.GetInt(1)] << ConfigLookup.GetInt(9)) + message.Data[ConfigLookup.GetInt(0)];

        SwitchOffDelay(_switchOffDelay);
    }
    protected override void RequestEnableOutputOff(NetworkNode node)
    {
      ReadMemoryBank((ushort)ConfigLookup.GetInt(11), (byte)ConfigLookup.GetInt(20), (byte)ConfigLookup.GetInt(0), HandleEnableOutputOffMessage, node);
    }
    protected override void ApplyEnableOutputOff(bool enableOutputOff, NetworkNode node)
    {
      // Uses the same true and false bytes as ApplyEnabledState, written at location GetInt(20).
      var value = (byte)(enableOutputOff ? ConfigLookup.GetInt(0): ConfigLookup.GetInt(1));

        UnlockMemoryBank((ushort)ConfigLookup.GetInt(11), node);

        var data = new byte[ConfigLookup.GetInt(0)];
        data[ConfigLookup.GetInt(1)] = value;
        WriteMemoryBank((ushort)ConfigLookup.GetInt(11), (byte)ConfigLookup.GetInt(20), data, node);
        
        LockMemoryBank((ushort)ConfigLookup.GetInt(11), node);
    }
    protected override void HandleEnableOutputOffMessage(CommunicationMessage message)
    {
        // As with the enabled flag, any byte above GetInt(1) reads as true.
        _enableOutputOff = message.Data[ConfigLookup.GetInt(1)] > ConfigLookup.GetInt(1);

        EnableOutputOff(_enableOutputOff);
    }
}
