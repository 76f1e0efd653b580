/// <summary>
/// DALI commands ShortAddressAllocator sends through ICommunicationManager.CmdWrite: command ids of
/// the DALI interface library's command set (DaliCommands.DATA_TRANSFER_REGISTER_1 and
/// DaliCommands.PROGRAM_SHORT_ADDRESS).
/// </summary>
internal static class AddressingConstants
{
    internal const int DTR1 = 0x111;

    internal const int ProgramShortAdd = 0x10B;
}

/// <summary>
/// Short address value of a device without short address (DALI MASK, 255).
/// </summary>
internal static class RandomTwoUnassigned
{
    internal const byte RndAddress = 0xFF;
}
