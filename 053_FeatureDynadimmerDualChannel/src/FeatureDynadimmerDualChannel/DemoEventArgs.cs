/*
 * Event data that carries a single integer light level to subscribers.
 */
using System;

namespace FeatureDynadimmerDualChannel
{
    public class DemoEventArgs : EventArgs
    {
        #region Properties
        public int LightLevel { get; set; }
		#endregion
	}
}
