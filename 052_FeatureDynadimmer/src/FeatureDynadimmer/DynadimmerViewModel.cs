/*
 * Extends the dynadimmer view model data with a demo light level. Its setter raises
 * DemoPowerLevelChanged with the level on every set, even when the value is unchanged. The
 * _subscribed flag makes subscribing and unsubscribing idempotent. That lets Copy drop
 * subscriptions around base.Copy, restore them, and then raise one change notification.
 */
using System;

using FeatureGenerics.ViewModel;

namespace FeatureDynadimmer {
	public sealed  class DynadimmerViewModel : DynadimmerViewModelData {

		bool _subscribed;
		int _demoLightLevel;

		public event EventHandler<DemoEventArgs> DemoPowerLevelChanged;

		public int DemoLightLevel {
			get { return _demoLightLevel; }
			set { _demoLightLevel = value; RaiseDemoLightLevelChanged(); }
		}

		public DynadimmerViewModel(string featureId, string readableName, int featureVersion = 1, int? featureIdExtension = null) :
		base(featureId, readableName, featureVersion, featureIdExtension) {
			
			SubscribeEvents();
		}

		public override void Copy(FeatureViewModel model) {
			UnsubscribeEvents();
			base.Copy(model);
			SubscribeEvents();
			InvokeViewModelChanged(false);
		}

		public override void SubscribeEvents() {
			if (!_subscribed) {				
				base.SubscribeEvents();
				_subscribed = true;
			}
		}

		public override void UnsubscribeEvents() {
			if (_subscribed) {				
				base.UnsubscribeEvents();
				_subscribed = false;
			}
		}

		void RaiseDemoLightLevelChanged() {

			// Copying the delegate to a local first means a subscriber detaching after the null
			// check cannot cause a call through null.
			EventHandler<DemoEventArgs> handler = DemoPowerLevelChanged;
			
			if (handler != null) {
				handler(this, new DemoEventArgs { LightLevel = DemoLightLevel });
			}
		}
	}
}
