using FeatureGenerics.ViewModel;

namespace FeatureActiLume.ViewModel
{
	/// <summary>
	/// Model to save general settings of modes.
	/// </summary>
	public sealed class ActiLumeGeneralViewModel : ActiLumeGeneralViewModelData
	{
		/// <param name="featureId">Used in Selection Configuration file to configure feature, should contain only alphanumeric characters with UNDERSCORE.</param>
		/// <param name="readableName">Used in UI (e.g. Settings View) as a readable name for this feature.</param>
		/// <param name="fullFunctionality">Defines special behaviour for devices when channel status is Half Connection or Half Connection with Errors (Keep sending Start Network Status Request).</param>
		/// <param name="featureVersion">Indicates changed feature version.</param>
		/// <param name="featureIdExtension">Used when ViewModel should be defined by one or more parameters.
		/// The following example should be used for dropdown lists.
		/// <example>
		///		featureId
		///		featureId_0
		///		featureId_1
		///		featureId_2
		///		featureId_3
		///	</example>
		/// Also, the example should be applied for feature case where several simultaneous VMs are initiated as well.
		/// Warning! 3rd case - FeatureId should not be intentionally built with feature_id and extension id to distinguish same feature type responsible for e.g. different pages.
		/// </param>
		public ActiLumeGeneralViewModel(
			string featureId,
			string readableName,
			bool fullFunctionality,
			int featureVersion = 1,
			int? featureIdExtension = null)
			: base(featureId, readableName, fullFunctionality, featureVersion, featureIdExtension)
		{
			// Events are subscribed when the model is built, so Copy can detach and reattach them
			// symmetrically.
			this.SubscribeEvents();
		}

		/// <summary>
		/// Copies full model.
		/// </summary>
		public override void Copy(FeatureViewModel model)
		{
			// Handlers are detached so they do not react to the partly copied state while
			// base.Copy sets the values.
			UnsubscribeEvents();

			base.Copy(model);

			// Subscriptions are restored before the change notification, so later edits raise
			// events again.
			SubscribeEvents();
			// One change notification is raised for the whole copy instead of one per field.
			this.InvokeViewModelChanged(false);
		}
	}
}
