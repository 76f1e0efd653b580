/*
 * Keeps event subscriptions off while Copy overwrites the data, then turns them back on and raises
 * one change notification.
 */
namespace FeatureComBox
{
	using FeatureGenerics.ViewModel;

	public sealed class ComBoxViewModel : ComBoxViewModelData
	{
		public ComBoxViewModel(string featureId, string readableName, int featureVersion = 1, int? featureIdExtension = null) : base(featureId, readableName, featureVersion, featureIdExtension)
		{
			SubscribeEvents();
		}

		public override void Copy(FeatureViewModel model)
		{
			UnsubscribeEvents();
			base.Copy(model);
			SubscribeEvents();
			base.InvokeViewModelChanged(ConfigValues.mq(0) != 0);
		}
	}
}
