using Utility;

namespace FeatureTunableWhite;

/// <summary>
/// ViewModel for the Tunable White feature.
/// </summary>

public sealed class TunableWhiteWithoutDALI209ViewModel : TunableWhiteWithoutDALI209ViewModelData
{
    /// <summary>
    /// Initializes TunableWhiteWithoutDALI209ViewModel. Before accessing parameters viewModel should be initialized using InitializeFields method
    /// </summary>
    /// <param name="featureId">Feature ID</param>
    /// <param name="readableName">Feature readable name</param>
    /// <param name="featureVersion">Value of Fixed Feature Version</param>
    /// <param name="featureIdExtension">Feature Id Extension</param>
    public TunableWhiteWithoutDALI209ViewModel(string featureId, string readableName, int featureVersion = 1, int? featureIdExtension = null)
        : base(featureId, readableName, featureVersion, featureIdExtension)
    {
        // Subscribes once at construction time. Copy drops and re-adds the subscription so that
        // handlers stay registered exactly once.
        SubscribeEvents();
    }

    /// <summary>
    /// Method for Copying ViewModel
    /// </summary>
    /// <param name="model">viewModel for copy method</param>
    public override void Copy(FeatureGenerics.ViewModel.FeatureViewModel model)
    {
        // Unsubscribing first keeps the per-field copy in base.Copy from firing event handlers
        // partway through the copy.
        UnsubscribeEvents();
        base.Copy(model);
        SubscribeEvents();
        // Raises a single change notification after the copy is complete, in place of the
        // suppressed per-field events.
        InvokeViewModelChanged();
    }
}
