/*
 * Copies one feature view model into another by calling the target's Copy with the source, and
 * always returns true.
 */
using FeatureGenerics.ViewModel;
using Utility;

internal static class FeatureViewModelCopier
{
    internal static bool CopyViewModel(ApplicationProfile applicationProfile, FeatureViewModel fromViewModel, FeatureViewModel toViewModel)
    {
        toViewModel.Copy(fromViewModel);
        return true;
    }
}
