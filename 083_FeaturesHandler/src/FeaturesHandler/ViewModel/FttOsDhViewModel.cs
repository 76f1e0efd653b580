/*
 * Master view model that wires daylight validation and clamping into the inherited validation
 * hooks. The public constructor also validates and subscribes to child parameter events.
 */
using System.Collections.Generic;
using FeatureGenerics.ViewModel;
using FeatureGenerics.Validator;

namespace FeaturesHandler.ViewModel
{
    public sealed class FttOsDhViewModel : MasterViewModel
    {
        public FttOsDhViewModel(List<FeatureViewModel> viewModels, string featureId, string readableName, int featureVersion = 1, int? featureIdExtension = default) : base(viewModels, featureId, readableName, featureVersion, featureIdExtension)
        {
            ValidateModelDelegate = DaylightValidation.ValidateDaylight;
            CorrectModelDelegate = DaylightValidation.ClampDaylight;

            Validate();
            SubscribeEvents();
        }

        /// <summary>
        /// Used only by Clone: it sets the delegates again but skips Validate and SubscribeEvents,
        /// so a clone gets no child parameter notifications until SubscribeEvents is called.
        /// </summary>
        private FttOsDhViewModel(FttOsDhViewModel model) : base(model)
        {
            ValidateModelDelegate = DaylightValidation.ValidateDaylight;
            CorrectModelDelegate = DaylightValidation.ClampDaylight;
        }

        public override object Clone()
        {
            return new FttOsDhViewModel(this);
        }
    }
}
