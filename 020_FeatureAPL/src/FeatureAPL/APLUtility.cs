/*
 * Works out the APL value used as the PWM width. It starts from AplValue, or from the APLValue
 * parameter when AplValue is zero or negative. It clamps the result to the range of APLValues,
 * stores it back in AplValue and returns it.
 */
using System;
using System.Linq;
using FeatureGenerics;

namespace FeatureAPL
{
    public static class APLUtility
    {
        public static int CalculatePwmWidthValue(APLViewModelData model)
        {
            int aplValue;

            if (model.AplValue <= 0)
            {
                aplValue = Convert.ToInt32(model.APLValue.Value);
            }
            else
            {
                aplValue = Convert.ToInt32(model.AplValue);
            }

            // Enumerable.Max and Min throw InvalidOperationException when APLValues is empty.
            // Example: AplValue 0, parameter 500 and APLValues {100, 300} give 300.
            int maxValue = model.APLValues.Max();
            int minValue = model.APLValues.Min();

            if (aplValue < minValue)
            {
                aplValue = minValue;
            }
            else if (aplValue > maxValue)
            {
                aplValue = maxValue;
            }

            model.AplValue = aplValue;

            return aplValue;
        }
    }
}
