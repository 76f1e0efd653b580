using FeatureGenerics;
using FeatureGenerics.ViewModel;
using Utility;

namespace FeatureLineSwitch
{
	/// <summary>
	/// Implements the view model of the Line switch part of the application.
	/// </summary>
	public sealed class LineSwitchViewModel : LineSwitchViewModelData
	{
		/// <summary>
		/// Initializes a new instance of the LineSwitch view model class.
		/// </summary>
		/// <param name="featureVersion">The version nubmer of the feature.</param>
		/// <param name="featureIdExtension">The value used to extend the feature.</param>
		public LineSwitchViewModel( string featureId, string readableName, int featureVersion = 1, int? featureIdExtension = null )
			: base( featureId, readableName, featureVersion, featureIdExtension )
		{
			// Subscribe here so the view model tracks changes to its data from the start.
			SubscribeEvents();
		}

		/// <summary>
		/// Copy function for the class.
		/// </summary>
		/// <param name="model"> Model object used to copy and store into this object. </param>
		public override void Copy( FeatureViewModel model )
		{
			// Unsubscribe during the copy so the base copy raises no change events; then subscribe
			// again and report the change once.
			UnsubscribeEvents();
			base.Copy( model );
			SubscribeEvents();
			InvokeViewModelChanged( false );
		}
	}
}
