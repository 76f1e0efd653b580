/*
 * Gives display labels for occupancy mode values; each read builds a new dictionary keyed 0 to 2,
 * the range the view model sets from version 2.
 */
using System.Collections.Generic;

namespace FeatureOccupancyDaylight
{
    public static class OccupancyDaylightViewModelDefaults
    {
        public static Dictionary<byte, string> OccupancyModes
        {
            get
            {
                var tempDictionary = new Dictionary<byte, string>();
                    
                tempDictionary.Add(0, Strings.OccupancyModeTwoLabel);
                tempDictionary.Add(1, Strings.OccupancyModeZeroLabel);
                tempDictionary.Add(2, Strings.OccupancyModeOneLabel);
                                
                return tempDictionary;
            }
        } 
    }
}
