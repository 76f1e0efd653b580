using FeatureGenerics.ViewModel;

namespace FeatureGenerics.Validator
{
    /// <summary>
    /// Runs the validation and correction that a feature's view model sets for itself.
    /// </summary>
    public class ViewModelValidator
    {
        public delegate void ValidateModel(FeatureViewModel viewModel);

        public delegate void CorrectModel(FeatureViewModel viewModel);

        private ValidateModel _validateModel;
        private CorrectModel _correctModel;

        public void SetValidateModelDelegate(ValidateModel validateModel)
        {
            _validateModel = validateModel;
        }

        public void SetCorrectModelDelegate(CorrectModel correctModel)
        {
            _correctModel = correctModel;
        }

        /// <summary>
        /// Validates each parameter against its bounds, then the model's own rules.
        /// </summary>
        public void Validate(FeatureViewModel viewModel)
        {
            foreach (var parameter in viewModel.Parameters.Values)
            {
                parameter.Validate();
            }

            _validateModel?.Invoke(viewModel);
        }

        /// <summary>
        /// Corrects the model where a corrector is set, else clips each parameter into its bounds;
        /// then validates it. A corrector that sets a value it already holds raises no change, so a
        /// live model settles.
        /// </summary>
        public void ValidateAndCorrect(FeatureViewModel viewModel)
        {
            if (_correctModel != null)
            {
                _correctModel(viewModel);
            }
            else
            {
                foreach (var parameter in viewModel.Parameters.Values)
                {
                    parameter.Clip();
                }
            }

            Validate(viewModel);
        }
    }
}
