using FeatureGenerics.ViewModel;

namespace FeatureDipswitch
{
  public sealed class DipswitchViewModel : DipswitchViewModelData
  {

    /// <summary>
    /// True if this view model is subscribed to the event
    /// </summary>
    private bool _subscribed;

    public DipswitchViewModel(string featureId, string readableName, int featureVersion = 1, int? featureIdExtension = null)
      : base(featureId, readableName, featureVersion, featureIdExtension)
    {
      SubscribeEvents();
    }

    /// <summary>
    /// Copy the content from another FeatureViewModel
    /// </summary>
    /// <param name="model">The model to copy the content from</param>
    public override void Copy(FeatureGenerics.ViewModel.FeatureViewModel model)
    {
      // Unsubscribing first keeps base.Copy from raising handlers on a half-copied model;
      // subscribing again afterwards restores the state.
      UnsubscribeEvents();
      base.Copy(model);
      SubscribeEvents();
      InvokeViewModelChanged(false);
    }

    /// <summary>
    /// Register event
    /// </summary>
    public override void SubscribeEvents()
    { 
      // The flag makes repeated calls harmless, so the constructor and Copy never register the
      // base handlers twice.
      if (!_subscribed)
      {
        base.SubscribeEvents();
      }
      _subscribed = true;
    }

    /// <summary>
    /// Unregister events
    /// </summary>
    public override void UnsubscribeEvents()
    {
      // Only unregister when registered, so an extra call never reaches the base.
      if (_subscribed)
      {
        base.UnsubscribeEvents();
      }
      _subscribed = false;
    }
  }
}
