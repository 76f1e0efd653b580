using CommLayer;
using CommLayerInterface;
using NetworkLayout;
using System;
using System.Collections.Generic;

/// <summary>
/// Downstream messages for the occupancy and daylight settings on a node
/// </summary>
internal class OccupancyDaylightNode : OccupancyDaylightScript
{
    OccupancyDaylightData occupancyDaylightData;

    internal OccupancyDaylightNode(ICommunicationManager commManager) : base(commManager)
    {
    }

    /// <summary>
    /// Both banks here are the ones read in _RequestStatus and written in ApplySettings.
    /// </summary>
    public override List<UInt16> UsedMemoryBanks()
    {
        return new List<UInt16> { (UInt16)Constants.nq(13), (UInt16)Constants.nq(14) };
    }

    /// <summary>
    /// Request the current status of the occupancy and daylight settings  
    /// </summary>
    /// <param name="node">Node to read from</param>
    protected override void OnReadOccupancyDaylightSettings(NetworkNode node)
    {
        // A fresh data object per request clears IsLoaded and IsUpdated, so values from an earlier
        // read never mix with this one.
        occupancyDaylightData = new OccupancyDaylightData();

        ReadMemoryBank((UInt16)Constants.nq(13), (byte)Constants.nq(7), (byte)Constants.nq(7), HandleMessage, node);
        ReadMemoryBank((UInt16)Constants.nq(14), (byte)Constants.nq(7), (byte)Constants.nq(6), HandleMessage, node);
    }

    /// <summary>
    /// Set the occupancy and daylight settings
    /// </summary>
    /// <param name="holdTime">Occupancy hold time</param>
    /// <param name="prolongTime">Occupancy prolong time</param>        
    /// <param name="graceFading">Grace fading</param>
    /// <param name="backgroundLightLevel">Daylight background light level</param>  
    /// <param name="ledIndicator">Occupancy sensor LED indicator</param>
    /// <param name="occupancy">Occupancy detection</param>
    /// <param name="daylightBasedControl">Daylight based control</param>        
    /// <param name="node">Node to configure</param>
    protected override void ApplySettings(int holdTime, int prolongTime, int graceFading, int backgroundLightLevel, bool ledIndicator, bool occupancy, bool daylightBasedControl, NetworkNode node)
    {
        byte[] setData = new byte[Constants.nq(7)];

        // Each value is truncated to one byte by the cast, so a setting above 255 wraps; for
        // example 300 is stored as 44.
        setData[Constants.nq(2)] = (byte)holdTime;
        setData[Constants.nq(0)] = (byte)prolongTime;
        setData[Constants.nq(1)] = (byte)graceFading;
        setData[Constants.nq(6)] = (byte)backgroundLightLevel;

        // Each bank is unlocked before its write and locked again right after, and the second bank
        // is handled only after the first is locked again.
        UnlockMemoryBank((UInt16)Constants.nq(13), node);
        WriteMemoryBank((UInt16)Constants.nq(13), (byte)Constants.nq(7), setData, node);
        LockMemoryBank((UInt16)Constants.nq(13), node);

        // The second bank uses a shorter buffer; slots not set below stay zero.
        setData = new byte[Constants.nq(6)];

        // The flag encoding is inverted from the usual bool cast: true is written as
        // Constants.nq(0) and false as Constants.nq(2), matching the check used when reading.
        setData[Constants.nq(2)] = (byte)(ledIndicator == true ? Constants.nq(0) : Constants.nq(2));
        setData[Constants.nq(0)] = (byte)(occupancy == true ? Constants.nq(0) : Constants.nq(2));
        setData[Constants.nq(1)] = (byte)(daylightBasedControl == true ? Constants.nq(0) : Constants.nq(2));

        UnlockMemoryBank((UInt16)Constants.nq(14), node);
        WriteMemoryBank((UInt16)Constants.nq(14), (byte)Constants.nq(7), setData, node);
        LockMemoryBank((UInt16)Constants.nq(14), node);
    }

    /// <summary>
    /// Messages from downstream for the current status of the occupancy and daylight settings
    /// </summary>
    /// <param name="message">Incoming message from the port</param>
    protected override void HandleMessage(CommunicationMessage message)
    {
        // A reply is routed by the bank it came from; a message from any other bank changes no
        // data but still runs the completeness check below.
        if (message.DC == Constants.nq(13))
        {
            int holdTime = message.Data[Constants.nq(2)];
            int prolongTime = message.Data[Constants.nq(0)];
            int graceFading = message.Data[Constants.nq(1)];
            int daylightBackgroundLightLevel = message.Data[Constants.nq(6)];

            occupancyDaylightData.SetTimings(holdTime, prolongTime, graceFading, daylightBackgroundLightLevel);
        }

        if (message.DC == Constants.nq(14))
        {
            // Any byte other than Constants.nq(0) reads as false, so a value the write path never
            // produces still shows as disabled.
            bool ledIndicator = message.Data[Constants.nq(2)] == Constants.nq(0);
            bool occupancy = message.Data[Constants.nq(0)] == Constants.nq(0);
            bool dayLightControl = message.Data[Constants.nq(1)] == Constants.nq(0);

            occupancyDaylightData.SetFlags(ledIndicator, occupancy, dayLightControl);
        }

        // The row is added only once both banks have been parsed; the two replies may arrive in
        // either order, so checking after each one catches whichever comes last.
        if (occupancyDaylightData.IsLoaded == true)
        {
            if (occupancyDaylightData.IsUpdated == true)
            {
                AddSettingsRow(occupancyDaylightData.HoldTime, 
                    occupancyDaylightData.ProlongTime, 
                    occupancyDaylightData.GraceFading, 
                    occupancyDaylightData.BackgroundLightLevel, 
                    occupancyDaylightData.LedIndicator, 
                    occupancyDaylightData.Occupancy, 
                    occupancyDaylightData.DaylightBasedControl);
            }
        }
    }

    /// <summary>
    /// Holds one read of both banks; IsLoaded marks the timings bank and IsUpdated marks the flags
    /// bank.
    /// </summary>
    internal class OccupancyDaylightData
    {
        /// <summary>
        /// Set the occupancy and daylight timings
        /// </summary>
        /// <param name="holdTime">Occupancy hold time</param>
        /// <param name="prolongTime">Occupancy prolong time</param>
        /// <param name="graceFading">Grace fading</param>
        /// <param name="backgroundLightLevel">Daylight background light level</param>
        public void SetTimings(int holdTime, int prolongTime, int graceFading, int backgroundLightLevel)
        {
            HoldTime = holdTime;
            ProlongTime = prolongTime;
            GraceFading = graceFading;
            BackgroundLightLevel = backgroundLightLevel;
            // Setting this marks the timings bank as received; it is never cleared on this object.
            IsLoaded = true;
        }

        /// <summary>
        /// Set the occupancy daylight flags
        /// </summary>
        /// <param name="ledIndicator">Occupancy sensor LED indicator</param>
        /// <param name="occupancy">Occupancy detection</param>
        /// <param name="daylightBasedControl">Daylight based control</param>
        public void SetFlags(bool ledIndicator, bool occupancy, bool daylightBasedControl)
        {
            LedIndicator = ledIndicator;
            Occupancy = occupancy;
            DaylightBasedControl = daylightBasedControl;
            // Setting this marks the flags bank as received; it is never cleared on this object.
            IsUpdated = true;
        }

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

        /// <summary>
        /// Determines if the occupancy daylight timings have been populated
        /// </summary>
        public bool IsLoaded
        {
            get;
            private set;
        }

        /// <summary>
        /// Determines if the occupancy daylight flags have been populated
        /// </summary>
        public bool IsUpdated
        {
            get;
            private set;
        }
    }
}
