using System;

/// <summary>
/// Writes each setting straight into user memory bank 5 instead of sending light-control
/// configuration commands, reusing the reader's refresh and parse logic.
/// </summary>
class LightingBankWriter : LightingBankReader
{
    internal LightingBankWriter(CommLayer.ICommunicationManager commManager) : base(commManager)
    {
    }

    protected override void ApplyLevel(int emergencyLevel, NetworkLayout.NetworkNode node)
    {
        var memoryData = new byte[1];
        // Convert.ToByte throws OverflowException for a level below 0 or above 255, before the
        // bank is unlocked.
        memoryData[0] = Convert.ToByte(emergencyLevel);
        // The bank is unlocked only for the single write and locked again right after; a throw in
        // the write skips the lock.
        UnlockMemoryBank(5/*User memory*/, node);
        WriteMemoryBank(5/*User memory*/, 4/*Emergency level*/, memoryData, node);
        LockMemoryBank(5/*User memory*/, node);
    }

    protected override void ApplyDimming(bool dimmingEnabled, NetworkLayout.NetworkNode node)
    {
        var memoryData = new byte[1];
        memoryData[0] = Convert.ToByte(dimmingEnabled ? 1 : 0);
        UnlockMemoryBank(5/*User memory*/, node);
        WriteMemoryBank(5/*User memory*/, 6/*Dimming Enabled*/, memoryData, node);
        LockMemoryBank(5/*User memory*/, node);
    }

    protected override void ApplyEnabled(bool featureEnabled, NetworkLayout.NetworkNode node)
    {
        var memoryData = new byte[1];
        memoryData[0] = Convert.ToByte(featureEnabled ? 1 : 0);
        UnlockMemoryBank(5/*User memory*/, node);
        WriteMemoryBank(5/*User memory*/, 7/*Feature Enabled*/, memoryData, node);
        LockMemoryBank(5/*User memory*/, node);
    }
}
