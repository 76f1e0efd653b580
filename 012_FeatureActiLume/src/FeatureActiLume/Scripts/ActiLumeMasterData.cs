using Utility;

namespace FeatureActiLume.Scripts
{
    /// <summary>
    /// Plain value holder: setters store any value as given with no range check, and the defaults
    /// are false and 0.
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
        /// Each property reads and writes the field in the same position above, so Channel holds
        /// _networkId, Interval _syncPeriod and Level _eventConnectRetry; keep both lists in step
        /// when adding or reordering.
        /// </summary>
        internal bool Enabled { get { return _operationalMode; } set { _operationalMode = value; } }
        internal int  Channel { get { return _networkId; } set { _networkId = value; } }
        internal int  Interval { get { return _syncPeriod; } set { _syncPeriod = value; } }
        internal int  Timeout { get { return _syncBurst; } set { _syncBurst = value; } }
        internal int  Retries { get { return _slotPeriod; } set { _slotPeriod = value; } }
        internal int  Priority { get { return _eventAllocation; } set { _eventAllocation = value; } }
        internal int  Level { get { return _eventConnectRetry; } set { _eventConnectRetry = value; } }
    }

    public class ActiLumeWirelessModeGeneralData
    {
        private int m_worstCaseOperationPeriod;

        private int m_timeBetweenPacketResend;

        private int m_maxRetryCount;

        private int m_maxMissingData;

        private int m_intraSyncPeriod;

        private int m_hopChannel;

        /// <summary>
        /// Red through Duration map in order onto the six fields above, so Red holds
        /// m_worstCaseOperationPeriod and Duration holds m_hopChannel.
        /// </summary>
        internal int Red { get { return m_worstCaseOperationPeriod; } set { m_worstCaseOperationPeriod = value; } }

        internal int Green { get { return m_timeBetweenPacketResend; } set { m_timeBetweenPacketResend = value; } }

        internal int Blue { get { return m_maxRetryCount; } set { m_maxRetryCount = value; } }

        internal int Brightness { get { return m_maxMissingData; } set { m_maxMissingData = value; } }

        internal int Speed { get { return m_intraSyncPeriod; } set { m_intraSyncPeriod = value; } }

        internal int Duration { get { return m_hopChannel; } set { m_hopChannel = value; } }
    }
    public class ActiLumeWirelessModeGroupData
    {
        private int _secondsEverySlot = 0;

        /// <summary>
        /// GroupIndex is stored in _secondsEverySlot and starts at 0 until it is set.
        /// </summary>
        internal int GroupIndex { get { return _secondsEverySlot; } set { _secondsEverySlot = value; } }
    }
}
