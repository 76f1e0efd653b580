/*
 * Fallback page that returns a bare TemplateView, with no view model or command attached by this
 * class. File location is shown, while cancel and finish are hidden.
 */
using System.Windows;
using MultiOneWorkflowGUI.ViewModels;
using WorkflowActivities.Storage;

namespace MultiOneWorkflowGUI.Services.Views
{
    internal class DefaultView : WizardPageBaseView
    {
        public DefaultView(WorkflowStorage storage) 
            : base(storage)
        {
        }

        internal override System.Windows.Controls.UserControl UserControl
        {
            // A new TemplateView is created on each read, and Storage is not used here.
            get { return new MultiOneWorkflowGUI.Views.TemplateView(); }
        }

        internal override bool CancelBatchVisible
        {
            get
            {
                return false;
            }
        }

        internal override bool FileLocationVisible
        {
            get
            {
                return true;
            }
        }

        internal override bool FinishBatchVisible
        {
            get
            {
                return false;
            }
        }
    }
}
