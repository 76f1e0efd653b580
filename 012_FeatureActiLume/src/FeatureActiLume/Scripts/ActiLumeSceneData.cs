/*
 * Holds a scene's dim level and two daylight flags, readable and writable only from code in the
 * same assembly.
 */
namespace FeatureActiLume.Scripts
{
    public class ActiLumeSceneData
    {
		/// <summary>
		/// Starts at 0 until set, and no range is enforced.
		/// </summary>
		private int _dimLevel;
		private bool _enableDaylight;
		private bool _overrideDaylight;

		internal int DimLevel
		{
			get { return _dimLevel; } 
			set { _dimLevel = value; }
		}

		internal bool EnableDaylight
		{
			get { return _enableDaylight; }
			set { _enableDaylight = value; }
		}

		internal bool OverrideDaylight
		{
			get { return _overrideDaylight; }
			set { _overrideDaylight = value; }
		}


	}

}
