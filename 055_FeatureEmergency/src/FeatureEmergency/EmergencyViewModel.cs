/*
 * Emergency feature view model that subscribes to events when constructed. When copying another
 * model, it unsubscribes around the base copy, resubscribes, and then raises a change
 * notification.
 */
#pragma warning disable CA2211
using FeatureGenerics.ViewModel;
namespace FeatureEmergency
{
	public sealed class EmergencyViewModel : EmergencyViewModelData
	{
		public EmergencyViewModel(string featureId, string readableName, int featureVersion = 1, int? featureIdExtension = null)
			: base(featureId, readableName, featureVersion, featureIdExtension)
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
