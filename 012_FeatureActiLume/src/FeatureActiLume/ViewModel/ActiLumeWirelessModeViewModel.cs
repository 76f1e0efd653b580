/*
 * Wireless-mode view model that subscribes its events on construction and detaches them while Copy
 * pulls values from another model, then re-attaches them and raises a change notification.
 */
using FeatureGenerics.ViewModel;

namespace FeatureActiLume.ViewModel
{
  public sealed class ActiLumeWirelessModeViewModel : ActiLumeWirelessModeViewModelData
  {
    public ActiLumeWirelessModeViewModel(string featureId, string readableName, int mode, int featureVersion = 1, int? featureIdExtension = null) :
      base(featureId, readableName, mode, featureVersion, featureIdExtension)
    {
      SubscribeEvents();
    }

    public override void Copy(FeatureViewModel model)
    {
      UnsubscribeEvents();

      base.Copy(model);

      SubscribeEvents();

      InvokeViewModelChanged(false);
    }
  }
}
