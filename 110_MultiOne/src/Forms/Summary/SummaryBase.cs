/*
 * Base user control for summary views that rebuild their content from a feature view model.
 * Property, replacement and enabled-state events from the view model each trigger UpdateSummary
 * through Threading.ExecuteAction once the control is created. UpdateSummary flags the view as
 * updating, calls the subclass's InitValues, clears the flag and raises ViewUpdateCompleted.
 * Disposal unsubscribes from the view model and, if an update is running, postpones itself until
 * that event fires.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using FeatureGenerics.ViewModel;
using Utility;

namespace MultiOne.Forms.Summary
{
    [TypeDescriptionProvider(typeof(AbstractControlDescriptionProvider<SummaryBase, UserControl>))]
    public abstract class SummaryBase : UserControl
    {
        /// <summary>
        /// May be null when the feature is absent; both subscribing and unsubscribing are guarded
        /// by that check.
        /// </summary>
        private readonly FeatureViewModel _viewModel;
        /// <summary>
        /// Guards ViewIsUpdating so that Dispose's check does not interleave with the update flag
        /// changes.
        /// </summary>
        private readonly object _locker = new object();

        public SummaryViewType ViewType { get; set; } = SummaryViewType.FlowLayout;

        protected SummaryBase(FeatureViewModel viewModel)
        {
            InitializeComponent();

            _viewModel = viewModel;
            if (viewModel != null)
            {
                viewModel.PropertyChanged += OnPropertyChanged;
                viewModel.ViewModelReplaced += OnViewModelReplaced;
                viewModel.FeatureEnabledChanged += OnFeatureEnabledChanged;
            }
        }

        protected event EventHandler ViewUpdateCompleted;
        protected bool ViewIsUpdating { get; private set; }

        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "viewModel", Justification = "ViewModel may be null if feature does not exist.")]
        protected override sealed void Dispose(bool disposing)
        {
            if (_viewModel != null)
            {
                lock (_locker)
                {
                    _viewModel.PropertyChanged -= OnPropertyChanged;
                    _viewModel.ViewModelReplaced -= OnViewModelReplaced;
                    _viewModel.FeatureEnabledChanged -= OnFeatureEnabledChanged;

                    // If the summary view is updating, wait for the update to complete before disposing
                    if (ViewIsUpdating)
                    {
                        // The handler re-enters Dispose(true) after SetUpdateState(false), so the
                        // flag check then passes and disposal continues; the caller's disposing
                        // value is replaced by true.
                        ViewUpdateCompleted += (sender, e) => Dispose(true);
                        return;
                    }
                }
            }

            // A subclass returning false from DisposeControls skips base disposal entirely.
            if (DisposeControls())
            {
                // The disposal of form controls must happen on the UI-thread.
                Threading.ExecuteAction(() => base.Dispose(disposing), this);
            }
        }

        protected virtual bool DisposeControls()
        {
            return true;
        }

        protected virtual void OnViewModelReplaced(object sender, EventArgs eventArgs)
        {
            // Created stays false until the window handle exists, so changes arriving earlier
            // cause no update.
            if (Created)
            {
                Threading.ExecuteAction(UpdateSummary, this);
            }
        }
        
        protected virtual void OnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs eventArgs)
        {
            if (Created)
            {
                Threading.ExecuteAction(UpdateSummary, this);
            }
        }

        protected virtual void OnFeatureEnabledChanged(object sender, EventArgs e)
        {
            if (Created)
            {
                Threading.ExecuteAction(UpdateSummary, this);
            }
        }

        protected void UpdateSummary()
        {
            SetUpdateState(true);
            InitValues();
            // The flag must be cleared before raising the event, otherwise a deferred Dispose
            // would find the view still updating and defer again.
            SetUpdateState(false);
            InvokeViewUpdateCompleted();
        }

        protected void InvokeViewUpdateCompleted()
        {
            ViewUpdateCompleted?.Invoke(this, new EventArgs());
        }

        protected void SetUpdateState(bool updating)
        {
            lock (_locker)
            {
                ViewIsUpdating = updating;
            }
        }

        private void InitializeComponent()
        {
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }

        protected abstract void InitValues();
    }
}
