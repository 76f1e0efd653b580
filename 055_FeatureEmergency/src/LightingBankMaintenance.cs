/// <summary>
/// Same direct bank writes as LightingBankWriter, but the level is cast unchecked, so 256 is stored
/// as 0 instead of throwing.
/// </summary>
class LightingBankMaintenance : LightingBankReader
{
    internal LightingBankMaintenance(CommLayer.ICommunicationManager commManager) : base(commManager)
    {
    }

    protected override void ApplyLevel(int emergencyLevel, NetworkLayout.NetworkNode node)
    {
        UnlockMemoryBank(5/*User Memory*/, node);
        WriteMemoryBank(5/*User Memory*/, 4/*Emergency level memory*/, new byte[]{ (byte)emergencyLevel }, node);
        LockMemoryBank(5/*User Memory*/, node);
    }

    protected override void ApplyDimming(bool dimmingEnabled, NetworkLayout.NetworkNode node)
    {
        UnlockMemoryBank(5/*User Memory*/, node);
        WriteMemoryBank(5/*User Memory*/, 6/*Dimming Enabled memory*/, new byte[] { Utility.Conversion.ToByte(dimmingEnabled)}, node);
        LockMemoryBank(5/*User Memory*/, node);
    }

    protected override void ApplyEnabled(bool featureEnabled, NetworkLayout.NetworkNode node)
    {
        UnlockMemoryBank(5/*User Memory*/, node);
        WriteMemoryBank(5/*User Memory*/, 7/*Feature Enabled memory*/, new byte[] { Utility.Conversion.ToByte(featureEnabled) }, node);
        LockMemoryBank(5/*User Memory*/, node);
    }
}
