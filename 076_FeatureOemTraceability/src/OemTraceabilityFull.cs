/*
 * Keeps all of OemTraceabilityWithUid's behaviour, including the device-UID flag, and reports its
 * own bank index.
 */
using CommLayer;
using Utility;

internal class OemTraceabilityFull : OemTraceabilityWithUid
{
    private const int ADD_INFO_LENGTH = 236;

    public OemTraceabilityFull(ICommunicationManager commManager)
        : base(commManager)
    {
    }

    protected override byte BankIndex => (byte)ConstantTable.qz(47);
}
