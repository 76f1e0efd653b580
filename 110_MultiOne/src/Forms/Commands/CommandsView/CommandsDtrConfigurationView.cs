/*
 * Binds three DTR values between a CommandsDtrConfiguration control and
 * CommandsDtrConfigurationViewModel. ValuesChanged copies edits in the control wholesale into the
 * view model. Set buttons send one value to a view-model Set method, and Get buttons ask the view
 * model to read one. The view model's Dtr0/1/2DataChanged events write values back into the
 * control through Threading.ExecuteAction. ViewIsUpdating and ViewUpdateCompleted track the
 * initial push of values so Dispose can wait for it, and Dispose likewise waits for the view
 * model's IsUpdating to clear.
 */
using System;
using System.Windows.Forms;
using MultiOne.Forms.Commands.CommandsControl;
using MultiOne.Forms.Commands.CommandsViewModel;
using Utility;

namespace MultiOne.Forms.Commands.CommandsView
{
    public class CommandsDtrConfigurationView : UserControl
    {
        readonly CommandsDtrConfigurationViewModel _commandsDtrConfigurationViewModel;
        /// <summary>
        /// Created by AddControls and, as a child in Controls, disposed by base.Dispose.
        /// </summary>
        CommandsDtrConfiguration _commandsDtrConfiguration;

        internal CommandsDtrConfigurationView(CommandsDtrConfigurationViewModel commandsDtrConfigurationViewModel)
        {
            InitializeComponent();
            // Must be set before AddControls, whose initial update reads the three values from it.
            _commandsDtrConfigurationViewModel = commandsDtrConfigurationViewModel;
            AddControls();
            // Subscribed after the initial update, which has already loaded the current values.
            _commandsDtrConfigurationViewModel.Dtr0DataChanged += Dtr0DataChanged;
            _commandsDtrConfigurationViewModel.Dtr1DataChanged += Dtr1DataChanged;
            _commandsDtrConfigurationViewModel.Dtr2DataChanged += Dtr2DataChanged;
        }

        /// <summary>
        /// Raised at the end of UpdateDtrConfiguration. Dispose hooks it to retry a postponed
        /// disposal.
        /// </summary>
        private event EventHandler ViewUpdateCompleted;
        /// <summary>
        /// True only while UpdateDtrConfiguration writes the three values, and written under
        /// lock(this).
        /// </summary>
        private bool ViewIsUpdating { get; set; }

        protected override void Dispose(bool disposing)
        {
            if (_commandsDtrConfigurationViewModel != null)
            {
                // Locking on the view-model instance keeps the unsubscription and the IsUpdating
                // check together for code that locks the same object.
                lock (_commandsDtrConfigurationViewModel)
                {
                    _commandsDtrConfigurationViewModel.Dtr0DataChanged -= Dtr0DataChanged;
                    _commandsDtrConfigurationViewModel.Dtr1DataChanged -= Dtr1DataChanged;
                    _commandsDtrConfigurationViewModel.Dtr2DataChanged -= Dtr2DataChanged;
                    _commandsDtrConfiguration.OnDtr0GetButtonClicked -= OnDtr0GetButtonClicked;
                    _commandsDtrConfiguration.OnDtr1GetButtonClicked -= OnDtr1GetButtonClicked;
                    _commandsDtrConfiguration.OnDtr2GetButtonClicked -= OnDtr2GetButtonClicked;
                    _commandsDtrConfiguration.OnDtr0SetButtonClicked -= OnDtr0SetButtonClicked;
                    _commandsDtrConfiguration.OnDtr1SetButtonClicked -= OnDtr1SetButtonClicked;
                    _commandsDtrConfiguration.OnDtr2SetButtonClicked -= OnDtr2SetButtonClicked;
                    _commandsDtrConfiguration.ValuesChanged -= ValuesChanged;
                    // If the view model is mid-update, disposal reruns as Dispose(true) from
                    // ViewModelDataChangedCompleted. The removals above are repeated on that rerun
                    // without further effect.
                    if (_commandsDtrConfigurationViewModel.IsUpdating)
                    {
                        _commandsDtrConfigurationViewModel.ViewModelDataChangedCompleted
                            += (sender, e) => { Dispose(true); };
                        return;
                    }
                    // A view-side update in progress postpones disposal the same way, via
                    // ViewUpdateCompleted.
                    if (ViewIsUpdating)
                    {
                        ViewUpdateCompleted += (sender, e) => { Dispose(true); };
                        return;
                    }
                }
            }
            // Runs only once neither side is updating. The base disposal is handed to
            // Threading.ExecuteAction with this control.
            Threading.ExecuteAction(delegate { base.Dispose(disposing); }, this);
        }

        private void AddControls()
        {
            // Called once from the constructor. The guard prevents a second control and duplicate
            // subscriptions if it were called again.
            if (!Controls.Contains(_commandsDtrConfiguration))
            {
                _commandsDtrConfiguration = new CommandsDtrConfiguration();

                Controls.Add(_commandsDtrConfiguration);
                _commandsDtrConfiguration.Dock = DockStyle.Fill;
                _commandsDtrConfiguration.OnDtr0GetButtonClicked += OnDtr0GetButtonClicked;
                _commandsDtrConfiguration.OnDtr1GetButtonClicked += OnDtr1GetButtonClicked;
                _commandsDtrConfiguration.OnDtr2GetButtonClicked += OnDtr2GetButtonClicked;
                _commandsDtrConfiguration.OnDtr0SetButtonClicked += OnDtr0SetButtonClicked;
                _commandsDtrConfiguration.OnDtr1SetButtonClicked += OnDtr1SetButtonClicked;
                _commandsDtrConfiguration.OnDtr2SetButtonClicked += OnDtr2SetButtonClicked;
                InitializeControl();
                // ValuesChanged is attached only after InitializeControl. If ExecuteAction runs
                // the initial update before returning, the values it writes are not copied back
                // into the view model.
                _commandsDtrConfiguration.ValuesChanged += ValuesChanged;
            }
        }

        private void InitializeControl()
        {
            Threading.ExecuteAction(UpdateDtrConfiguration, this);
        }

        /// <summary>
        /// Pushes the view model's three values into the control with ViewIsUpdating set, then
        /// raises ViewUpdateCompleted so a postponed Dispose can finish.
        /// </summary>
        private void UpdateDtrConfiguration()
        {
            SetUpdateState(true);
            _commandsDtrConfiguration.Dtr0Value = _commandsDtrConfigurationViewModel.Dtr0Value;
            _commandsDtrConfiguration.Dtr1Value = _commandsDtrConfigurationViewModel.Dtr1Value;
            _commandsDtrConfiguration.Dtr2Value = _commandsDtrConfigurationViewModel.Dtr2Value;
            SetUpdateState(false);
            InvokeViewUpdateCompleted();
        }

        private void InvokeViewUpdateCompleted()
        {
            ViewUpdateCompleted?.Invoke(this, new EventArgs());
        }

        private void SetUpdateState(bool updating)
        {
            lock (this) ViewIsUpdating = updating;
        }

        /// <summary>
        /// Get buttons only call the view model. A new value shows up in the control only if the
        /// view model then raises the matching DataChanged event.
        /// </summary>
        private void OnDtr0GetButtonClicked(object sender, EventArgs e)
        {
            _commandsDtrConfigurationViewModel.GetDtr0Value();
        }

        private void OnDtr1GetButtonClicked(object sender, EventArgs e)
        {
            _commandsDtrConfigurationViewModel.GetDtr1Value();
        }

        private void OnDtr2GetButtonClicked(object sender, EventArgs e)
        {
            _commandsDtrConfigurationViewModel.GetDtr2Value();
        }

        private void OnDtr0SetButtonClicked(object sender, EventArgs e)
        {
            // Set buttons send the value currently shown in the control, not the view model's
            // copy.
            _commandsDtrConfigurationViewModel.SetDtr0Value(_commandsDtrConfiguration.Dtr0Value);
        }

        private void OnDtr1SetButtonClicked(object sender, EventArgs e)
        {
            _commandsDtrConfigurationViewModel.SetDtr1Value(_commandsDtrConfiguration.Dtr1Value);
        }

        private void OnDtr2SetButtonClicked(object sender, EventArgs e)
        {
            _commandsDtrConfigurationViewModel.SetDtr2Value(_commandsDtrConfiguration.Dtr2Value);
        }

        /// <summary>
        /// Each DataChanged handler copies one view-model value into the control, passing the
        /// assignment and this control to Threading.ExecuteAction.
        /// </summary>
        private void Dtr0DataChanged(object sender, EventArgs e)
        {
            Threading.ExecuteAction(() => _commandsDtrConfiguration.Dtr0Value = _commandsDtrConfigurationViewModel.Dtr0Value, this);
        }

        private void Dtr1DataChanged(object sender, EventArgs e)
        {
            Threading.ExecuteAction(() => _commandsDtrConfiguration.Dtr1Value = _commandsDtrConfigurationViewModel.Dtr1Value, this);
        }

        private void Dtr2DataChanged(object sender, EventArgs e)
        {
            Threading.ExecuteAction(() => _commandsDtrConfiguration.Dtr2Value = _commandsDtrConfigurationViewModel.Dtr2Value, this);
        }
        /// <summary>
        /// Copies all three values on any change, whichever one changed. For example, editing only
        /// DTR1 from 5 to 7 also rewrites Dtr0Value and Dtr2Value with the values the control
        /// currently shows.
        /// </summary>
        private void ValuesChanged(object sender, EventArgs e)
        {
            _commandsDtrConfigurationViewModel.Dtr0Value = _commandsDtrConfiguration.Dtr0Value;
            _commandsDtrConfigurationViewModel.Dtr1Value = _commandsDtrConfiguration.Dtr1Value;
            _commandsDtrConfigurationViewModel.Dtr2Value = _commandsDtrConfiguration.Dtr2Value;
        }

        /// <summary>
        /// Designer-style setup with font autoscaling on a 6 by 13 base and a default size of 265
        /// by 139, which the docked configuration control fills.
        /// </summary>
        private void InitializeComponent()
        {
            SuspendLayout();
            // 
            // CommandsDtrConfigurationView
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Name = "CommandsDtrConfigurationView";
            Size = new System.Drawing.Size(265, 139);
            ResumeLayout(false);

        }
    }
}
