/*
 * Declares the ALO minimum descriptor, a stateless BaseFeatures subclass implementing IFeatures
 * with fixed identifier, names and one value label, and no Values list.
 */
namespace Utility
{
    public class AdjustableLightOutputMinFeatures : BaseFeatures, IFeatures
    {
        public string FeatureId
        {
            get
            {
                return "ADJUSTABLE_LIGHT_OUTPUT_MIN";
            }
        }

        public string LongName
        {
            get
            {
                return "Adjustable Light Output Min";
            }
        }

        public string ShortName
        {
            get
            {
                return "ALO Min.";
            }
        }

        public string AloMinValue
        {
            get
            {
                return "ALO Min. Value";
            }
        }
    }
}
