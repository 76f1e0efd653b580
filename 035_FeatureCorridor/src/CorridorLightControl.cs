using System.Collections.Generic;
using System;
using CommLayer;
using CommLayerInterface;
using NetworkLayout;
using Utility;

/// <summary>
/// The corridor mode feature implementation.
/// </summary>
internal class CorridorLightControl : CorridorModeScript
{
    #region constants

    /// <summary>
    /// The feature MB address
    /// </summary>
    private const ushort FEATURE_MB = 0x6406; //[CorridorIni] MB_ADDR = 0x6406 "Corridor Mode"

    /// <summary>
    /// Normal level address
    /// </summary>
    private const byte NORMAL_LEVEL_ADDR = 4;

    /// <summary>
    /// Background level address
    /// </summary>
    private const byte BACKGROUND_LEVEL_ADDR = 5;

    /// <summary>
    /// Fade time address
    /// </summary>
    private const byte FADE_TIME_ADDR = 6;

    /// <summary>
    /// Prolong time address
    /// </summary>
    private const byte PROLONG_TIME_ADDR = 7;

    /// <summary>
    /// Activation time address
    /// </summary>
    private const byte ACTIVATION_TIME_ADDR = 8;

    /// <summary>
    /// Normal level command
    /// </summary>
    private const byte NORMAL_LVL_CMD = 0;

    /// <summary>
    /// Background level command
    /// </summary>
    private const byte BACKGROUND_LVL_CMD = 1;

    /// <summary>
    /// Fade time command
    /// </summary>
    private const byte FADE_TIME_CMD = 2;

    /// <summary>
    /// Prolong time command
    /// </summary>
    private const byte PROLONG_TIME_CMD = 3;

    /// <summary>
    /// Activation time command
    /// </summary>
    private const byte ACTIVATION_TIME_CMD = 4;

    /// <summary>
    /// The memory bank number for control MB
    /// </summary>
    private const ushort CONTROLS_CMD_MB = 0x6402; //[CorridorIni] CMD_MB_ADDR = 0x6402 "Corridor Controls Command"

    /// <summary>
    /// The command number for value
    /// </summary>
    private const byte VALUES_CMD = 0x6B; //[CorridorIni] VALUES_CMD_ADDR = 0x6B "Corridor Control Values" 
    #endregion

    #region constructor

    /// <summary>
    /// Constructor with communication manager as parameter
    /// </summary>
    /// <param name="commManager">Communication manager component to be used</param>
    public CorridorLightControl(ICommunicationManager commManager)
        : base(commManager)
    {
    }

    #endregion

    #region base class overrides

    /// <summary>
    /// Method to get the memory banks used by the features. The agent uses this information to decide on
    /// initializing the device memory. If the features are disabled the next time onwards the agent 
    /// should avoid reading those memory banks.
    /// </summary>
    /// <returns>A list containing the memory banks</returns>
    public override List<ushort> UsedMemoryBanks()
    {
        // Only the feature bank is listed; the controls command bank is written to but never read,
        // so it is left out of the memory the agent initializes.
        return new List<ushort>
        {
            FEATURE_MB
        };
    }

    #endregion

    /// <summary>
    /// Get Normal Light Level
    /// </summary>
    /// <remarks>
    ///  This Method gets the current Normal Light Level.
    /// </remarks>
    /// <param name="node">Network node for the device whose data is to be read</param>
    /// <returns> None</returns>
    protected override void ResetNormalLevel(NetworkNode node)
    {
        // Reads a single byte at offset 4 of the feature bank; the reply comes back asynchronously
        // through the handler rather than as a return value.
        ReadMemoryBank(FEATURE_MB, NORMAL_LEVEL_ADDR, 1,
            GetNormalLightLevelResponseHandler, node);
    }

    /// <summary>
    /// Takes only the first data byte, so the level is always within 0 to 255; a reply with an
    /// empty payload throws here instead of adding a row.
    /// </summary>
    private void GetNormalLightLevelResponseHandler(CommunicationMessage message)
    {
        int nLightLevel = message.Data[0];
        // Adds a row to the cached feature data instead of returning the value, which is how the
        // read result reaches the caller.
        AddNormalLevelRow(nLightLevel);
    }

    /// <summary>
    /// Get Background Light Level
    /// </summary>
    /// <remarks>
    ///  This Method gets the current Background Light Level.
    /// </remarks>
    /// <param name="node">Network node for the device whose data is to be read</param>
    /// <returns> None</returns>
    protected override void ResetBackgroundLevel(NetworkNode node)
    {
        // Same single-byte read as the normal level, but from offset 5 of the same bank.
        ReadMemoryBank(FEATURE_MB, BACKGROUND_LEVEL_ADDR, 1,
            GetBackgroundLightLevelResponseHandler, node);
    }

    /// <summary>
    /// Like the normal level handler, this depends on the reply holding at least one data byte.
    /// </summary>
    private void GetBackgroundLightLevelResponseHandler(CommunicationMessage message)
    {
        int nLightLevel = message.Data[0];
        AddBackgroundLevelRow(nLightLevel);
    }

    /// <summary>
    /// Get Fade Time
    /// </summary>
    /// <remarks>
    /// This Method gets the current Fade Time.
    /// </remarks>
    /// <param name="node">Network node for the device whose data is to be read</param>
    /// <returns> None</returns>
    protected override void ResetFadeTime(NetworkNode node)
    {
        // Fade time lives at offset 6; the read and the later write use different numbering,
        // offset 6 here against command 2 there.
        ReadMemoryBank(FEATURE_MB, FADE_TIME_ADDR, 1,
            GetFadeTimeResponseHandler, node);
    }

    private void GetFadeTimeResponseHandler(CommunicationMessage message)
    {
        // The device holds the time in one byte, so any cached value lies between 0 and 255.
        int nTime = message.Data[0];
        AddFadeTimeRow(nTime);
    }

    /// <summary>
    /// Get Prolong Time
    /// </summary>
    /// <remarks>
    ///  This Method gets the current Prolong Time.
    /// </remarks>
    /// <param name="node">Network node for the device whose data is to be read</param>
    /// <returns> None</returns>
    protected override void ResetProlongTime(NetworkNode node)
    {
        // Prolong time is read from offset 7 and written with command 3.
        ReadMemoryBank(FEATURE_MB, PROLONG_TIME_ADDR, 1,
            GetProlongTimeResponseHandler, node);
    }

    private void GetProlongTimeResponseHandler(CommunicationMessage message)
    {
        // One byte, as with the other times, so the cached value never goes past 255.
        int nTime = message.Data[0];
        AddProlongTimeRow(nTime);
    }

    /// <summary>
    /// Get Activation Time
    /// </summary>
    /// <remarks>
    ///  This Method gets the  current Activation Time.
    /// </remarks>
    /// <param name="node">Network node for the device whose data is to be read</param>
    /// <returns> None</returns>
    protected override void ResetActivationTime(NetworkNode node)
    {
        // Activation time is read from offset 8 and written with command 4.
        ReadMemoryBank(FEATURE_MB, ACTIVATION_TIME_ADDR, 1,
            GetActivationTimeResponseHandler, node);
    }

    private void GetActivationTimeResponseHandler(CommunicationMessage message)
    {
        // One byte, as with the other times, so the cached value never goes past 255.
        int nTime = message.Data[0];
        AddActivationTimeRow(nTime);
    }

    /// <summary>
    /// Set Normal Light Level
    /// </summary>
    /// <remarks>
    ///  This Method Sets the  Normal Light Level.
    /// </remarks>
    /// <param name="normalLevel">New value for normal light level</param>
    /// <param name="node">Network node for the device whose data is to be set</param>
    /// <returns> None</returns>
    protected override void SetNormalLevel(int normalLevel, NetworkNode node)
    {
        // Every set command carries two bytes, the value in byte 0 and the command selector in
        // byte 1; for example, a level of 80 sends {80, 0}.
        byte[] cmdData = new byte[Constant.SIZE_OF_DATA_FOR_2BYTES];
        // The selector picks the field inside the shared values command, so all five setters share
        // a single command number.
        cmdData[1] = NORMAL_LVL_CMD;
        // Convert.ToByte throws OverflowException for values below 0 or above 255, and in that
        // case nothing is written to the device.
        cmdData[0] = Convert.ToByte(normalLevel);

        // All setters write the same command entry in the controls bank, and only the selector
        // byte tells them apart.
        WriteCommandEntry(CONTROLS_CMD_MB, VALUES_CMD, cmdData, node, true);
    }

    /// <summary>
    /// Set Background Light Level
    /// </summary>
    /// <remarks>
    ///  This Method Sets the  Background Light Level.
    /// </remarks>
    /// <param name="backgroundLevel">New value for background light level</param>
    /// <param name="node">Network node for the device whose data is to be set</param>
    /// <returns> None</returns>
    protected override void SetBackgroundLevel(int backgroundLevel, NetworkNode node)
    {
        // Same two-byte layout, with selector 1 for the background level; a level of 20 sends {20,
        // 1}.
        byte[] cmdData = new byte[Constant.SIZE_OF_DATA_FOR_2BYTES];
        cmdData[1] = BACKGROUND_LVL_CMD;
        cmdData[0] = Convert.ToByte(backgroundLevel);

        WriteCommandEntry(CONTROLS_CMD_MB, VALUES_CMD, cmdData, node, true);
    }

    /// <summary>
    /// Set Fade Time
    /// </summary>
    /// <remarks>
    ///  This Method Sets the Fade Time.
    /// </remarks>
    /// <param name="fadeTime">New value for fade time</param>
    /// <param name="node">Network node for the device whose data is to be set</param>
    /// <returns> None</returns>
    protected override void SetFadeTime(int fadeTime, NetworkNode node)
    {
        // Same layout, with selector 2 for the fade time; a value over 255 throws before the
        // write.
        byte[] cmdData = new byte[Constant.SIZE_OF_DATA_FOR_2BYTES];
        cmdData[1] = FADE_TIME_CMD;
        cmdData[0] = Convert.ToByte(fadeTime);

        WriteCommandEntry(CONTROLS_CMD_MB, VALUES_CMD, cmdData, node, true);
    }

    /// <summary>
    /// Set Prolong Time
    /// </summary>
    /// <remarks>
    ///  This Method Sets the  Prolong Time.
    /// </remarks>
    /// <param name="prolongTime">New value for prolong time</param>
    /// <param name="node">Network node for the device whose data is to be set</param>
    /// <returns> None</returns>
    protected override void SetProlongTime(int prolongTime, NetworkNode node)
    {
        // Same layout, with selector 3 for the prolong time.
        byte[] cmdData = new byte[Constant.SIZE_OF_DATA_FOR_2BYTES];
        cmdData[1] = PROLONG_TIME_CMD;
        cmdData[0] = Convert.ToByte(prolongTime);

        WriteCommandEntry(CONTROLS_CMD_MB, VALUES_CMD, cmdData, node, true);

    }

    /// <summary>
    /// Set Activation Time
    /// </summary>
    /// <remarks>
    ///  This Method Sets the  Activation Time.
    /// </remarks>
    /// <param name="activationTime">New value for activation time</param>
    /// <param name="node">Network node for the device whose data is to be set</param>
    /// <returns> None</returns>
    protected override void SetActivationTime(int activationTime, NetworkNode node)
    {
        // Same layout, with selector 4 for the activation time.
        byte[] cmdData = new byte[Constant.SIZE_OF_DATA_FOR_2BYTES];
        cmdData[1] = ACTIVATION_TIME_CMD;
        cmdData[0] = Convert.ToByte(activationTime);

        WriteCommandEntry(CONTROLS_CMD_MB, VALUES_CMD, cmdData, node, true);
    }
}
