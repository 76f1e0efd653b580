/*
 * Estimates a PWM width by linear interpolation over paired tables of AOC current points and PWM
 * widths, after scaling the AOC current by the Alo percentage when that feature is enabled. It
 * returns the stored PwmWidth unchanged when either table is shorter than NumberOfPoints, there
 * are no points, AOC is off, or the inputs are not positive.
 */
using System;
using System.Linq;

namespace FeatureAlo
{
    public static class AloUtility
    {
        public static int CalculatePwmWidthValue(AloViewModelData model)
        {
            if (model.AocValues.Count < model.NumberOfPoints || model.PwmWidthValues.Count < model.NumberOfPoints)
                return model.PwmWidth;
            if (model.NumberOfPoints == 0 || !model.AocEnabled)
                return model.PwmWidth;

            int current_MA = Convert.ToInt32(model.AocValue);
            if (model.AloValue.Value > 0 && model.FeatureEnabled)
                current_MA = Convert.ToInt32(model.AocValue * (model.AloValue.Value / 100m));

            // The scaled current is clamped into the range spanned by the first NumberOfPoints
            // entries.
            int maxAocValue = model.AocValues.Take(model.NumberOfPoints).Max();
            int minAocValue = model.AocValues.Take(model.NumberOfPoints).Min();
            if (current_MA < minAocValue)
                current_MA = minAocValue;
            else if (current_MA > maxAocValue)
                current_MA = maxAocValue;

            if (model.AocValue <= 0 || model.AloValue.Value <= 0 || current_MA <= 0)
                return model.PwmWidth;

            int closeBelowAocValue = model.AocValues.Take(model.NumberOfPoints).LastOrDefault(x => x <= current_MA);
            int closeAboveAocValue = model.AocValues.Take(model.NumberOfPoints).FirstOrDefault(x => x > current_MA);

            int belowIndex = model.AocValues.FindIndex(x => x == closeBelowAocValue) > 0
                ? model.AocValues.FindIndex(x => x == closeBelowAocValue)
                : 0;
            int aboveIndex = model.AocValues.FindIndex(x => x == closeAboveAocValue) > 0
                ? model.AocValues.FindIndex(x => x == closeAboveAocValue)
                : model.NumberOfPoints - 1;

            int belowPwmWidth = model.PwmWidthValues[belowIndex];
            int abovePwmWidth = model.PwmWidthValues[aboveIndex];

            // Example: points 100,200,300 with widths 10,20,30, AocValue 300 and AloValue 80 give
            // 240, which falls between 200 and 300, so 40*10/100+20 = 24; the integer division
            // truncates.
            return (current_MA - closeBelowAocValue) * (abovePwmWidth - belowPwmWidth) / (closeAboveAocValue - closeBelowAocValue) + belowPwmWidth;
        }
    }
}
