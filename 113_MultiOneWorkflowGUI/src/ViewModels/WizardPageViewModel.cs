using System;
using System.Windows.Controls;
using System.Windows.Input;
using ActivitiesInterface;
using MultiOneWorkflowGUI.Services.Views;
using WorkflowActivities.Storage;
using WorkflowDataHandler;
using WpfUtility.Commands;

namespace MultiOneWorkflowGUI.ViewModels
{
    /// <summary>
    /// The wizard: shows the page of each step the running workflow reports, with the side panels
    /// that page asks for.
    /// </summary>
    public class WizardPageViewModel : ViewModel
    {
        private readonly WizardPageViewFactory _wizardPageViewFactory;
        private Step _shownStep;
        private string _shownMessage;
        private WizardPageBaseView _currentPage;
        private UserControl _currentView;

        internal WizardPageViewModel(WorkflowStorage storage, WizardPageViewFactory wizardPageViewFactory)
        {
            Storage = storage;
            _wizardPageViewFactory = wizardPageViewFactory;
            Storage.StorageChangedEvent += StorageOnStorageChanged;
            ShowPage();
        }

        public UserControl CurrentView
        {
            get { return _currentView; }
            private set
            {
                _currentView = value;
                InvokePropertyChanged(nameof(CurrentView));
            }
        }

        public bool CancelBatchVisible => _currentPage.CancelBatchVisible;

        public bool FinishBatchVisible => _currentPage.FinishBatchVisible;

        public bool FileLocationVisible => _currentPage.FileLocationVisible;

        public bool SchedulerFileLocationVisible => _currentPage.SchedulerFileLocationVisible;

        public bool FeaturesWrittenVisible => _currentPage.FeaturesWrittenVisible;

        public bool ProgressBarVisible => _currentPage.ProgressBarVisible;

        public string FileLocation => Storage.FileLocation;

        public string SchedulerFileLocation => Storage.SchedulerFileLocation;

        public int FeaturesWritten => Storage.FeaturesWrittenToDevice.Count;

        public uint BatchSize => Storage.BatchSize;

        public uint BatchProgress => Storage.BatchProgress;

        public ICommand CancelBatchCommand
        {
            get { return new RelayCommand(parameter => Storage.UserAction = UserAction.Cancel); }
        }

        public ICommand FinishBatchCommand
        {
            get { return new RelayCommand(parameter => Storage.UserAction = UserAction.Continue); }
        }

        /// <summary>
        /// A new page is built only when the step or its message changed; the user's own answers
        /// also change the storage and must not rebuild the page.
        /// </summary>
        private void StorageOnStorageChanged(object sender, EventArgs e)
        {
            if (Storage.CurrentStep != _shownStep || Storage.GuiMessage != _shownMessage)
            {
                UiThread.Invoke(ShowPage);
            }
        }

        private void ShowPage()
        {
            _shownStep = Storage.CurrentStep;
            _shownMessage = Storage.GuiMessage;
            _currentPage = _wizardPageViewFactory.GetView(_shownStep, _shownMessage);
            CurrentView = _currentPage.UserControl;

            InvokePropertyChanged(nameof(CancelBatchVisible));
            InvokePropertyChanged(nameof(FinishBatchVisible));
            InvokePropertyChanged(nameof(FileLocationVisible));
            InvokePropertyChanged(nameof(SchedulerFileLocationVisible));
            InvokePropertyChanged(nameof(FeaturesWrittenVisible));
            InvokePropertyChanged(nameof(ProgressBarVisible));
            InvokePropertyChanged(nameof(FileLocation));
            InvokePropertyChanged(nameof(SchedulerFileLocation));
            InvokePropertyChanged(nameof(FeaturesWritten));
            InvokePropertyChanged(nameof(BatchSize));
            InvokePropertyChanged(nameof(BatchProgress));
        }
    }
}
