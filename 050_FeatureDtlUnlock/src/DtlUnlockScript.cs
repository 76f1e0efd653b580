using System;
using System.Collections.Generic;
using CommLayer;
using CommLayerInterface;
using NetworkLayout;

#region Script class

/// <summary>
/// Feature script for DTL Unlock
/// </summary>
internal class DtlUnlockScript : DtlUnlockScriptBase
{
    #region Constants

    /// <summary>
    /// Memory bank of the DTL Unlock feature
    /// </summary>
    private const ushort FEATURE_MB = 34560;

    /// <summary>
    /// Address of Unlock Command byte 
    /// </summary>
    private const byte UNLOCK_COMMAND_ADDRESS = 4;

    /// <summary>
    /// Address of LockStatus Command byte 
    /// </summary>
    private const byte LOCK_STATUS_ADDRESS = 5;

    #endregion

    #region Constructor

    /// <summary>
    /// Constructor, base initialization
    /// </summary>
    /// <param name="manager">Communication channel for device communication</param>
    internal DtlUnlockScript(ICommunicationManager manager) :
        base(manager)
    { }

    #endregion

    #region Custom events

    internal event EventHandler<bool> UnlockStatusChanged;

    #endregion

    #region Custom methods

    /// <summary>
    /// Returns the used memory banks of DTL Unlock feature
    /// </summary>
    /// <returns>List of used memory banks</returns>
    public override List<System.UInt16> UsedMemoryBanks()
    {
        // The feature occupies a single memory bank; reads and writes below use only this one.
        List<ushort> memBanks = new List<ushort>
        {
            FEATURE_MB
        };
        return memBanks;
    }

    /// <summary>
    /// Read all parameters of DTL Unlock feature
    /// </summary>
    /// <param name="node">NetworkNode node</param>
    protected override void ReadNodeImpl(NetworkNode node)
    {
        // Reads two bytes starting at the unlock command address, so Data[0] is the unlock command
        // (address 4) and Data[1] is the lock status (address 5); this relies on the two addresses
        // being adjacent.
        base.ReadMemoryBank(FEATURE_MB,
                            UNLOCK_COMMAND_ADDRESS,
                            2,
                            OnReadSetupParameters,
                            node);
    }

    /// <summary>
    /// Write all parameters of DTL Unlock feature
    /// </summary>
    /// <param name="values">Dictionary of Parameter Names with Newly Set Values</param>
    /// <param name="node">NetworkNode node</param>
    protected override void SendNetworkValues(Dictionary<string, byte> values, NetworkNode node)
    {
        // ########################################################
        // UNLOCK STAGE
        base.UnlockMemoryBank(FEATURE_MB, node);

        // ########################################################
        // SET STAGE
        // Unlock command
        base.WriteMemoryBank(FEATURE_MB,
                             UNLOCK_COMMAND_ADDRESS,
                             new byte[] { values[Utility.FeatureSet.DtlUnlock.UnlockCommand] },
                             node);

        // ########################################################
        // LOCK STAGE
        base.LockMemoryBank(FEATURE_MB, node);
    }

    /// <summary>
    /// Event that is fired when the DTL Unlock setup is read completely
    /// </summary>
    /// <param name="message">Communication message that contains all DTL Unlock setup information</param>
    void OnReadSetupParameters(CommunicationMessage message)
    {
        switch (message.Result)
        {
            case Result.Success:

                FeatureData[Utility.FeatureSet.DtlUnlock.UnlockCommand].Rows.Add(new object[] { message.Data[0] });
                // Only bit 0 of the lock status byte is kept, so a raw 0x03 is stored as 1.
                FeatureData[Utility.FeatureSet.DtlUnlock.LockStatus].Rows.Add(new object[] { message.Data[1] & 0x01 });

                // Copies the delegate first so a handler removed on another thread between the
                // null check and the call cannot cause a null reference.
                var temp = UnlockStatusChanged;
                // With no subscriber the method returns here, which is harmless only because
                // nothing follows the switch.
                if (temp == null)
                    return;
                temp(this, true);
                break;

            default:
                // On any failed read both tables still get a row of 0, so consumers always find
                // one row per parameter.
                FeatureData[Utility.FeatureSet.DtlUnlock.UnlockCommand].Rows.Add(0);
                FeatureData[Utility.FeatureSet.DtlUnlock.LockStatus].Rows.Add(0);
                break;
        }
    }
    #endregion
}
#endregion
