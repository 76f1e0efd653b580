using System.ComponentModel;
using WorkflowActivities.Storage;

namespace MultiOneWorkflowGUI.ViewModels
{
    /// <summary>
    /// Base of every view model: change notification for bindings and the workflow storage the
    /// view model reads and writes.
    /// </summary>
    public abstract class ViewModel : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The storage shared with the running workflow.
        /// </summary>
        protected WorkflowStorage Storage { get; set; }

        protected void InvokePropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
