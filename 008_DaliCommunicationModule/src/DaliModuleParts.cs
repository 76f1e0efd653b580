using DaliCommunicationModule;

/// <summary>
/// Memory bank access of the communication module (DTR1/DTR2 select the bank, DTR0 the location).
/// </summary>
internal interface MemoryBankModule
{
    CommunicationData Read(byte shortAddress, ushort memoryBank, byte address, byte nrOfBytes);

    CommunicationData Write(byte shortAddress, ushort memoryBank, byte address, byte[] data);

    void ResetDtr();
}

/// <summary>
/// Sends one DALI command, by command id, to a short address.
/// </summary>
internal interface CommandSender
{
    CommunicationData CommandSend(byte shortAddress, int cmdId, byte data);
}
