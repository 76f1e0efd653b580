/*
 * Passes the reader session and tag store unchanged to the base class, adding no behaviour.
 */
using NfcCommunication;

internal sealed class NfcDataStructureV3Handler : DirtyByteBankLocker
{
    internal NfcDataStructureV3Handler(INfcReaderSession adapter, ExtendedTagStore nfcDataStructureV3) : base(adapter, nfcDataStructureV3)
    {
    }
}
