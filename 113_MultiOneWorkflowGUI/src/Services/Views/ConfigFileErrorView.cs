/*
 * Wizard page shown for a configuration file error. It shows negative feedback in an error
 * template that offers only an exit, with cancel, finish, the file location and the progress bar
 * all hidden.
 */
using ActivitiesInterface;
using MultiOneWorkflowGUI.ViewModels;
using WorkflowActivities.Storage;
using Languages;
using Languages.Resources;

namespace MultiOneWorkflowGUI.Services.Views
{
	class ConfigFileErrorView : WizardPageBaseView
	{
		#region Constructors

		public ConfigFileErrorView(WorkflowStorage storage)
			: base(storage)
		{
		}

		#endregion Constructors

		#region Properties

		internal override System.Windows.Controls.UserControl UserControl
		{
			get
			{
				// The ?? replaces only a null GuiMessage with the localized invalid-config text
				// prefixed by an error number; a message that is set is shown as it is.
				GenericViewModel genericViewModel = 
					new GenericViewModel(Storage, ViewFeedbackType.Negative,
                    Storage.GuiMessage ?? Languages.Languages.PrefixWithErrorNumber(WorkflowStrings.ConfigFileErrorView_InvalidConfigFileLoaded), System.Windows.Visibility.Hidden);
				return GetErrorTemplateViewWithExit(genericViewModel, genericViewModel.ExitCommand);
			}
		}

		internal override bool CancelBatchVisible
		{
			get { return false; }
		}

		internal override bool FinishBatchVisible
		{
			get { return false; }
		}

		internal override bool FileLocationVisible
		{
			get { return false; }
		}

        internal override bool ProgressBarVisible
        {
			get { return false; }
		}

		#endregion Properties
	}
}
