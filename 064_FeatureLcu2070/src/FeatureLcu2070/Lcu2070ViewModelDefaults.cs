/*
 * Supplies the table of group-setting codes and their labels, from which the view model takes its
 * range and default values.
 */
using System.Collections.Generic;


namespace FeatureLcu2070
{
    public static class Lcu2070ViewModelDefaults
    {
        public static Dictionary<byte, string> GroupSettings
        {
            get
            {
                // A new dictionary is built on every access, so a caller can alter the returned
                // one without affecting later reads.
                Dictionary<byte, string> allChannels = new Dictionary<byte, string>
                {
                                   {0, "Nothing"},
                                   {1, "Start"},
                                   {3, "Ped Clearance(Overlap Green)"},
                                   {4, "Pedestrian Clearance (Overlap Clear)"},
                                   {2, "Min.Green One-Extra Yellow"},
                                   {9, "Non-Included Phase(1s)" }

                };

                return allChannels;
            }
        }
    }
}
