/*
 * Three plain holders keep wireless settings in private fields behind internal get/set properties,
 * with no validation and no logic linking them. Any code in the same assembly can read or write
 * each value in any order, and nothing is shared between the classes or between instances.
 */
using Utility;

namespace FeatureActiLume.Scripts
{
    /// <summary>
    /// Each instance holds one set of general wireless values, which read false and zero until they
    /// are assigned.
    /// </summary>
    public class ActiLumeWirelessGeneralData
    {
        private bool              _operationalMode;
        private int               _networkId;
        private int               _syncPeriod;
        private int               _syncBurst;
        private int               _slotPeriod;
        private int               _eventAllocation;
        private int               _eventConnectRetry;
        /// <summary>
        /// Property names differ from the fields they wrap: Enabled reads _operationalMode, Channel
        /// reads _networkId, Interval reads _syncPeriod, Timeout reads _syncBurst, Retries reads
        /// _slotPeriod, Priority reads _eventAllocation and Level reads _eventConnectRetry, so
        /// trace a stored value by its field name.
        /// </summary>
        internal bool Enabled { get { return _operationalMode; } set { _operationalMode = value; } }
        internal int  Channel { get { return _networkId; } set { _networkId = value; } }
        internal int  Interval { get { return _syncPeriod; } set { _syncPeriod = value; } }
        internal int  Timeout { get { return _syncBurst; } set { _syncBurst = value; } }
        internal int  Retries { get { return _slotPeriod; } set { _slotPeriod = value; } }
        internal int  Priority { get { return _eventAllocation; } set { _eventAllocation = value; } }
        internal int  Level { get { return _eventConnectRetry; } set { _eventConnectRetry = value; } }
    }

    /// <summary>
    /// All six integers are zero on a new instance, and every setter stores any int as given,
    /// negatives included.
    /// </summary>
    public class ActiLumeWirelessModeGeneralData
    {
        private int m_holdTimer;

        private int m_prolongTimer;

        private int m_lightStatus;

        private int m_backgroundLevel;

        private int m_calibratedSetpoint;

        private int m_retentionTime;

        /// <summary>
        /// HoldTimer through RetentionTime map in order onto the six fields above, so HoldTimer holds
        /// m_holdTimer and RetentionTime holds m_retentionTime.
        /// </summary>
        internal int HoldTimer { get { return m_holdTimer; } set { m_holdTimer = value; } }

        internal int ProlongTimer { get { return m_prolongTimer; } set { m_prolongTimer = value; } }

        internal int LightStatus { get { return m_lightStatus; } set { m_lightStatus = value; } }

        internal int BackgroundLevel { get { return m_backgroundLevel; } set { m_backgroundLevel = value; } }

        internal int CalibratedSetpoint { get { return m_calibratedSetpoint; } set { m_calibratedSetpoint = value; } }

        internal int RetentionTime { get { return m_retentionTime; } set { m_retentionTime = value; } }
    }
    /// <summary>
    /// Holds one integer per instance, and the setter accepts any value without a range check.
    /// </summary>
    public class ActiLumeWirelessModeGroupData
    {
        private int _occupancyMode = 0;

        /// <summary>
        /// OccupancyMode is stored in _occupancyMode and starts at 0 until it is set.
        /// </summary>
        internal int OccupancyMode { get { return _occupancyMode; } set { _occupancyMode = value; } }
    }
}
