/*
 * View model that holds an Is flag for each Dali102 setting and can take over the state of another
 * instance. The constructor and Copy both end by calling SubscribeEvents. Copy makes its property
 * assignments while unsubscribed, then raises a single change notification.
 */
using FeatureGenerics.ViewModel;
using Utility;

namespace FeatureDali102
{
	public sealed class Dali102ViewModel : Dali102ViewModelData
	{
		public Dali102ViewModel(string featureId, string readableName, int featureVersion = 1, int? featureIdExtension = null)
			: base(featureId, readableName, featureVersion, featureIdExtension)
		{
			SubscribeEvents();
		}

		public override void Copy(FeatureViewModel model)
		{
			UnsubscribeEvents();
			// The cast throws InvalidCastException if model is not a Dali102ViewModelData.
			var typedModel = (Dali102ViewModelData)model;
			IsPartialWrite = typedModel.IsPartialWrite;
			IsReadingDuringPartialWrite = typedModel.IsReadingDuringPartialWrite;
			IsPowerOnLevel = typedModel.IsPowerOnLevel;
			IsSystemFailureLevel = typedModel.IsSystemFailureLevel;
			IsMinLevel = typedModel.IsMinLevel;
			IsMaxLevel = typedModel.IsMaxLevel;
			IsFadeRate = typedModel.IsFadeRate;
			IsFadeTime = typedModel.IsFadeTime;
			IsExtendedFadeTimeBase = typedModel.IsExtendedFadeTimeBase;
			IsExtendedFadeTimeMultiplier = typedModel.IsExtendedFadeTimeMultiplier;
			IsShortAddress = typedModel.IsShortAddress;
			IsOperatingMode = typedModel.IsOperatingMode;
			IsGearGroups = typedModel.IsGearGroups;
			IsScene0 = typedModel.IsScene0;
			IsScene1 = typedModel.IsScene1;
			IsScene2 = typedModel.IsScene2;
			IsScene3 = typedModel.IsScene3;
			IsScene4 = typedModel.IsScene4;
			IsScene5 = typedModel.IsScene5;
			IsScene6 = typedModel.IsScene6;
			IsScene7 = typedModel.IsScene7;
			IsScene8 = typedModel.IsScene8;
			IsScene9 = typedModel.IsScene9;
			IsScene10 = typedModel.IsScene10;
			IsScene11 = typedModel.IsScene11;
			IsScene12 = typedModel.IsScene12;
			IsScene13 = typedModel.IsScene13;
			IsScene14 = typedModel.IsScene14;
			IsScene15 = typedModel.IsScene15;
			// The base copy runs after the flags and while still unsubscribed, then events are
			// subscribed again and InvokeViewModelChanged(false) reports the whole copy as one
			// change.
			base.Copy(model);
			SubscribeEvents();
			InvokeViewModelChanged(false);
		}
	}
}
