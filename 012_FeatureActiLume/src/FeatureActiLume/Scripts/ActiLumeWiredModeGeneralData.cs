namespace FeatureActiLume.Scripts
{
    /// <summary>
    /// Plain holder with no checks: every setter stores its value as given, and unset fields stay 0
    /// or false. Each property reads and writes exactly one field, so a maintainer must follow the
    /// field name, not the property name.
    /// </summary>
    public class ActiLumeWiredModeGeneralData
    {
        private int lidDetectionThreshold;
        private int lidDetectionCount;
        private int wearDetectionThreshold;
        private int wearDetectionCount;
        private int lowTempThreshold;
        private int lowTempCnt;
        private int highTempThreshold;
        private int highTempCnt;
        private bool MoreDataExist;
        private int sensorDataBytesCountToFollow;
        private byte factoryReset;

        /// <summary>
        /// Brightness, Speed, Delay and Duration map to lidDetectionThreshold, lidDetectionCount,
        /// wearDetectionThreshold and wearDetectionCount, in that order.
        /// </summary>
        internal int Brightness
        {
            get { return this.lidDetectionThreshold; }
            set { this.lidDetectionThreshold = value; }
        }

        internal int Speed
        {
            get { return this.lidDetectionCount; }
            set { this.lidDetectionCount = value; }
        }

        internal int Delay
        {
            get { return this.wearDetectionThreshold; }
            set { this.wearDetectionThreshold = value; }
        }

        internal int Duration
        {
            get { return this.wearDetectionCount; }
            set { this.wearDetectionCount = value; }
        }

        /// <summary>
        /// Red, Green, Blue and Temperature map to lowTempThreshold, lowTempCnt, highTempThreshold
        /// and highTempCnt.
        /// </summary>
        internal int Red
        {
            get { return this.lowTempThreshold; }
            set { this.lowTempThreshold = value; }
        }

        internal int Green
        {
            get { return this.lowTempCnt; }
            set { this.lowTempCnt = value; }
        }

        internal int Blue
        {
            get { return this.highTempThreshold; }
            set { this.highTempThreshold = value; }
        }

        internal int Temperature
        {
            get { return this.highTempCnt; }
            set { this.highTempCnt = value; }
        }

        /// <summary>
        /// IsEnabled is backed by MoreDataExist.
        /// </summary>
        internal bool IsEnabled
        {
            get { return this.MoreDataExist; }
            set { this.MoreDataExist = value; }
        }

        /// <summary>
        /// Timeout is backed by sensorDataBytesCountToFollow.
        /// </summary>
        internal int Timeout
        {
            get { return this.sensorDataBytesCountToFollow; }
            set { this.sensorDataBytesCountToFollow = value; }
        }

        /// <summary>
        /// Mode is a byte, backed by factoryReset.
        /// </summary>
        internal byte Mode
        {
            get { return this.factoryReset; }
            set { this.factoryReset = value; }
        }
    }
}
