namespace FeatureActiLume.Scripts
{
    /// <summary>
    /// Plain holder of the general settings; it checks nothing, so any int, including zero or
    /// negatives, is stored as given and callers must enforce ranges.
    /// </summary>
    public class ActiLumeGeneralData
    {
        public ActiLumeGeneralData()
        {}

        /// <summary>
        /// Every field starts at its default, so a new instance has every flag off and all
        /// numbers zero.
        /// </summary>
        int _region;
        int _applicationMode;
        int _calibratedSetpoint;
        bool _sendHvacMessages;
        int _fadeTime;
        int _irChannel;
        int _occupancySharing;
        int _daliConfiguration;
        bool _burnIn;        
        bool _walkTest;

        internal int Region { get => _region; set => _region = value; }
        internal int ApplicationMode { get => _applicationMode; set => _applicationMode = value; }
        internal int CalibratedSetpoint { get => _calibratedSetpoint; set => _calibratedSetpoint = value; }
        internal bool SendHvacMessages { get => _sendHvacMessages; set => _sendHvacMessages = value; }
        internal int FadeTime { get => _fadeTime; set => _fadeTime = value; }
        internal int IrChannel { get => _irChannel; set => _irChannel = value; }
        internal int OccupancySharing { get => _occupancySharing; set => _occupancySharing = value; }
        internal int DaliConfiguration { get => _daliConfiguration; set => _daliConfiguration = value; }
        internal bool BurnIn { get => _burnIn; set => _burnIn = value; }
        internal bool WalkTest { get => _walkTest; set => _walkTest = value; }
    }
}
