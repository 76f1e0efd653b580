using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using FeatureGenerics.ViewModel;
using Utility;

namespace MultiOne.Features.View
{
    /// <summary>
    /// This class is a basic implementation of a view
    /// </summary>
    [TypeDescriptionProvider(typeof(Utility.AbstractControlDescriptionProvider<ViewBase, UserControl>))]
    public abstract class ViewBase : UserControl 
    {
        /// <summary>
        /// Lock object for thread synchronization purposes
        /// </summary>
        private readonly object _locker = new object();

        /// <summary>
        /// Underlaying FeatureViewModel
        /// </summary>
        private readonly FeatureViewModel _viewModel;

        /// <summary>
        /// Invoked when the view is fully updated, so all ui controls have the latest information from the view model data.
        /// </summary>
        protected event EventHandler ViewUpdateCompleted;

        /// <summary>
        /// Gets a value indicating whether view is updating its state.
        /// </summary>
        protected bool ViewIsUpdating { get; private set; }

        /// <summary>
        /// Constructor
        /// </summary>
        protected ViewBase(FeatureViewModel viewModel)
        {
            _viewModel = viewModel;

            // Subscribed before the derived constructor has run. The Created checks in the
            // handlers drop notifications until the window handle exists and after it is
            // destroyed.
            _viewModel.PropertyChanged += OnPropertyChanged;
            _viewModel.ViewModelReplaced += OnViewModelReplaced;
        }

        /// <summary>
        /// Called in disposing of the object. Derived classes should override this method to clean up their controls.
        /// </summary>
        /// <returns>
        ///     <see langword="true"/> if all derived classes are called. <see langword="false"/> if (one of the) derived class disposing is delayed, because of some other method running in seperate thread.
        /// </returns>
        protected abstract bool DisposeControls();

        /// <summary>
        /// Override Dispose 
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2213:DisposableFieldsShouldBeDisposed", MessageId = "Maintainer", Justification = "Maintainer is disposed by the primary UI")]
        protected sealed override void Dispose(bool disposing)
        {
            // The lock pairs with SetUpdateState, so ViewIsUpdating cannot change between the
            // check below and the deferral.
            lock (_locker)
            {
                _viewModel.PropertyChanged -= OnPropertyChanged;
                _viewModel.ViewModelReplaced -= OnViewModelReplaced;

                //if view is now updating, we have to wait for it to finish
                if (ViewIsUpdating)
                {
                    // While an update is running, disposal is deferred: this handler re-enters
                    // Dispose(true) once UpdateView raises ViewUpdateCompleted. Unsubscribing
                    // again on that second pass does no harm, because removing a handler that is
                    // not attached does nothing.
                    ViewUpdateCompleted += (sender, e) => Dispose(true);
                    return;
                }
            }

            // base.Dispose runs only when DisposeControls returns true; on false this call leaves
            // the control undisposed.
            if (DisposeControls())
            {
                Threading.ExecuteAction(() => base.Dispose(disposing), this);
            }
        }

        /// <summary>
        /// Raised when the underlaying viewModel is replaced by a new one
        /// </summary>
        protected virtual void OnViewModelReplaced(object sender, EventArgs eventArgs)
        {
            //No need to set this again in the view when the view is already disposed.
            if (Created == false)
            {
                return;
            }

            Threading.ExecuteAction(UpdateView, this);
        }

        /// <summary>
        /// Called when [any property changed] in view. When overriding both method have to be called!!!
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "No need to check if sender is null...")]
        protected virtual void OnPropertyChanged(object sender, PropertyChangedEventArgs eventArgs)
        {
            //No need to update the view when the view is already disposed.
            if(Created == false)
            {
                return;
            }

            Threading.ExecuteAction(UpdateView, this);
        }

        /// <summary>
        /// Updates the view by setting the state, putting the values and resetting the state.
        /// </summary>
        protected void UpdateView()
        {
            // The flag is set under the lock before values are pushed, so a Dispose on another
            // thread defers instead of tearing down controls mid-update.
            SetUpdateState(true);
            PutValuesInView();
            SetUpdateState(false);

            // Raised only after the flag is cleared, so a deferred Dispose finds ViewIsUpdating
            // false and goes ahead instead of deferring again.
            InvokeViewUpdateCompleted();
        }

        /// <summary>
        /// Invokes the view update completed.
        /// </summary>
        protected void InvokeViewUpdateCompleted()
        {
            ViewUpdateCompleted?.Invoke(this, new EventArgs());
        }

        /// <summary>
        /// Sets the state of the update.
        /// </summary>
        protected void SetUpdateState(bool updating)
        {
            lock (_locker)
            {
                ViewIsUpdating = updating;
            }
        }

        /// <summary>
        /// Performs the logic to move the data from the data in the ViewModel to the View
        /// </summary>
        protected abstract void PutValuesInView();
    }
}
