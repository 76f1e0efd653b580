/*
 * Maps the current value onto a PWM width by linear interpolation between calibration points. It
 * first scales the value by ALO when that is enabled and then clamps it to the point range. It
 * finds the nearest point at or below and the first point above, and interpolates between their
 * paired PWM widths.
 */
using System.Linq;

namespace FeatureAoc
{
    public static class AocUtility
    {
        public static int CalculatePwmWidthValue(AocViewModelData model)
        {
            // Too few points in either list, or zero points, leaves the stored PwmWidth unchanged.
            if (model.AocValues.Count < model.NumberOfPoints ||
                model.PwmWidthValues.Count < model.NumberOfPoints ||
                model.NumberOfPoints == 0)
            {
                return model.PwmWidth;
            }

            int current_MA = System.Convert.ToInt32(model.AocValue.Value);

            // AloValue is read as thousandths: 500 scales an AocValue of 150 to 75.
            if (model.AloEnabled && model.AloValue > 0)
            {
                current_MA = System.Convert.ToInt32(model.AocValue.Value*(model.AloValue/1000m));
            }

            int endOfGraph = model.AocValues.Max();
            int startOfGraph = model.AocValues.Min();

            // Below the smallest point clamps up to it, and at or above the largest clamps down to
            // it; other values pass unchanged.
            switch (current_MA)
            {
                case int x when (x < startOfGraph):
                    current_MA = startOfGraph;
                    break;

                case int x when (x >= endOfGraph):
                    current_MA = endOfGraph;
                    break;

                case int x when (x < endOfGraph):
                    break;

                default:
                    break;
            }

            var closeBelowAocValue =
                model.AocValues
                .Take(model.NumberOfPoints)
                .LastOrDefault(x => x <= current_MA);

            var closeAboveAocValue =
                model.AocValues
                .Take(model.NumberOfPoints)
                .FirstOrDefault(x => x > current_MA);

            // A not-found (-1) or first-point index both become 0.
            int pwmWidth = (model.AocValues.FindIndex(x => x == closeBelowAocValue) > 0) ? model.AocValues.FindIndex(x => x == closeBelowAocValue) : 0;

            int pwmWidthLimit = (model.AocValues.FindIndex(x => x == closeAboveAocValue) <= 0) ? model.AocValues.Count - 1 : model.AocValues.FindIndex(x => x == closeAboveAocValue);

            var closeBelowPwmWidth = model.PwmWidthValues[pwmWidth];
            var closeAbovePwmWidth = model.PwmWidthValues[pwmWidthLimit];

            // Multiplying before the integer division keeps precision. For points [100,200,300]
            // with widths [10,20,30] and a value of 150: (150-100)*(20-10)/(200-100)+10 = 15.
            return (current_MA - closeBelowAocValue)*(closeAbovePwmWidth - closeBelowPwmWidth)/(closeAboveAocValue - closeBelowAocValue) + closeBelowPwmWidth;
        }
    }
}
