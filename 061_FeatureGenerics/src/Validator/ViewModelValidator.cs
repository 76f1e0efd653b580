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

        public void Validate(FeatureViewModel viewModel)
        {
            _validateModel?.Invoke(viewModel);
        }

        /// <summary>
        /// Corrects the model where a corrector is set (correctors validate what they leave), else validates it.
        /// </summary>
        public void ValidateAndCorrect(FeatureViewModel viewModel)
        {
            if (_correctModel != null)
            {
                _correctModel(viewModel);
            }
            else
            {
                Validate(viewModel);
            }
        }
    }
}
