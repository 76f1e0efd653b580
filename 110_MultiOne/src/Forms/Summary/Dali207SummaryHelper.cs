/*
 * Reports whether the dimming curve value stays at or below its maximum.
 */
using FeatureDali207;

namespace MultiOne.Forms.Summary
{
    internal static class Dali207SummaryHelper
    {

        internal static bool IsValidDimmingCurve(Dali207ViewModelData viewModel)
        {
            return viewModel.DimmingCurve.Value <= viewModel.DimmingCurve.Max;
        }
    }
}
