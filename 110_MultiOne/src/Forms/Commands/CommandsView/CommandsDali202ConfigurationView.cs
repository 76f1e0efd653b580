/*
 * Keeps six timing values of a CommandsDali202Configuration control in sync with
 * CommandsDali202ConfigurationViewModel in both directions. A slider change copies the control's
 * value into the view model and, unless the view is pushing values itself, calls the matching
 * Store method. A view-model change event copies the value back into the control through
 * Threading.ExecuteAction. ViewIsUpdating marks the window in which UpdateDali202Configuration
 * writes all six values, so echoes from the control skip the Store calls. Dispose detaches both
 * sides and postpones the base disposal while either the view model or the view reports it is
 * mid-update.
 */
using System;
using System.Windows.Forms;
using MultiOne.Forms.Commands.CommandsControl;
using MultiOne.Forms.Commands.CommandsViewModel;
using Utility;

namespace MultiOne.Forms.Commands.CommandsView
{
    internal class CommandsDali202ConfigurationView : UserControl
    {
        public CommandsDali202ConfigurationView(CommandsDali202ConfigurationViewModel commandsDali202ConfigurationViewModel)
        {
            InitializeComponent();

            // Assigned before AddControls because the initial update reads every value from it.
            _commandsDali202ConfigurationViewModel = commandsDali202ConfigurationViewModel;
            AddControls();
            // Subscribed after AddControls, so the initial values reach the control through
            // UpdateDali202Configuration rather than through these events.
            _commandsDali202ConfigurationViewModel.ProlongTimeValueChanged += ProlongTimeChangedFromBase;
            _commandsDali202ConfigurationViewModel.FunctionTestIntervalValueChanged += FunctionTestIntervalChangedFromBase;
            _commandsDali202ConfigurationViewModel.DurationTestIntervalValueChanged += DurationTestIntervalChangedFromBase;
            _commandsDali202ConfigurationViewModel.TestDelayTimeHighValueChanged += TestDelayTimeHighChangedFromBase;
            _commandsDali202ConfigurationViewModel.TestDelayTimeLowValueChanged += TestDelayTimeLowChangedFromBase;
            _commandsDali202ConfigurationViewModel.TestExecTimeoutValueChanged += TestExecTimeoutChangedFromBase;
        }

        readonly CommandsDali202ConfigurationViewModel _commandsDali202ConfigurationViewModel;
        /// <summary>
        /// Not readonly because AddControls creates it, not the constructor body.
        /// </summary>
        CommandsDali202Configuration _commandsDali202Configuration;
        /// <summary>
        /// Raised when UpdateDali202Configuration finishes. Dispose hooks it to retry a disposal it
        /// had to postpone.
        /// </summary>
        private event EventHandler ViewUpdateCompleted;
        /// <summary>
        /// True only between the two SetUpdateState calls in UpdateDali202Configuration, and
        /// written under lock(this).
        /// </summary>
        private bool ViewIsUpdating { get; set; }

        protected override void Dispose(bool disposing)
        {
            if (_commandsDali202ConfigurationViewModel != null)
            {
                // Locks on the view-model instance, so other code locking the same object cannot
                // interleave with the unsubscription and the IsUpdating check.
                lock (_commandsDali202ConfigurationViewModel)
                {
                    _commandsDali202ConfigurationViewModel.ProlongTimeValueChanged -= ProlongTimeChangedFromBase;
                    _commandsDali202ConfigurationViewModel.FunctionTestIntervalValueChanged -= FunctionTestIntervalChangedFromBase;
                    _commandsDali202ConfigurationViewModel.DurationTestIntervalValueChanged -= DurationTestIntervalChangedFromBase;
                    _commandsDali202ConfigurationViewModel.TestDelayTimeHighValueChanged -= TestDelayTimeHighChangedFromBase;
                    _commandsDali202ConfigurationViewModel.TestDelayTimeLowValueChanged -= TestDelayTimeLowChangedFromBase;
                    _commandsDali202ConfigurationViewModel.TestExecTimeoutValueChanged -= TestExecTimeoutChangedFromBase;
                    _commandsDali202Configuration.ProlongTimeChanged -= ProlongTimeChangedFromSlider;
                    _commandsDali202Configuration.FunctionTestIntervalChanged -= FunctionTestIntervalChangedFromSlider;
                    _commandsDali202Configuration.DurationTestIntervalChanged -= DurationTestIntervalChangedFromSlider;
                    _commandsDali202Configuration.TestDelayTimeHighChanged -= TestDelayTimeHighChangedFromSlider;
                    _commandsDali202Configuration.TestDelayTimeLowChanged -= TestDelayTimeLowChangedFromSlider;
                    _commandsDali202Configuration.TestExecTimeoutChanged -= TestExecTimeoutChangedFromSlider;
                    // While the view model reports IsUpdating, disposal is postponed: a handler
                    // reruns Dispose(true) when ViewModelDataChangedCompleted fires. The
                    // unsubscriptions above have already run, and repeating them on the retry
                    // removes nothing further.
                    if (_commandsDali202ConfigurationViewModel.IsUpdating)
                    {
                        _commandsDali202ConfigurationViewModel.ViewModelDataChangedCompleted
                            += (sender, e) => { Dispose(true); };
                        return;
                    }
                    // The same postponement applies while the view's own initial push is running;
                    // it is retried from ViewUpdateCompleted.
                    if (ViewIsUpdating)
                    {
                        ViewUpdateCompleted += (sender, e) => { Dispose(true); };
                        return;
                    }
                }
            }
            // Reached only when neither side is updating. The base disposal, which also disposes
            // the child control, is handed to Threading.ExecuteAction together with this control.
            Threading.ExecuteAction(delegate { base.Dispose(disposing); }, this);
        }

        private void AddControls()
        {
            // AddControls is called once, from the constructor. The Contains guard stops a repeat
            // call from adding a second configuration control and doubling its subscriptions.
            if (!Controls.Contains(_commandsDali202Configuration))
            {
                _commandsDali202Configuration = new CommandsDali202Configuration();
                Controls.Add(_commandsDali202Configuration);
                _commandsDali202Configuration.ProlongTimeChanged += ProlongTimeChangedFromSlider;
                _commandsDali202Configuration.FunctionTestIntervalChanged += FunctionTestIntervalChangedFromSlider;
                _commandsDali202Configuration.DurationTestIntervalChanged += DurationTestIntervalChangedFromSlider;
                _commandsDali202Configuration.TestDelayTimeHighChanged += TestDelayTimeHighChangedFromSlider;
                _commandsDali202Configuration.TestDelayTimeLowChanged += TestDelayTimeLowChangedFromSlider;
                _commandsDali202Configuration.TestExecTimeoutChanged += TestExecTimeoutChangedFromSlider;
                // The slider handlers are attached before the initial push. Any change events that
                // push raises therefore reach those handlers, where ViewIsUpdating suppresses the
                // Store calls.
                InitializeControl();
            }
        }

        private void InitializeControl()
        {
            Threading.ExecuteAction(UpdateDali202Configuration, this);
        }

        /// <summary>
        /// Copies all six view-model values into the control with ViewIsUpdating set. For example,
        /// if assigning ProlongTime raises ProlongTimeChanged, ProlongTimeChangedFromSlider writes
        /// the same value back to the view model but skips StoreProlongTime. Raising
        /// ViewUpdateCompleted afterwards lets a postponed Dispose proceed.
        /// </summary>
        private void UpdateDali202Configuration()
        {
            SetUpdateState(true);
            _commandsDali202Configuration.ProlongTime = _commandsDali202ConfigurationViewModel.ProlongTime;
            _commandsDali202Configuration.FunctionTestInterval = _commandsDali202ConfigurationViewModel.FunctionTestInterval;
            _commandsDali202Configuration.DurationTestInterval = _commandsDali202ConfigurationViewModel.DurationTestInterval;
            _commandsDali202Configuration.TestDelayTimeHigh = _commandsDali202ConfigurationViewModel.TestDelayTimeHigh;
            _commandsDali202Configuration.TestDelayTimeLow = _commandsDali202ConfigurationViewModel.TestDelayTimeLow;
            _commandsDali202Configuration.TestExecTimeout = _commandsDali202ConfigurationViewModel.TestExecTimeout;
            SetUpdateState(false);
            InvokeViewUpdateCompleted();
        }

        private void InvokeViewUpdateCompleted()
        {
            ViewUpdateCompleted?.Invoke(this, new EventArgs());
        }

        /// <summary>
        /// Locks on this view, not on the view model that Dispose locks on.
        /// </summary>
        private void SetUpdateState(bool updating)
        {
            lock (this) ViewIsUpdating = updating;
        }

        /// <summary>
        /// Every slider handler follows the same two steps. The view model always receives the new
        /// value, and the Store call runs only for changes not caused by
        /// UpdateDali202Configuration.
        /// </summary>
        private void ProlongTimeChangedFromSlider(object sender, EventArgs e)
        {
            _commandsDali202ConfigurationViewModel.ProlongTime = _commandsDali202Configuration.ProlongTime;
            if (!ViewIsUpdating) _commandsDali202ConfigurationViewModel.StoreProlongTime();
        }

        private void FunctionTestIntervalChangedFromSlider(object sender, EventArgs e)
        {
            _commandsDali202ConfigurationViewModel.FunctionTestInterval = _commandsDali202Configuration.FunctionTestInterval;
            if (!ViewIsUpdating) _commandsDali202ConfigurationViewModel.StoreFunctionTestInterval();
        }
        private void DurationTestIntervalChangedFromSlider(object sender, EventArgs e)
        {
            _commandsDali202ConfigurationViewModel.DurationTestInterval = _commandsDali202Configuration.DurationTestInterval;
            if (!ViewIsUpdating) _commandsDali202ConfigurationViewModel.StoreDurationTestInterval();
        }

        private void TestDelayTimeHighChangedFromSlider(object sender, EventArgs e)
        {
            _commandsDali202ConfigurationViewModel.TestDelayTimeHigh = _commandsDali202Configuration.TestDelayTimeHigh;
            if (!ViewIsUpdating) _commandsDali202ConfigurationViewModel.StoreTestDelayTimeHigh();
        }

        private void TestDelayTimeLowChangedFromSlider(object sender, EventArgs e)
        {
            _commandsDali202ConfigurationViewModel.TestDelayTimeLow = _commandsDali202Configuration.TestDelayTimeLow;
            if (!ViewIsUpdating) _commandsDali202ConfigurationViewModel.StoreTestDelayTimeLow();
        }

        private void TestExecTimeoutChangedFromSlider(object sender, EventArgs e)
        {
            _commandsDali202ConfigurationViewModel.TestExecTimeout = _commandsDali202Configuration.TestExecTimeout;
            // The Store method name differs from the property here: StoreTestExecutionTimeout for
            // TestExecTimeout.
            if (!ViewIsUpdating) _commandsDali202ConfigurationViewModel.StoreTestExecutionTimeout();
        }
        /// <summary>
        /// Each FromBase handler copies one view-model value into the matching control property,
        /// passing the assignment and this control to Threading.ExecuteAction.
        /// </summary>
        private void ProlongTimeChangedFromBase(object sender, EventArgs e)
        {
            Threading.ExecuteAction(() => _commandsDali202Configuration.ProlongTime = _commandsDali202ConfigurationViewModel.ProlongTime, this);
        }

        private void FunctionTestIntervalChangedFromBase(object sender, EventArgs e)
        {
            Threading.ExecuteAction(() => _commandsDali202Configuration.FunctionTestInterval = _commandsDali202ConfigurationViewModel.FunctionTestInterval, this);
        }
        private void DurationTestIntervalChangedFromBase(object sender, EventArgs e)
        {
            Threading.ExecuteAction(() => _commandsDali202Configuration.DurationTestInterval = _commandsDali202ConfigurationViewModel.DurationTestInterval, this);
        }

        private void TestDelayTimeHighChangedFromBase(object sender, EventArgs e)
        {
            Threading.ExecuteAction(() => _commandsDali202Configuration.TestDelayTimeHigh = _commandsDali202ConfigurationViewModel.TestDelayTimeHigh, this);
        }

        private void TestDelayTimeLowChangedFromBase(object sender, EventArgs e)
        {
            Threading.ExecuteAction(() => _commandsDali202Configuration.TestDelayTimeLow = _commandsDali202ConfigurationViewModel.TestDelayTimeLow, this);
        }

        private void TestExecTimeoutChangedFromBase(object sender, EventArgs e)
        {
            Threading.ExecuteAction(() => _commandsDali202Configuration.TestExecTimeout = _commandsDali202ConfigurationViewModel.TestExecTimeout, this);
        }

        /// <summary>
        /// Designer-style setup with font autoscaling on a 6 by 13 base. AutoSize is on with zero
        /// margin, so the view sizes itself to the configuration control, which is added without
        /// docking.
        /// </summary>
        private void InitializeComponent()
        {
            SuspendLayout();
            // 
            // CommandsDali202ConfigurationView
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            AutoSize = true;
            Margin = new Padding(0);
            Name = "CommandsDali202ConfigurationView";
            ResumeLayout(false);
        }
    }
}
