using System;
using System.Collections.Generic;
using System.Linq;
using CommLayerInterface;
using NetworkLayout;

/// <summary>
/// Reads device info from a tag, displays it and allows to modify the info in the tag.
/// </summary>
internal class DeviceMemoryConfigurator : DeviceInfoFeature
{

    #region Constructors

    /// <summary>
    /// Creates an instance of the device memory configurator.
    /// </summary>
    /// <param name="commManager">the communication manager.</param>
    public DeviceMemoryConfigurator(CommLayer.ICommunicationManager commManager)
        : base(commManager)
    {
    }

    #endregion

    #region Public Overrides

    /// <summary>
    /// List of memory banks used by this device operation.
    /// </summary>
    /// <returns>List of memory banks.</returns>
    public override List<ushort> UsedMemoryBanks()
    {
        // Every read and write in this class targets only this bank, so it is the only one
        // reported.
        return new List<ushort> { CommonDefinitions.MEMORY_BANK2 };
    }

    #endregion

    #region PrivateMethods
    #region Read

    /// <summary>
    /// Sends a message to read the device label from a tag.
    /// </summary>
    /// <param name="node">the node to perform the action on.</param>
    protected override void OnReadDeviceLabel(NetworkNode node)
    {
        // The reply is handled by HandleDeviceLabelMessage, which trims padding before
        // display.
        this.ReadMemoryBank(
            CommonDefinitions.MEMORY_BANK2,
            CommonDefinitions.ADDRESS_DEVICE_LABEL,
            CommonDefinitions.WORD_COUNT_DEVICE_LABEL,
            this.HandleDeviceLabelMessage,
            node);
    }

    /// <summary>
    /// Sends a message to read the order code from a tag.
    /// </summary>
    /// <param name="node">the node to perform the action on.</param>
    protected override void OnReadOrderCode(NetworkNode node)
    {
        // The reply is routed to HandleOrderCodeMessage, which shows the order code.
        this.ReadMemoryBank(
            CommonDefinitions.MEMORY_BANK2,
            CommonDefinitions.ADDRESS_ORDER_CODE,
            CommonDefinitions.WORD_COUNT_ORDER_CODE,
            this.HandleOrderCodeMessage,
            node);
    }

    /// <summary>
    /// Sends a message to read the LED reference from a tag.
    /// </summary>
    /// <param name="node">the node to perform the action on.</param>
    protected override void OnReadLedReferenceBinCode(NetworkNode node)
    {
        // The reply is routed to HandleLedReferenceBinCodeMessage, which shows the LED reference.
        this.ReadMemoryBank(
            CommonDefinitions.MEMORY_BANK2,
            CommonDefinitions.ADDRESS_LED_REFERENCE_BIN_CODE,
            CommonDefinitions.WORD_COUNT_LED_REFERENCE_BIN_CODE,
            this.HandleLedReferenceBinCodeMessage,
            node);
    }

    /// <summary>
    /// Sends a message to read the LED color from a tag.
    /// </summary>
    /// <param name="node">the node to perform the action on.</param>
    protected override void OnReadLedColorCode(NetworkNode node)
    {
        // The reply is routed to HandleLedColorCodeMessage, which shows the LED color.
        this.ReadMemoryBank(
            CommonDefinitions.MEMORY_BANK2,
            CommonDefinitions.ADDRESS_LED_COLOR_CODE,
            CommonDefinitions.WORD_COUNT_LED_COLOR_CODE,
            this.HandleLedColorCodeMessage,
            node);
    }

    /// <summary>
    /// Sends a message to read the device model from a tag.
    /// </summary>
    /// <param name="node">the node to perform the action on.</param>
    protected override void OnReadDeviceModel(NetworkNode node)
    {
        // The reply is routed to HandleDeviceModelMessage, which shows the device model.
        this.ReadMemoryBank(
            CommonDefinitions.MEMORY_BANK2,
            CommonDefinitions.ADDRESS_DEVICE_MODEL,
            CommonDefinitions.WORD_COUNT_DEVICE_MODEL,
            this.HandleDeviceModelMessage,
            node);
    }

    /// <summary>
    /// Sends a message to read the Bin code from a tag.
    /// </summary>
    /// <param name="node">the node to perform the action on.</param>
    protected override void OnReadLedBinCode(NetworkNode node)
    {
        // The reply is routed to HandleLedBinCodeMessage, which shows the bin code.
        this.ReadMemoryBank(
            CommonDefinitions.MEMORY_BANK2,
            CommonDefinitions.ADDRESS_LED_BIN_CODE,
            CommonDefinitions.WORD_COUNT_LED_BIN_CODE,
            this.HandleLedBinCodeMessage,
            node);
    }

    #endregion

    #region Write

    /// <summary>
    /// Sends a message to write the device model in a tag.
    /// </summary>
    /// <param name="deviceModel">the device model to write.</param>
    /// <param name="node">the node to perform the action on.</param>
    protected override void OnWriteDeviceModel(string deviceModel, NetworkNode node)
    {
        // Client code fills the input to respect tag's memory requirements.
        deviceModel = this.PadInput(
            deviceModel,
            CommonDefinitions.WORD_COUNT_DEVICE_MODEL,
            CommonDefinitions.CHARACTER_TO_ADD_TO_FILL_INPUT);

        // Encoding.ASCII replaces every non-ASCII character with '?', so accented or other
        // non-ASCII input is stored as '?' bytes. Each character becomes exactly one byte.
        byte[] dataToWrite = System.Text.Encoding.ASCII.GetBytes(deviceModel);

        // The bank is unlocked before the write and locked again right after. The write goes to
        // the bank only while it is unlocked, and the bank is left locked once the field is
        // stored. The three calls must keep this order.
        this.UnlockMemoryBank(CommonDefinitions.MEMORY_BANK2, node);
        // The data is written at the device model's start address. The byte count comes from the
        // padded string, not from the field's word count.
        this.WriteMemoryBank(
            CommonDefinitions.MEMORY_BANK2,
            CommonDefinitions.ADDRESS_DEVICE_MODEL,
            dataToWrite,
            node);
        // This relocks the bank, so every write leaves it locked whatever other field is edited
        // next.
        this.LockMemoryBank(CommonDefinitions.MEMORY_BANK2, node);
    }

    /// <summary>
    /// Sends a message to write the device label in a tag.
    /// </summary>
    /// <param name="deviceLabel">the device label to write.</param>
    /// <param name="node">the node to perform the action on.</param>
    protected override void OnWriteDeviceLabel(string deviceLabel, NetworkNode node)
    {
        // Client code fills the input to respect tag's memory requirements.
        deviceLabel = this.PadInput(
            deviceLabel,
            CommonDefinitions.WORD_COUNT_DEVICE_LABEL,
            CommonDefinitions.CHARACTER_TO_ADD_TO_FILL_INPUT);

        byte[] dataToWrite = System.Text.Encoding.ASCII.GetBytes(deviceLabel);

        // Same unlock, write, lock order as the device model.
        this.UnlockMemoryBank(CommonDefinitions.MEMORY_BANK2, node);
        this.WriteMemoryBank(
            CommonDefinitions.MEMORY_BANK2,
            CommonDefinitions.ADDRESS_DEVICE_LABEL,
            dataToWrite,
            node);
        this.LockMemoryBank(CommonDefinitions.MEMORY_BANK2, node);
    }

    /// <summary>
    /// Sends a message to write the order code in a tag.
    /// </summary>
    /// <param name="orderCode">the order code to write.</param>
    /// <param name="node">the node to perform the action on.</param>
    protected override void OnWriteOrderCode(string orderCode, NetworkNode node)
    {
        // Client code fills the input to respect tag's memory requirements.
        orderCode = this.PadInput(
            orderCode,
            CommonDefinitions.WORD_COUNT_ORDER_CODE,
            CommonDefinitions.CHARACTER_TO_ADD_TO_FILL_ORDER_CODE);

        // The order code is padded with its own fill character, not the one the other fields use.
        byte[] dataToWrite = System.Text.Encoding.ASCII.GetBytes(orderCode);

        // Same unlock, write, lock order as the other fields.
        this.UnlockMemoryBank(CommonDefinitions.MEMORY_BANK2, node);
        this.WriteMemoryBank(
            CommonDefinitions.MEMORY_BANK2,
            CommonDefinitions.ADDRESS_ORDER_CODE,
            dataToWrite,
            node);
        this.LockMemoryBank(CommonDefinitions.MEMORY_BANK2, node);
    }

    /// <summary>
    /// Sends a message to write the LED reference in a tag.
    /// </summary>
    /// <param name="ledRefBinCode">the led reference bin to write.</param>
    /// <param name="node">the node to perform the action on.</param>
    protected override void OnWriteLedReferenceBinCode(string ledRefBinCode, NetworkNode node)
    {
        // Client code fills the input to respect tag's memory requirements.
        ledRefBinCode = this.PadInput(
            ledRefBinCode,
            CommonDefinitions.WORD_COUNT_LED_REFERENCE_BIN_CODE,
            CommonDefinitions.CHARACTER_TO_ADD_TO_FILL_INPUT);

        byte[] dataToWrite = System.Text.Encoding.ASCII.GetBytes(ledRefBinCode);

        // The LED reference is written at the address that OnReadLedReferenceBinCode reads back.
        this.UnlockMemoryBank(CommonDefinitions.MEMORY_BANK2, node);
        this.WriteMemoryBank(
            CommonDefinitions.MEMORY_BANK2,
            CommonDefinitions.ADDRESS_LED_REFERENCE_BIN_CODE,
            dataToWrite,
            node);
        this.LockMemoryBank(CommonDefinitions.MEMORY_BANK2, node);
    }

    /// <summary>
    /// Sends a message to write the LED color in a tag.
    /// </summary>
    /// <param name="ledColorCode">the led color to write.</param>
    /// <param name="node">the node to perform the action on.</param>
    protected override void OnWriteLedColorCode(string ledColorCode, NetworkNode node)
    {
        // Client code fills the input to respect tag's memory requirements.
        ledColorCode = this.PadInput(
            ledColorCode,
            CommonDefinitions.WORD_COUNT_LED_COLOR_CODE,
            CommonDefinitions.CHARACTER_TO_ADD_TO_FILL_INPUT);

        byte[] dataToWrite = System.Text.Encoding.ASCII.GetBytes(ledColorCode);

        // The LED color is written at the address that OnReadLedColorCode reads back.
        this.UnlockMemoryBank(CommonDefinitions.MEMORY_BANK2, node);
        this.WriteMemoryBank(CommonDefinitions.MEMORY_BANK2, CommonDefinitions.ADDRESS_LED_COLOR_CODE, dataToWrite, node);
        this.LockMemoryBank(CommonDefinitions.MEMORY_BANK2, node);
    }

    /// <summary>
    /// Sends a message to write the binCode in a tag.
    /// </summary>
    /// <param name="ledBinCode">the led bin code to write.</param>
    /// <param name="node">the node to perform the action on.</param>
    protected override void OnWriteLedBinCode(string ledBinCode, NetworkNode node)
    {
        // Client code fills the input to respect tag's memory requirements.
        ledBinCode = this.PadInput(
            ledBinCode,
            CommonDefinitions.WORD_COUNT_LED_BIN_CODE,
            CommonDefinitions.CHARACTER_TO_ADD_TO_FILL_INPUT);

        byte[] dataToWrite = System.Text.Encoding.ASCII.GetBytes(ledBinCode);

        // The bin code is written at the address that OnReadLedBinCode reads back.
        this.UnlockMemoryBank(CommonDefinitions.MEMORY_BANK2, node);
        this.WriteMemoryBank(CommonDefinitions.MEMORY_BANK2, CommonDefinitions.ADDRESS_LED_BIN_CODE, dataToWrite, node);
        this.LockMemoryBank(CommonDefinitions.MEMORY_BANK2, node);
    }

    #endregion
    #region DirectProcessMessage (must run in UI-thread).

    /// <summary>
    /// Receives and processes the response of the device label read.
    /// </summary>
    /// <param name="message">the received message.</param>
    protected override void HandleDeviceLabelMessage(CommunicationMessage message)
    {
        // Every read handler decodes as ASCII, the same encoding the writes use, so the tag
        // content maps one byte to one character.
        string output = System.Text.Encoding.ASCII.GetString(message.Data);

        // Remove padding
        string trimmedOuput = output.Trim(new char[] { CommonDefinitions.CHARACTER_TO_ADD_TO_FILL_INPUT });

        // The trimmed label is passed to the dialog. This handler runs in the UI thread, as the
        // region title states.
        this.AddDeviceLabelRow(trimmedOuput);
    }

    /// <summary>
    /// Receives and processes the response of the order code read.
    /// </summary>
    /// <param name="message">the received message.</param>
    protected override void HandleOrderCodeMessage(CommunicationMessage message)
    {
        string output = System.Text.Encoding.ASCII.GetString(message.Data);

        // The order code is shown as read, with no trimming. Any padding characters the write
        // added stay in the displayed text.
        this.AddOrderCodeRow(output);
    }

    /// <summary>
    /// Receives and processes the response of the LED reference read.
    /// </summary>
    /// <param name="message">the received message.</param>
    protected override void HandleLedReferenceBinCodeMessage(CommunicationMessage message)
    {
        string output = System.Text.Encoding.ASCII.GetString(message.Data);

        // Remove padding
        string trimmedOuput = output.Trim(new char[] { CommonDefinitions.CHARACTER_TO_ADD_TO_FILL_INPUT });

        // The trimmed LED reference is passed to the dialog.
        this.AddLedReferenceBinCodeRow(trimmedOuput);
    }

    /// <summary>
    /// Receives and processes the response of the LED color read.
    /// </summary>
    /// <param name="message">the received message.</param>
    protected override void HandleLedColorCodeMessage(CommunicationMessage message)
    {
        string output = System.Text.Encoding.ASCII.GetString(message.Data);

        // Remove padding
        string trimmedOuput = output.Trim(new char[] { CommonDefinitions.CHARACTER_TO_ADD_TO_FILL_INPUT });

        // The trimmed LED color is passed to the dialog.
        this.AddLedColorCodeRow(trimmedOuput);
    }

    /// <summary>
    /// Receives and processes the response of the device bin code read.
    /// </summary>
    /// <param name="message">the received message.</param>
    protected override void HandleLedBinCodeMessage(CommunicationMessage message)
    {
        string output = System.Text.Encoding.ASCII.GetString(message.Data);

        // Remove padding
        string trimmedOuput = output.Trim(new char[] { CommonDefinitions.CHARACTER_TO_ADD_TO_FILL_INPUT });

        // The trimmed bin code is passed to the dialog.
        this.AddLedBinCodeRow(trimmedOuput);
    }

    /// <summary>
    /// Receives and processes the response of the device model read.
    /// </summary>
    /// <param name="message">the received message.</param>
    protected override void HandleDeviceModelMessage(CommunicationMessage message)
    {
        string output = System.Text.Encoding.ASCII.GetString(message.Data);

        // Remove padding
        string trimmedOuput = output.Trim(new char[] { CommonDefinitions.CHARACTER_TO_ADD_TO_FILL_INPUT });

        // The trimmed device model is passed to the dialog.
        this.AddDeviceModelRow(trimmedOuput);
    }

    #endregion

    #region Helpers

    /// <summary>
    /// Fills the input up to the given length with the padding character.
    /// </summary>
    /// <param name="inputStr">the input to fill.</param>
    /// <param name="length">the length to reach.</param>
    /// <param name="paddingChar">the character used to fill the input.</param>
    /// <returns>The filled input.</returns>
    private string PadInput(string inputStr, int length, char paddingChar)
    {
        // Null input throws here on .Length, so callers must pass a string, even an empty one.
        string paddedStr = inputStr;
        // Pads shorter input and cuts longer input to the length, so the value always fits the
        // field size. Example: "AB" with length 4 gives "AB" followed by two padding characters,
        // and "ABCDE" with length 4 becomes "ABCD". An empty string becomes all padding.
        if (paddedStr.Length < length)
        {
            paddedStr = paddedStr.PadRight(length, paddingChar);
        }
        else if (paddedStr.Length > length)
        {
            paddedStr = paddedStr.Substring(0, length);
        }

        return paddedStr;
    }

    #endregion
    #endregion
}
