/*
 * Declares the active-cooling descriptor, a stateless BaseFeatures subclass implementing IFeatures
 * whose getters return fixed text: an identifier, names, a comma-separated Values list and one
 * label per setting.
 */
namespace Utility
{
    public class ActiveCoolingFeatures : BaseFeatures, IFeatures
    {
        public string FeatureId
        {
            get
            {
                return "ACTIVE_COOLING_CONTROL";
            }
        }

        public string LongName
        {
            get
            {
                return "Active Cooling";
            }
        }

        /// <summary>
        /// ShortName equals LongName, so this feature has no shorter form.
        /// </summary>
        public string ShortName
        {
            get
            {
                return "Active Cooling";
            }
        }

        public string Values
        {
            get
            {
                // Seven entries; StartPoint, MaxPoint, MinLevel, FanLevel, Resistance and Beta
                // each return the text of one of these entries.
                return "Start,Max,Min,Fan Level,Fan Level temp.,Resistance,Beta";
            }
        }

        public string StartPoint
        {
            get
            {
                return "Start";
            }
        }

        public string MaxPoint
        {
            get
            {
                return "Max";
            }
        }

        public string MinLevel
        {
            get
            {
                return "Min";
            }
        }

        public string FanLevel
        {
            get
            {
                return "Fan Level";
            }
        }

        public string FanTemp
        {
            get
            {
                return "Fan level temp.";
            }
        }

        public string Resistance
        {
            get
            {
                return "Resistance";
            }
        }

        public string Beta
        {
            get
            {
                return "Beta";
            }
        }
    }
}
