using System.ComponentModel;
using System.Windows.Input;
using ActivitiesInterface;
using WorkflowActivities.Storage;
using WpfUtility.Commands;

namespace MultiOneWorkflowGUI.ViewModels
{
    /// <summary>
    /// Takes the device specific label data: the two custom fields of the label of this device.
    /// A field the label prints must not be empty.
    /// </summary>
    public class SpecificLabelDataViewModel : ViewModel, IDataErrorInfo
    {
        private readonly RelayCommand _okCommand;
        private string _customField1;
        private string _customField2;

        public SpecificLabelDataViewModel(WorkflowStorage storage)
        {
            Storage = storage;
            _customField1 = Storage.DataLoggingCustomFields.CustomField1;
            _customField2 = Storage.DataLoggingCustomFields.CustomField2;
            _okCommand = new RelayCommand(parameter => AcceptInput(), parameter => string.IsNullOrEmpty(Error));
        }

        public bool CustomField1Enabled
        {
            get { return Storage.LabelPrintingPrintCustomField1; }
        }

        public bool CustomField2Enabled
        {
            get { return Storage.LabelPrintingPrintCustomField2; }
        }

        public string CustomField1
        {
            get { return _customField1; }
            set
            {
                _customField1 = value;
                InvokePropertyChanged(nameof(CustomField1));
                _okCommand.RaiseCanExecuteChanged();
            }
        }

        public string CustomField2
        {
            get { return _customField2; }
            set
            {
                _customField2 = value;
                InvokePropertyChanged(nameof(CustomField2));
                _okCommand.RaiseCanExecuteChanged();
            }
        }

        public ICommand OkCommand
        {
            get { return _okCommand; }
        }

        /// <summary>
        /// The error of the first field in error, empty when the input is complete.
        /// </summary>
        public string Error
        {
            get
            {
                var error = this[nameof(CustomField1)];
                return string.IsNullOrEmpty(error) ? this[nameof(CustomField2)] : error;
            }
        }

        public string this[string columnName]
        {
            get
            {
                switch (columnName)
                {
                    case nameof(CustomField1):
                        return CustomField1Enabled && string.IsNullOrWhiteSpace(CustomField1) ? "Custom field 1 is printed on the label and must not be empty!" : string.Empty;
                    case nameof(CustomField2):
                        return CustomField2Enabled && string.IsNullOrWhiteSpace(CustomField2) ? "Custom field 2 is printed on the label and must not be empty!" : string.Empty;
                    default:
                        return string.Empty;
                }
            }
        }

        /// <summary>
        /// Complete input goes to storage, where the label and the data log read it, and releases
        /// the waiting activity.
        /// </summary>
        internal void AcceptInput()
        {
            if (!string.IsNullOrEmpty(Error))
            {
                return;
            }

            Storage.DataLoggingCustomFields.CustomField1 = CustomField1 ?? string.Empty;
            Storage.DataLoggingCustomFields.CustomField2 = CustomField2 ?? string.Empty;
            Storage.UserAction = UserAction.Continue;
        }
    }
}
