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
        private bool _correcting;

        private bool _validating;

        public void SetValidateModelDelegate(ValidateModel validateModel)
        {
            _validateModel = validateModel;
        }

        public void SetCorrectModelDelegate(CorrectModel correctModel)
        {
            _correctModel = correctModel;
        }

        /// <summary>
        /// Validates each parameter against its bounds, then the model's own rules. The status
        /// changes it makes on a live model come back here as changes; they are not validated
        /// again while the validation runs.
        /// </summary>
        public void Validate(FeatureViewModel viewModel)
        {
            if (_validating)
            {
                return;
            }

            _validating = true;
            try
            {
                foreach (var parameter in viewModel.Parameters.Values)
                {
                    parameter.Validate();
                }

                _validateModel?.Invoke(viewModel);
            }
            finally
            {
                _validating = false;
            }
        }

        /// <summary>
        /// Clips each parameter into its bounds, then corrects the model where a corrector is set
        /// (correctors validate what they leave), else validates it by its own rules. The values a
        /// corrector sets on a live model come back here as changes; they are not corrected again
        /// while the correction runs.
        /// </summary>
        public void ValidateAndCorrect(FeatureViewModel viewModel)
        {
            if (_correcting)
            {
                return;
            }

            _correcting = true;
            try
            {
                foreach (var parameter in viewModel.Parameters.Values)
                {
                    parameter.Clip();
                }

                if (_correctModel != null)
                {
                    _correctModel(viewModel);
                }
                else
                {
                    _validateModel?.Invoke(viewModel);
                }
            }
            finally
            {
                _correcting = false;
            }
        }
    }
}
