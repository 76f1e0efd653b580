/*
 * Wraps a CommandsDali102Configuration control in a docked user control and turns each of its ten
 * button events into one parameterless call on CommandsDali102ConfigurationViewModel. The
 * constructor creates the child, docks it to fill and subscribes every handler. Dispose removes
 * the same ten subscriptions before handing over to the base class. No values flow from the view
 * model back to the control, so the view holds no state beyond its two references.
 */
using System;
using System.Windows.Forms;
using MultiOne.Forms.Commands.CommandsControl;
using MultiOne.Forms.Commands.CommandsViewModel;

namespace MultiOne.Forms.Commands.CommandsView
{
    public class CommandsDali102ConfigurationView : UserControl
    {
        /// <summary>
        /// Supplied by the caller and the only target of the click handlers. The view never
        /// subscribes to its events, so nothing needs detaching from it.
        /// </summary>
        readonly CommandsDali102ConfigurationViewModel _commandsDali102ConfigurationViewModel;
        /// <summary>
        /// Created in the constructor and owned by this view. Because it is added to Controls,
        /// base.Dispose also disposes it.
        /// </summary>
        readonly CommandsDali102Configuration _commandsDali102Configuration;

        internal CommandsDali102ConfigurationView(CommandsDali102ConfigurationViewModel commandsDali102ConfigurationViewModel)
        {
            // Runs first so the designer settings (size and autoscaling) are in place before the
            // child is added and docked.
            InitializeComponent();

            _commandsDali102Configuration = new CommandsDali102Configuration();
            _commandsDali102ConfigurationViewModel = commandsDali102ConfigurationViewModel;
            Controls.Add(_commandsDali102Configuration);
            // Fill docking makes the child follow this control's size, starting from the 407 by
            // 139 set in InitializeComponent.
            _commandsDali102Configuration.Dock = DockStyle.Fill;
            // Every click event of the child is routed to a handler in this class. Adding a button
            // means adding a subscription here and a matching removal in Dispose.
            _commandsDali102Configuration.OnDtrToMaxLevelClicked
                += OnDtrToMaxLevelClicked;
            _commandsDali102Configuration.OnDtrToMinLevelClicked
                += OnDtrToMinLevelClicked;
            _commandsDali102Configuration.OnDtrToPowerOnLevelClicked
                += OnDtrToPowerOnLevelClicked;
            _commandsDali102Configuration.OnActualLevelToDtrClicked
                += OnActualLevelToDtrClicked;
            _commandsDali102Configuration.OnDtrToFadeTimeClicked
                += OnDtrToFadeTimeClicked;
            _commandsDali102Configuration.OnDtrToFadeRateClicked
                += OnDtrToFadeRateClicked;
            _commandsDali102Configuration.OnResetClicked
                += OnResetClicked;
            _commandsDali102Configuration.OnDtrToSystemFailLevelClicked
                += OnDtrToSystemFailLevelClicked;
            _commandsDali102Configuration.OnStepUpButtonClicked
                += OnStepUpButtonClicked;
            _commandsDali102Configuration.OnStepDownButtonClicked
                += OnStepDownButtonClicked;
        }

        /// <summary>
        /// Detaches the ten handlers in the same order they were added, then lets the base class
        /// dispose the docked child. The constructor always sets the field, so there is no null
        /// check here.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            _commandsDali102Configuration.OnDtrToMaxLevelClicked
                -= OnDtrToMaxLevelClicked;
            _commandsDali102Configuration.OnDtrToMinLevelClicked
                -= OnDtrToMinLevelClicked;
            _commandsDali102Configuration.OnDtrToPowerOnLevelClicked
                -= OnDtrToPowerOnLevelClicked;
            _commandsDali102Configuration.OnActualLevelToDtrClicked
                -= OnActualLevelToDtrClicked;
            _commandsDali102Configuration.OnDtrToFadeTimeClicked
                -= OnDtrToFadeTimeClicked;
            _commandsDali102Configuration.OnDtrToFadeRateClicked
                -= OnDtrToFadeRateClicked;
            _commandsDali102Configuration.OnResetClicked
                -= OnResetClicked;
            _commandsDali102Configuration.OnDtrToSystemFailLevelClicked
                -= OnDtrToSystemFailLevelClicked;
            _commandsDali102Configuration.OnStepUpButtonClicked
                -= OnStepUpButtonClicked;
            _commandsDali102Configuration.OnStepDownButtonClicked
                -= OnStepDownButtonClicked;
            base.Dispose(disposing);
        }

        /// <summary>
        /// Each handler ignores sender and arguments and makes exactly one view-model call. What
        /// that call sends or changes is decided entirely by the view model.
        /// </summary>
        private void OnDtrToMaxLevelClicked(object sender, EventArgs e)
        {
            _commandsDali102ConfigurationViewModel.DtrToMaxLevel();
        }

        private void OnDtrToMinLevelClicked(object sender, EventArgs e)
        {
            _commandsDali102ConfigurationViewModel.DtrToMinLevel();
        }

        private void OnDtrToPowerOnLevelClicked(object sender, EventArgs e)
        {
            _commandsDali102ConfigurationViewModel.DtrToPowerOnLevel();
        }

        private void OnActualLevelToDtrClicked(object sender, EventArgs e)
        {
            _commandsDali102ConfigurationViewModel.ActualLevelToDtr();
        }

        private void OnDtrToFadeTimeClicked(object sender, EventArgs e)
        {
            _commandsDali102ConfigurationViewModel.DtrToFadeTime();
        }

        private void OnDtrToFadeRateClicked(object sender, EventArgs e)
        {
            _commandsDali102ConfigurationViewModel.DtrToFadeRate();
        }

        private void OnResetClicked(object sender, EventArgs e)
        {
            _commandsDali102ConfigurationViewModel.Reset();
        }

        private void OnDtrToSystemFailLevelClicked(object sender, EventArgs e)
        {
            _commandsDali102ConfigurationViewModel.DtrToSystemFailLevel();
        }
        private void OnStepUpButtonClicked(object sender, EventArgs e)
        {
            _commandsDali102ConfigurationViewModel.StepUp();
        }
        private void OnStepDownButtonClicked(object sender, EventArgs e)
        {
            _commandsDali102ConfigurationViewModel.StepDown();
        }

        /// <summary>
        /// Designer-style setup with font autoscaling on a 6 by 13 base. ResumeLayout(false)
        /// applies the settings without forcing an immediate layout pass.
        /// </summary>
        private void InitializeComponent()
        {
            SuspendLayout();
            // 
            // CommandsDali102ConfigrationView
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Name = "CommandsDali102ConfigrationView";
            Size = new System.Drawing.Size(407, 139);
            ResumeLayout(false);
        }
    }
}
