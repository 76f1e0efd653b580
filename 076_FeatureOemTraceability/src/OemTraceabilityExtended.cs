/*
 * Behaves like OemTraceabilityBase in every read and write and differs only in the bank index it
 * reports.
 */
using CommLayer;
using CommLayerInterface;
using NetworkLayout;
using Utility;

internal class OemTraceabilityExtended : OemTraceabilityBase
{
    private const int ADD_INFO_LENGTH = 81;

    public OemTraceabilityExtended(ICommunicationManager commManager)
        : base(commManager)
    {
    }

    protected override byte BankIndex => (byte)ConstantTable.qz(26);
}
