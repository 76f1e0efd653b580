/*
 * Writes one byte three times to a node under command 0x5600: the unlock byte to the lock address,
 * the store-to-EEPROM command to the activation status address, then the lock byte. Only the
 * unlock write registers a response handler, and that handler raises store done.
 */
using Utility;
using CommLayerInterface;
using CommLayer;
using static CommLayer.DataCollector;
using NetworkLayout;
using DatabaseHandler;

internal class NvramLockController : StoreHandlerBase
{
    private const ushort COMMAND_STORE_TO_NVRAM = 0x5600;
    private const byte LOCK_ADDR = 0x02;
    private const byte UNLOCK_BYTE = 0x55;
    private const byte LOCK_BYTE = 0xFF;
    private const byte ACTIVATION_STATUCS_ADDR = 0x04;
    private const byte STORE_TO_EEPROM_COMMAND = 0x01;


    internal override void BeginWriteSubmb(NetworkLayout.NetworkNode node)
    {
        StoreToNvram(node);
    }
    
    private void StoreToNvram(NetworkLayout.NetworkNode node)
    {
        CommLayer.ICommunicationManager commManager = CommLayer.CommunicationManager.Instance;

        // The three writes are issued back to back without waiting on any reply, so store done is
        // tied to the unlock echo, not to the later lock write.
        commManager.DataContainerWrite(node, COMMAND_STORE_TO_NVRAM, LOCK_ADDR, new byte[1] { UNLOCK_BYTE }, new DataChangedHandler(OnUnlockResponse), null);

        commManager.DataContainerWrite(node, COMMAND_STORE_TO_NVRAM, ACTIVATION_STATUCS_ADDR, new byte[1] { STORE_TO_EEPROM_COMMAND }, null, null);
        commManager.DataContainerWrite(node, COMMAND_STORE_TO_NVRAM, LOCK_ADDR, new byte[1] { LOCK_BYTE }, null, null);
    }
    
    private void OnUnlockResponse(CommunicationMessage message)
    {
        if (message == null)
            return;
        // Data[0] must echo the unlock byte; a null message or any other value returns without
        // raising store done.
        if (message.Data[0] == UNLOCK_BYTE)
            System.Threading.Thread.Sleep(200);
        else
            return;
        RaiseStoreDone();
    }
}
