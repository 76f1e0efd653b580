/*
 * Holds one device's summary control together with its linked list of feature infos.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace MultiOne.Forms.FeaturesForm
{
    public class DeviceFeatureInfo
    {

        public Control Control { get; set; }
        public LinkedList<MultiOneFeatureInfo> Features { get; set; }
    }
}
