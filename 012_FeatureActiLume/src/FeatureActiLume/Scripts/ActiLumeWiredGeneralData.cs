namespace FeatureActiLume.Scripts
{
    /// <summary>
    /// Mutable settings holder with no range checks. Each property maps to exactly one private
    /// field, and the field names do not match the property names.
    /// </summary>
    public class ActiLumeWiredGeneralData
    {
		private int _operationMode;
		private int _serverOpModeLocalTransitionTime;
		private int _static2TransitionTime;
		private int _operatingLevel;
		private int _automaticAdaptationMode;
		private bool _static2ModeActive;
		private bool _noPresenceMode;
		private int _colorTemperatureLockLevel;
		private int _statusRepo;
		private bool _isPresenceEnabled;
		private bool _isAutoAdaptationEnabled;


		/// <summary>
		/// Callers use the property names. Renaming a backing field does not change behaviour, but
		/// swapping two fields swaps the settings.
		/// </summary>
		internal int Brightness
		{
			get { return _operationMode; }
			set { _operationMode = value; }
		}
		internal int Warmth
		{
			get { return _serverOpModeLocalTransitionTime; }
			set { _serverOpModeLocalTransitionTime = value; }
		}
		/// <summary>
		/// Start and end times are separate integers. Nothing ties them together or keeps them
		/// within clock ranges.
		/// </summary>
		internal int StartHour
		{
			get { return _static2TransitionTime; }
			set { _static2TransitionTime = value; }
		}
		internal int StartMinute
		{
			get { return _operatingLevel; }
			set { _operatingLevel = value; }
		}
		internal int EndHour
		{
			get { return _automaticAdaptationMode; }
			set { _automaticAdaptationMode = value; }
		}
		internal bool IsScheduled
		{
			get { return _static2ModeActive; }
			set { _static2ModeActive = value; }
		}
		internal bool IsDimmed
		{
			get { return _noPresenceMode; }
			set { _noPresenceMode = value; }
		}
		internal int FadeDuration
		{
			get { return _colorTemperatureLockLevel; }
			set { _colorTemperatureLockLevel = value; }
		}
		internal int Saturation
		{
			get { return _statusRepo; }
			set { _statusRepo = value; }
		}
		internal bool IsAutoAdjust
		{
			get { return _isPresenceEnabled; }
			set { _isPresenceEnabled = value; }
		}
		internal bool IsLocked
		{
			get { return _isAutoAdaptationEnabled; }
			set { _isAutoAdaptationEnabled = value; }
		}
	}

}
