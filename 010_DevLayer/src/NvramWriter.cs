using System;
using CommLayer;
using CommLayerInterface;
using NetworkLayout;
using Utility;


/// <summary>
/// Unlocks the device's eeprom, writes the store command with its checksum
/// and locks the eeprom again
/// </summary>
class NvramWriter : StoreHandlerBase {
    private const UInt16 GENERIC_COMMAND_ENTRY = 0xC802; 
    private const byte LOCK_ADDR = 0x02;
    private const byte UNLOCK_BYTE = 0x55;
    private const byte LOCK_BYTE = 0xFF;
    private const byte PARAM_ADDR = 0x04;
    private const byte COMMAND_ADDR = 0x0C;
    private const byte CHECKSUM_ADDR = 0x0D;
    private const byte STORE_TO_EEPROM_COMMAND = 0x0C;

    internal override void BeginWriteSubmb(NetworkNode node) {
        this.WriteSubmb(node);
    }

    /// <summary>
    /// unlocks the eeprom, writes the parameters, the store command and its checksum
    /// and locks the eeprom again
    /// </summary>
    /// <param name="node">the node we are interested in</param>
    private void WriteSubmb(NetworkNode node) {
        ICommunicationManager comm = CommunicationManager.Instance;
        byte checkSum;
        // Checksum covers only the single command byte, so it must be recomputed if the command
        // value changes.
        checkSum = Calculation.CalculateCheckSum(new byte[] { STORE_TO_EEPROM_COMMAND });
        // Unlocks first; the writes that follow are issued to the device only while it is
        // unlocked.
        comm.DataContainerWrite(node, GENERIC_COMMAND_ENTRY, LOCK_ADDR, new byte[] { UNLOCK_BYTE }, null, null);
        // Clears the parameter range from 0x04 up to the command address: 0x0C - 0x04 = 8 zero
        // bytes.
        comm.DataContainerWrite(node, GENERIC_COMMAND_ENTRY, PARAM_ADDR, new byte[COMMAND_ADDR - PARAM_ADDR], null, null);
        comm.DataContainerWrite(node, GENERIC_COMMAND_ENTRY, COMMAND_ADDR, new byte[] { STORE_TO_EEPROM_COMMAND }, null, null);
        comm.DataContainerWrite(node, GENERIC_COMMAND_ENTRY, CHECKSUM_ADDR, new byte[] { checkSum }, null, null);
        // Only this last write has a callback, so completion is judged solely by the lock reply.
        comm.DataContainerWrite(node, GENERIC_COMMAND_ENTRY, LOCK_ADDR, new byte[] { LOCK_BYTE }, OnEepromLocked, null);
    }

    /// <summary>
    /// eeprom lock callback
    /// signals the end of the store once the eeprom is locked
    /// </summary>
    /// <param name="message">the message</param>
    private void OnEepromLocked(CommunicationMessage message) {
        // A null reply ends here without raising StoreDone, so listeners then never get
        // completion.
        if (message == null) {
            return;
        }
        // Completion is raised only when the device echoes the lock byte; any other reply is
        // ignored.
        if (message.Data[0] == LOCK_BYTE) {
            System.Threading.Thread.Sleep(100);
            this.RaiseStoreDone();
        }
    }
}
