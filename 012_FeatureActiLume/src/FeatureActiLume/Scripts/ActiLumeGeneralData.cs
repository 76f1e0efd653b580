namespace FeatureActiLume.Scripts
{
    /// <summary>
    /// Plain holder of the effect's settings; it checks nothing, so any int, including zero or
    /// negatives, is stored as given and callers must enforce ranges.
    /// </summary>
    public class ActiLumeGeneralData
    {
        public ActiLumeGeneralData()
        {}

        /// <summary>
        /// Every field starts at its default, so a new instance is disabled, not looping, not
        /// paused, with all numbers zero.
        /// </summary>
        int _intensity;
        int _duration;
        int _delay;
        bool _isEnabled;
        int _speed;
        int _radius;
        int _steps;
        int _phase;
        bool _isLooping;        
        bool _isPaused;

        internal int Intensity { get => _intensity; set => _intensity = value; }
        internal int Duration { get => _duration; set => _duration = value; }
        internal int Delay { get => _delay; set => _delay = value; }
        internal bool IsEnabled { get => _isEnabled; set => _isEnabled = value; }
        internal int Speed { get => _speed; set => _speed = value; }
        internal int Radius { get => _radius; set => _radius = value; }
        internal int Steps { get => _steps; set => _steps = value; }
        internal int Phase { get => _phase; set => _phase = value; }
        internal bool IsLooping { get => _isLooping; set => _isLooping = value; }
        internal bool IsPaused { get => _isPaused; set => _isPaused = value; }
    }
}
