using DeviceLayerInterface;
using FeatureActiLume.ViewModel;
using System;
using FeatureGenerics;

namespace FeatureActiLume
{
    /// <summary>
    /// Helper class for the FeatureActiLume Feature.
    /// </summary>
    public static class FeatureActiLumeUtility
    {
        /// <summary>
        /// Method that validates that a value is within a certain range (inner range included and outer range included).
        /// </summary>
        /// <param name="parameterName">Parameter name.</param>
        /// <param name="value">Value that will be evaluated.</param>
        /// <param name="innerRange">Inner required value for the range.</param>
        /// <param name="outerRange">Outer value for the range.</param>
        public static void ValidateValueIsWithinRange(string parameterName, int value, int innerRange, int outerRange)
        {
            // Both bounds are inclusive. With range 1 to 10, the values 1 and 10 pass, while 0 and
            // 11 throw and the message shows "1-10".
            if (value < innerRange || value > outerRange)
                throw new ArgumentException(string.Format(FeatureGenericStrings.Script_FeatureValueNotWithinRange, parameterName, string.Format("{0}-{1}", innerRange, outerRange)));
        }
    }
}
