/*
 * Reads and writes a node's occupancy and daylight settings, which are held in two memory banks:
 * nq(13) holds four timing bytes and nq(14) holds three flag bytes.
 * OnReadOccupancyDaylightSettings starts a fresh OccupancySettings and requests both banks.
 * HandleSettingsMessage sorts incoming messages by their DC into that object and passes all seven
 * values to de once both halves are marked ready. WriteSettingsBanks uses the same byte positions
 * as the reader, so the two layouts must stay in step.
 */
using CommLayer;
using CommLayerInterface;
using DeviceLayerInterface;
using System.Collections.Generic;
using NetworkLayout;
using Utility;

internal partial class OccupancyDaylightMemory : e
{
    internal OccupancyDaylightMemory(ICommunicationManager commManager) : base(commManager)
    {
    }

    /// <summary>
    /// Each call returns a new list holding the two bank numbers that the read and write methods
    /// use.
    /// </summary>
    public override List<ushort> UsedMemoryBanks()
    {
        return new List<ushort> { (ushort)ConstantTable.nq(13), (ushort)ConstantTable.nq(14) };
    }

    protected override void OnReadOccupancyDaylightSettings(NetworkNode node)
    {
        // A new object starts with both ready flags false, so values left from an earlier read
        // cannot complete this one.
        _occupancyDaylightData = new OccupancySettings();
        base.ReadMemoryBank((ushort)ConstantTable.nq(13), (byte)ConstantTable.nq(7), (byte)ConstantTable.nq(7), de, node);
        base.ReadMemoryBank((ushort)ConstantTable.nq(14), (byte)ConstantTable.nq(7), (byte)ConstantTable.nq(6), de, node);
    }

    protected override void WriteSettingsBanks(int holdTime, int prolongTime, int graceFading,
        int backgroundLightLevel, bool ledIndicator, bool occupancy, bool daylightBasedControl, NetworkNode node)
    {
        var data = new byte[ConstantTable.nq(7)];
        // The cast to byte keeps only the low eight bits, so a holdTime of 300 is stored as 44.
        data[ConstantTable.nq(2)] = (byte)holdTime;
        data[ConstantTable.nq(0)] = (byte)prolongTime;
        data[ConstantTable.nq(1)] = (byte)graceFading;
        data[ConstantTable.nq(6)] = (byte)backgroundLightLevel;
        // Each bank is unlocked, written and then locked, in that order, before the next bank is
        // touched.
        base.UnlockMemoryBank((ushort)ConstantTable.nq(13), node);
        base.WriteMemoryBank((ushort)ConstantTable.nq(13), (byte)ConstantTable.nq(7), data, node);
        base.LockMemoryBank((ushort)ConstantTable.nq(13), node);
        data = new byte[ConstantTable.nq(6)];
        // A true value is written as nq(0) and a false value as nq(2); HandleSettingsMessage
        // decodes only nq(0) as true, so any other byte reads back as false.
        data[ConstantTable.nq(2)] = (byte)(ledIndicator ? ConstantTable.nq(0) : ConstantTable.nq(2));
        data[ConstantTable.nq(0)] = (byte)(occupancy ? ConstantTable.nq(0) : ConstantTable.nq(2));
        data[ConstantTable.nq(1)] = (byte)(daylightBasedControl ? ConstantTable.nq(0) : ConstantTable.nq(2));
        base.UnlockMemoryBank((ushort)ConstantTable.nq(14), node);
        base.WriteMemoryBank((ushort)ConstantTable.nq(14), (byte)ConstantTable.nq(7), data, node);
        base.LockMemoryBank((ushort)ConstantTable.nq(14), node);
    }

    protected override void HandleSettingsMessage(CommunicationMessage message)
    {
        // A message with any other DC stores nothing but still reaches the readiness check below.
        if (message.DC == ConstantTable.nq(13))
        {
            // These indexes are the same positions WriteSettingsBanks fills for bank nq(13),
            // although the fields are read here in a different line order.
            var holdTime = message.Data[ConstantTable.nq(2)];
            var graceFading = message.Data[ConstantTable.nq(1)];
            var prolongTime = message.Data[ConstantTable.nq(0)];
            var backgroundLightLevel = message.Data[ConstantTable.nq(6)];
            _occupancyDaylightData.ApplyTimingSettings(holdTime, prolongTime, graceFading, backgroundLightLevel);
        }
        else if (message.DC == ConstantTable.nq(14))
        {
            var ledIndicator = message.Data[ConstantTable.nq(2)] == ConstantTable.nq(0);
            var occupancy = message.Data[ConstantTable.nq(0)] == ConstantTable.nq(0);
            var daylightBasedControl = message.Data[ConstantTable.nq(1)] == ConstantTable.nq(0);
            _occupancyDaylightData.ApplyFlagSettings(ledIndicator, occupancy, daylightBasedControl);
        }
        // Both flags stay set after the first complete pair, so every later settings message calls
        // de again with whatever values are stored.
        if (_occupancyDaylightData.TimingsReady)
        {
            if (_occupancyDaylightData.FlagsReady)
            {
                de(_occupancyDaylightData.HoldTime, _occupancyDaylightData.ProlongTime, _occupancyDaylightData.GraceFading,
                    _occupancyDaylightData.BackgroundLightLevel, _occupancyDaylightData.LedIndicator, _occupancyDaylightData.Occupancy,
                    _occupancyDaylightData.DaylightBasedControl);
            }
        }
    }

    /// <summary>
    /// Collects the two halves of a read: each Apply method overwrites its own values and sets its
    /// own ready flag. Only replacing the object clears those flags.
    /// </summary>
    internal class OccupancySettings
    {
        public int HoldTime
        {
            get;
            private set;
        }

        public int ProlongTime
        {
            get;
            private set;
        }

        public int GraceFading
        {
            get;
            private set;
        }

        public int BackgroundLightLevel
        {
            get;
            private set;
        }

        public bool LedIndicator
        {
            get;
            private set;
        }

        public bool Occupancy
        {
            get;
            private set;
        }

        public bool DaylightBasedControl
        {
            get;
            private set;
        }

        public bool TimingsReady
        {
            get;
            private set;
        }

        public bool FlagsReady
        {
            get;
            private set;
        }

        public void ApplyTimingSettings(int holdTime, int prolongTime, int graceFading, int backgroundLightLevel)
        {
            HoldTime = holdTime;
            ProlongTime = prolongTime;
            BackgroundLightLevel = backgroundLightLevel;
            GraceFading = graceFading;
            // Readiness is set by comparing nq(0) with zero, the same test that ApplyFlagSettings
            // uses for FlagsReady.
            TimingsReady = ConstantTable.nq(0) != 0;
        }

        public void ApplyFlagSettings(bool ledIndicator, bool occupancy, bool daylightBasedControl)
        {
            LedIndicator = ledIndicator;
            Occupancy = occupancy;
            DaylightBasedControl = daylightBasedControl;
            FlagsReady = ConstantTable.nq(0) != 0;
        }
    }
}
