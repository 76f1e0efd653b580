/*
 * Motor control view model that subscribes its events when constructed and, when copying from
 * another feature model, detaches them around the base copy before raising a change notification.
 */
namespace FeatureMotorControl
{
    using FeatureGenerics.ViewModel;

    public sealed class MotorControlViewModel : MotorControlViewModelData
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MotorControlViewModel"/> class.
        /// </summary>
        public MotorControlViewModel(string featureId, string readableName, int featureVersion = 1, int? featureIdExtension = null) : 
            base(featureId, readableName, featureVersion, featureIdExtension)
        {
            this.SubscribeEvents();
        }

        public override void Copy(FeatureViewModel model)
        {
            // Detaching first keeps the subscriptions out of play while base.Copy replaces the
            // data; they are restored only after the copy completes.
            this.UnsubscribeEvents();

            base.Copy(model);

            this.SubscribeEvents();
            this.InvokeViewModelChanged(true);

        }
    }
}
