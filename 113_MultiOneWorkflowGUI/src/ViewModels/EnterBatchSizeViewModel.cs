using System.Windows;
using System.Windows.Input;
using ActivitiesInterface;
using Languages.Resources;
using MultiOneWorkflowGUI.Services.Views;
using WorkflowActivities.Storage;
using WpfUtility.Commands;

namespace MultiOneWorkflowGUI.ViewModels
{
    /// <summary>
    /// Takes the batch size the user types: a whole number of at least 1. Any other input keeps
    /// the page open with the prompt shown as an error.
    /// </summary>
    public class EnterBatchSizeViewModel : GenericViewModel
    {
        private readonly InputValueValidationDelegate _validateInput;

        public EnterBatchSizeViewModel(WorkflowStorage storage, ViewFeedbackType feedbackType, string message)
            : base(storage, feedbackType, message, Visibility.Hidden)
        {
            _validateInput = ValidateBatchSize;
        }

        /// <summary>
        /// The text of the input field.
        /// </summary>
        public string InputValue { get; set; }

        public override ICommand OkCommand
        {
            get { return new RelayCommand(parameter => AcceptInput()); }
        }

        /// <summary>
        /// A valid size goes to storage and releases the waiting activity; an invalid one shows the
        /// error and leaves the activity waiting.
        /// </summary>
        internal void AcceptInput()
        {
            string errorMessage;
            if (!_validateInput(InputValue, out errorMessage))
            {
                FeedbackType = ViewFeedbackType.Negative;
                Message = errorMessage;
                return;
            }

            Storage.BatchSize = uint.Parse(InputValue.Trim());
            SetUserAction(UserAction.Continue);
        }

        internal static bool ValidateBatchSize(string inputValue, out string errorMessage)
        {
            uint batchSize;
            if (uint.TryParse(inputValue?.Trim(), out batchSize) && batchSize > 0)
            {
                errorMessage = string.Empty;
                return true;
            }

            errorMessage = WorkflowStrings.EnterBatchSizeView_EnterBatchSize;
            return false;
        }
    }
}
