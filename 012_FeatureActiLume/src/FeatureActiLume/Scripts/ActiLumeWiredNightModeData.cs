/*
 * Stores three night-mode integers with no validation; each starts at 0 and is reachable only from
 * the same assembly.
 */
namespace FeatureActiLume.Scripts
{
    public class ActiLumeWiredNightModeData
    {
		private int _holdTime;
		private int _backgroundLevel; 
		private int _prolongTime;

		internal int HoldTime
		{
			get { return _holdTime; }
			set { _holdTime = value; }
		}

		internal int BackgroundLevel
		{
			get { return _backgroundLevel; }
			set { _backgroundLevel = value; }
		}
		internal int ProlongTime
		{
			get { return _prolongTime; }
			set { _prolongTime = value; }
		}
	}

}
