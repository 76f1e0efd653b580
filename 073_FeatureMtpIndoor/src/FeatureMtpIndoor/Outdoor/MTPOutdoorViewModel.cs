/*
 * A view model that reacts to edits of its SelectedResistance and Schedule parameters by
 * re-deriving the resistance state, validating and correcting, and then raising a property-change
 * notification. Handlers are attached in the constructor. Copy detaches them while base.Copy runs,
 * attaches them again to whatever the Parameters entries hold afterwards, and then raises one
 * view-model-changed event.
 */
using System;
using FeatureGenerics.ViewModel;
namespace FeatureMtpIndoor.Outdoor
{
    public sealed class MTPOutdoorViewModel : MTPOutdoorViewModelData
    {
        public MTPOutdoorViewModel(string featureId, string readableName, int featureVersion = 1, int? featureIdExtension = null)
            : base(featureId, readableName, featureVersion, featureIdExtension)
        {
            SubscribeEvents();
        }

        public override void Copy(FeatureViewModel model)
        {
            UnsubscribeEvents();
            base.Copy(model);
            SubscribeEvents();
            InvokeViewModelChanged(ConstantTable.tb(2) != 0);
        }

        /// <summary>
        /// Calling this twice without an Unsubscribe in between would attach each handler twice, so
        /// every change would then run twice.
        /// </summary>
        public override void SubscribeEvents()
        {
            base.Parameters[MTPOutdoorParameters.SelectedResistance].ParameterChanged += OnSelectedResistanceChanged;
            base.Parameters[MTPOutdoorParameters.Schedule].ParameterChanged += OnScheduleChanged;
        }

        public override void UnsubscribeEvents()
        {
            base.Parameters[MTPOutdoorParameters.SelectedResistance].ParameterChanged -= OnSelectedResistanceChanged;
            base.Parameters[MTPOutdoorParameters.Schedule].ParameterChanged -= OnScheduleChanged;
        }

        /// <summary>
        /// InitSelectedResistance runs before ValidateAndCorrect, so validation sees the freshly
        /// derived resistance state.
        /// </summary>
        private void OnSelectedResistanceChanged(object sender, EventArgs eventArgs)
        {
            InitSelectedResistance();
            ValidateAndCorrect();
            InvokePropertyChanged(MTPOutdoorParameters.SelectedResistance);
        }

        private void OnScheduleChanged(object sender, EventArgs e)
        {
            ValidateAndCorrect();
            InvokePropertyChanged(MTPOutdoorParameters.Schedule);
        }
    }
}
