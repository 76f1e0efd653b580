namespace FeatureClo
{
	/// <summary>
	/// Plain holder for a time and a dim level, with no limits applied.
	/// </summary>
	public class CloScene
	{
		public CloScene(int time, int dimLevel)
		{
			Time = time;
			DimLevel = dimLevel;
		}

		public int Time { get; set; }

		/// <summary>
		///     Holds the dimming value.
		/// </summary>
		public int DimLevel { get; set; }
	}
}
