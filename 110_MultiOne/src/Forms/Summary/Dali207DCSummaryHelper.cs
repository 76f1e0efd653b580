/*
 * Checks whether the view model's two dimming curve settings stay within their allowed maximum. A
 * value equal to Max counts as valid.
 */
using FeatureDali207DC;

namespace MultiOne.Forms.Summary
{
    internal static class Dali207DCSummaryHelper
    {

        internal static bool IsValidDimmingCurve(Dali207DCViewModelData viewModel)
        {
            return viewModel.DimmingCurve.Value <= viewModel.DimmingCurve.Max;
        }

        internal static bool IsValidDimmingCurve2(Dali207DCViewModelData viewModel)
        {
            return viewModel.DimmingCurve2.Value <= viewModel.DimmingCurve2.Max;
        }
        
    }
}
