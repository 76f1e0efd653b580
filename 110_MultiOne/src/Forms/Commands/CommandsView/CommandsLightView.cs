/*
 * A WinForms host view for the light-control panel. It creates a CommandsLightControl in its
 * constructor and wires the panel's buttons and value changes to a CommandsLightControlViewModel.
 * Button handlers call the matching view model action. The level and sync-actual-level handlers
 * copy control values into the view model. In the other direction, LightLevelDataChanged copies
 * the view model's level back into the control. As in the commander view, ViewIsUpdating and
 * ViewUpdateCompleted let Dispose defer until an in-progress update from either side has finished.
 */
using MultiOne.Forms.Commands.CommandsControl;
using MultiOne.Forms.Commands.CommandsViewModel;
using System;
using System.Drawing;
using System.Windows.Forms;
using Utility;

namespace MultiOne.Forms.Commands.CommandsView
{
    internal class CommandsLightView : UserControl
    {
        #region Fields

        private readonly CommandsLightControlViewModel _commandsLightControlViewModel;
        /// <summary>
        /// Assigned by AddControls from the constructor, so it is non-null for the whole lifetime;
        /// Dispose relies on that when it detaches handlers without a null check.
        /// </summary>
        private CommandsLightControl _commandsLightControl;

        #endregion

        #region Constructor

        internal CommandsLightView(CommandsLightControlViewModel viewModel)
        {
            InitializeComponent();

            _commandsLightControlViewModel = viewModel;
            // Unlike the commander view, the child is built at construction, not on Load. The view
            // model subscription follows it, so no data-change event can reach a view without a
            // control.
            AddControls();
            _commandsLightControlViewModel.LightLevelDataChanged += LightLevelDataChanged;
        }

        #endregion

        #region Methods

        /// <summary>
        /// All nine control handlers and the view model handler are removed before the update
        /// checks. If an update is running, Dispose(true) is re-queued on the matching completion
        /// event and this call returns without disposing the base. Repeating the removals on the
        /// re-entered call is harmless.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (_commandsLightControlViewModel != null)
            {
                lock (_commandsLightControlViewModel)
                {
                    _commandsLightControlViewModel.LightLevelDataChanged -= LightLevelDataChanged;
                    _commandsLightControl.OnButtonClicked -= OnButtonClicked;
                    _commandsLightControl.OffButtonClicked -= OffButtonClicked;
                    _commandsLightControl.UpButtonClicked -= UpButtonClicked;
                    _commandsLightControl.DownButtonClicked -= DownButtonClicked;
                    _commandsLightControl.MaxButtonClicked -= MaxButtonClicked;
                    _commandsLightControl.MinButtonClicked -= MinButtonClicked;
                    _commandsLightControl.ActualLevelButtonClicked -= ActualLevelButtonClicked;
                    _commandsLightControl.LightLevelValueChanged -= LightLevelValueChanged;
                    _commandsLightControl.SyncActualLevelChanged -= SyncActualLevelChanged;

                    // The view model's update state is checked before the view's own, so the
                    // re-entered Dispose(true) still meets the ViewIsUpdating check.
                    if (_commandsLightControlViewModel.IsUpdating)
                    {
                        _commandsLightControlViewModel.ViewModelDataChangedCompleted += (sender, e) => Dispose(true);
                        return;
                    }

                    if (ViewIsUpdating)
                    {
                        ViewUpdateCompleted += (sender, e) => Dispose(true);
                        return;
                    }
                }
            }

            // Base disposal goes through the same Utility.Threading.ExecuteAction path as the
            // control updates.
            Utility.Threading.ExecuteAction(() => base.Dispose(disposing), this);
        }

        #endregion

        #region Events Handlers

        private void AddControls()
        {
            // In the constructor the field is still null, so Contains(null) is false and the
            // control is always created once.
            if (!Controls.Contains(_commandsLightControl))
            {
                _commandsLightControl = new CommandsLightControl();
                Controls.Add(_commandsLightControl);
                _commandsLightControl.Dock = DockStyle.Fill;

                _commandsLightControl.OnButtonClicked += OnButtonClicked;
                _commandsLightControl.OffButtonClicked += OffButtonClicked;
                _commandsLightControl.UpButtonClicked += UpButtonClicked;
                _commandsLightControl.DownButtonClicked += DownButtonClicked;
                _commandsLightControl.MaxButtonClicked += MaxButtonClicked;
                _commandsLightControl.MinButtonClicked += MinButtonClicked;
                _commandsLightControl.ActualLevelButtonClicked += ActualLevelButtonClicked;
                _commandsLightControl.LightLevelValueChanged += LightLevelValueChanged;
                _commandsLightControl.SyncActualLevelChanged += SyncActualLevelChanged;

                // Runs after the handlers are attached, so while initial values are set,
                // LightLevelValueChanged and SyncActualLevelChanged are live. The updating flag
                // only suppresses LightLevelDataChanged.
                InitializeControl();
            }
        }

        private void InitializeControl()
        {
            Utility.Threading.ExecuteAction(() => InitCommandsLightControlValues(), this);
        }

        #region Threading and reentracy protection

        private event EventHandler ViewUpdateCompleted;

        private bool ViewIsUpdating { get; set; }

        // Initial control values when creating the control
        // These are synced when view model data changes
        // We do not want to send updated commands to the device when these values are set.
        private void InitCommandsLightControlValues(bool updateSyncActualLevel = true)
        {
            // Guards a call that arrives when no control has been created; in that case nothing is
            // set and ViewUpdateCompleted is not raised.
            if (_commandsLightControl != null)
            {
                // set updating state for initialize control
                SetUpdateState(true);

                _commandsLightControl.LightLevel = _commandsLightControlViewModel.LightLevelValue;

                // Only the initial load passes true. Data-change refreshes pass false, so a sync
                // choice the user made in the control is not overwritten by the view model's copy.
                if (updateSyncActualLevel)
                {
                    _commandsLightControl.SyncActualLevel = _commandsLightControlViewModel.SyncActualLevel;
                }

                //set updating state to false and call view update completed for dispose view if need
                SetUpdateState(false);
                // Raised after clearing the flag, so a deferred Dispose(true) attached during this
                // update finds ViewIsUpdating false.
                InvokeViewUpdateCompleted();
            }
        }

        private void InvokeViewUpdateCompleted()
        {
            ViewUpdateCompleted?.Invoke(this, new EventArgs());
        }

        private void SetUpdateState(bool updating)
        {
            lock (this)
            {
                ViewIsUpdating = updating;
            }
        }

        #endregion

        /// <summary>
        /// Example: a level update from the view model arriving while
        /// InitCommandsLightControlValues is running is dropped. The one already being applied
        /// reads the latest LightLevelValue anyway.
        /// </summary>
        private void LightLevelDataChanged(object sender, EventArgs e)
        {
            // don't handle the events while initializing control
            if (ViewIsUpdating) return;

            // Do not update the device
            Utility.Threading.ExecuteAction(() => InitCommandsLightControlValues(false), this);
        }

        private void OnButtonClicked(object sender, EventArgs e)
        {
            _commandsLightControlViewModel.On();
        }

        private void OffButtonClicked(object sender, EventArgs e)
        {
            _commandsLightControlViewModel.Off();
        }

        private void UpButtonClicked(object sender, EventArgs e)
        {
            _commandsLightControlViewModel.Up();
        }

        private void DownButtonClicked(object sender, EventArgs e)
        {
            _commandsLightControlViewModel.Down();
        }

        private void MaxButtonClicked(object sender, EventArgs e)
        {
            _commandsLightControlViewModel.Max();
        }

        private void MinButtonClicked(object sender, EventArgs e)
        {
            _commandsLightControlViewModel.Min();
        }

        private void ActualLevelButtonClicked(object sender, EventArgs e)
        {
            // Passes null as the only argument; what that selects is decided inside the view
            // model.
            _commandsLightControlViewModel.QueryActualLevel(null);
        }

        // Light level and sync actual level event handlers.
        // These update the view model.
        private void LightLevelValueChanged(object sender, EventArgs e)
        {
            // Copies the control's level into the view model on every change event from the
            // control, including changes made by the view itself during initialisation.
            _commandsLightControlViewModel.LightLevelValue = _commandsLightControl.LightLevel;
        }

        private void SyncActualLevelChanged(object sender, EventArgs e)
        {
            _commandsLightControlViewModel.SyncActualLevel = _commandsLightControl.SyncActualLevel;
        }

        #endregion

        #region Generate by designer

        private void InitializeComponent()
        {
            SuspendLayout();
            // 
            // CommandsLightView
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            AutoSize = true;
            BackColor = SystemColors.Control;
            Margin = new Padding(0, 0, 0, 3);
            Name = "CommandsLightView";
            Size = new Size(575, 114);
            ResumeLayout(false);
        }

        #endregion
    }
}
