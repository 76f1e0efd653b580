using CommLayer;
using DeviceLayerInterface;
using FeatureEol;
using FeatureGenerics.DataHandler;
using FeatureGenerics.Interfaces;
using FeatureGenerics.Scripts;
using FeatureGenerics.ViewModel;
using NetworkLayout;
using Utility;

/// <summary>
/// All of the features reside in the namespace FeatureEol.
/// </summary>
namespace FeatureEol
{
    /// <summary>
    /// Main view model class that handles interactivity between the control and all of the infrastructure
    /// </summary>
    public sealed class EOLViewModel : EOLViewModelData
    {
        /// <summary>
        /// featureIdExtension defaults to null, the same as the base class default.
        /// </summary>
        public EOLViewModel(string featureId, string readableName, int featureVersion = 1, int? featureIdExtension = new int?())
            : base(featureId, readableName, featureVersion, featureIdExtension)
        {
            // Events are attached only after the base constructor has built the parameters.
            SubscribeEvents();
        }

        /// <summary>
        /// Copy a EOLViewModel
        /// </summary>
        public override void Copy(FeatureViewModel model)
        {
            // unsubscribe events, to make sure that we don't have any problems with the view model changed event
            UnsubscribeEvents();

            // copy it
            base.Copy(model);

            // Raised while events are detached, so the handler this class subscribes does not
            // react to the copy.
            InvokeViewModelChanged(true);

            // resubscribe events
            SubscribeEvents();
        }
    }
}
