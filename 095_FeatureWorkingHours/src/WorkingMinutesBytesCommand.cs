/*
 * Variant of WorkingMinutesCommand that writes the value straight into the inherited memory bank,
 * not a command entry, and builds the bytes by shifting. The inherited WriteHours converts to
 * minutes first, so WriteHoursToNode receives minutes.
 */
using CommLayer;
using NetworkLayout;

internal class WorkingMinutesBytesCommand : WorkingMinutesCommand
{
    public WorkingMinutesBytesCommand(ICommunicationManager commManager) : base(commManager)
    {
    }

    protected override void WriteHoursToNode(int workingHours, NetworkNode node)
    {
        byte[] data = GetWorkingHoursArray(workingHours);

        UnlockMemoryBank(_workingHoursMemoryBank, node);
        WriteMemoryBank(_workingHoursMemoryBank, _workingHoursMemoryBankStartRelativeAddress, data, node);
        LockMemoryBank(_workingHoursMemoryBank, node);
    }

    private byte[] GetWorkingHoursArray(int value)
    {
        // Uses the same byte indices and shift counts that the inherited HandleMessage reads from.
        byte[] data = new byte[ConstantLookup.Get(6)];

        data[ConstantLookup.Get(2)] = (byte)(value >> ConstantLookup.Get(13));
        data[ConstantLookup.Get(1)] = (byte)(value >> ConstantLookup.Get(14));
        data[ConstantLookup.Get(0)] = (byte)value;

        return data;
    }
}
