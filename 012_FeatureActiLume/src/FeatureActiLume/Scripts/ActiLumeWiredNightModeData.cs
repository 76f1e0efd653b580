namespace FeatureActiLume.Scripts
{
    /// <summary>
    /// Night-mode values are stored unvalidated and default to 0 until set.
    /// </summary>
    public class ActiLumeWiredNightModeData
    {
		private int _nightModeLevel;
		private int _nightModeMemory; 
		private int _nightModeTransitionTime;

		internal int Intensity
		{
			get { return _nightModeLevel; }
			set { _nightModeLevel = value; }
		}

		internal int Duration
		{
			get { return _nightModeMemory; }
			set { _nightModeMemory = value; }
		}
		internal int Offset
		{
			get { return _nightModeTransitionTime; }
			set { _nightModeTransitionTime = value; }
		}
	}

}
