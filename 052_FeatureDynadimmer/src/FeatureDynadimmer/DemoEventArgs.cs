/*
 * Event data that carries one integer light level.
 */
using System;

namespace FeatureDynadimmer
{
	public class DemoEventArgs : EventArgs
	{
		public int LightLevel { get; set; }
	}
}
