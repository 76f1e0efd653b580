/*
 * A WinForms host view that builds a CommandsCommander control on first Load and keeps it in step
 * with a CommandsCommanderViewModel in both directions. The view model's DataChangedHandled and
 * CommandsFiltered events push results and filtered command lists into the control. The control's
 * send, selection and value events write back into the view model. The ViewIsUpdating flag and the
 * ViewUpdateCompleted event let Dispose wait until either side finishes an update before the base
 * control is torn down.
 */
using MultiOne.Forms.Commands.CommandsControl;
using MultiOne.Forms.Commands.CommandsViewModel;
using System;
using System.Drawing;
using System.Windows.Forms;
using Utility;

namespace MultiOne.Forms.Commands.CommandsView
{
    public class CommandsCommanderView : UserControl
    {
        #region Fields

        private readonly CommandsCommanderViewModel _commandsCommanderViewModel;
        /// <summary>
        /// Stays null until the first Load. CommandsFiltered dereferences it without a check, so it
        /// relies on that event not arriving before Load.
        /// </summary>
        private CommandsCommander _commandsCommander;

        #endregion

        #region Constructor

        internal CommandsCommanderView(CommandsCommanderViewModel commandsCommanderViewModel)
        {
            InitializeComponent();

            _commandsCommanderViewModel = commandsCommanderViewModel;
            // Subscribed in the constructor, before the child control exists. That is why
            // DataChangedHandled has to check for a null control.
            _commandsCommanderViewModel.DataChangedHandled += DataChangedHandled;
            _commandsCommanderViewModel.CommandsFiltered += CommandsFiltered;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Handlers are detached first so no new updates arrive. If the view model or the view is
        /// still mid-update, disposal is re-queued as a Dispose(true) call on that update's
        /// completion event, and this call returns without disposing. On the re-entered call,
        /// removing the handlers again does nothing, because removing a handler that is not
        /// attached is a no-op.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (_commandsCommanderViewModel != null)
            {
                lock (_commandsCommanderViewModel)
                {
                    _commandsCommanderViewModel.DataChangedHandled -= DataChangedHandled;
                    _commandsCommanderViewModel.CommandsFiltered -= CommandsFiltered;
                    if (_commandsCommander != null)
                    {
                        _commandsCommander.OnSendButtonClicked -= OnSendButtonClicked;
                        _commandsCommander.OnSelectedIndexChanged -= OnSelectedIndexChanged;
                        _commandsCommander.OnSelectedCommandsIndexChanged -= OnSelectedCommandsIndexChanged;
                        _commandsCommander.ValuesChanged -= ValuesChanged;
                    }
                    // View model updates are checked before view updates. A disposal that arrives
                    // during both is deferred to the view model's completion first; the re-entered
                    // call then checks the view flag.
                    if (_commandsCommanderViewModel.IsUpdating)
                    {
                        _commandsCommanderViewModel.ViewModelDataChangedCompleted += (sender, e) => Dispose(true);
                        return;
                    }
                    if (ViewIsUpdating)
                    {
                        ViewUpdateCompleted += (sender, e) => Dispose(true);
                        return;
                    }
                }
            }

            // Base disposal is routed through Utility.Threading.ExecuteAction with this control,
            // like every other control update in this view.
            Utility.Threading.ExecuteAction(() => base.Dispose(disposing), this);
        }

        #endregion

        #region Events Handlers

        #region Event Handler Load and Dispose

        private void OnLoad(object sender, EventArgs e)
        {
            AddControls();
        }

        private void AddControls()
        {
            // On the first Load, Contains(null) is false, so the child is created. A later Load
            // finds the same instance and adds nothing.
            if (!Controls.Contains(_commandsCommander))
            {
                _commandsCommander = new CommandsCommander();
                Controls.Add(_commandsCommander);
                _commandsCommander.Dock = DockStyle.Fill;

                // The child must exist before this, because InitCommandList passes it the types
                // and the binding source. The filter applied at the end then uses the view model's
                // current type text.
                InitCommandList();
                InitializeControl();
                // Handlers are attached only after the list and the values are initialised. Any
                // change events the control raises during that setup therefore do not reach the
                // view model.
                _commandsCommander.OnSendButtonClicked += OnSendButtonClicked;
                _commandsCommander.OnSelectedIndexChanged += OnSelectedIndexChanged;
                _commandsCommander.OnSelectedCommandsIndexChanged += OnSelectedCommandsIndexChanged;
                _commandsCommander.ValuesChanged += ValuesChanged;
            }
        }

        private void InitializeControl()
        {
            Utility.Threading.ExecuteAction(InitCommandsControlValues, this);
        }

        #region Threading and reentracy protection

        private event EventHandler ViewUpdateCompleted;

        private bool ViewIsUpdating { get; set; }

        /// <summary>
        /// The updating flag is set for the whole copy of result, type and command into the
        /// control. A DataChangedHandled arriving in this window is dropped rather than applied
        /// twice.
        /// </summary>
        private void InitCommandsControlValues()
        {
            // set updating state for initialize control
            SetUpdateState(true);

            _commandsCommander.UpdateUi(_commandsCommanderViewModel.DataChangedSuccess,
                _commandsCommanderViewModel.DataChangedValue, _commandsCommanderViewModel.DataChangedMessageResult);
            _commandsCommander.CmdType = _commandsCommanderViewModel.CmdType;
            _commandsCommander.CmdCommands = _commandsCommanderViewModel.CmdCommands;

            //set updating state to false and call view update completed for dispose view if need
            SetUpdateState(false);
            // Raised after the flag is cleared, so a deferred Dispose(true) that runs here sees
            // ViewIsUpdating false and completes.
            InvokeViewUpdateCompleted();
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

        private void DataChangedHandled(object sender, EventArgs e)
        {
            // don't handle the events while initializing control
            if (ViewIsUpdating || _commandsCommander == null) return;

            // Re-reads the success flag, value and message from the view model at run time, rather
            // than taking them from the event arguments.
            Utility.Threading.ExecuteAction(() =>

            _commandsCommander.UpdateUi(_commandsCommanderViewModel.DataChangedSuccess,
                _commandsCommanderViewModel.DataChangedValue, _commandsCommanderViewModel.DataChangedMessageResult)
            , this);
        }

        private void CommandsFiltered(object sender, EventArgs e)
        {
            _commandsCommander.SetFilteredDaliCommands(_commandsCommanderViewModel.CommandsBindingSource);
        }

        private void InitCommandList()
        {
            _commandsCommanderViewModel.InitCommandList();
            // Example: the control receives Types for its type selector and CommandsBindingSource
            // for its command list. FilterCommands then narrows that source to the type currently
            // selected.
            _commandsCommander.InitCommandList(
                        _commandsCommanderViewModel.Types,
                        _commandsCommanderViewModel.CommandsBindingSource);
            _commandsCommanderViewModel.FilterCommands(_commandsCommanderViewModel.SelectedCmdTypeText);
        }

        private void ErrorRaised(object sender, ErrorEventArgs e)
        {
            _commandsCommander.ShowErrorMessageBox(e.Text, e.Caption);
        }

        private void ResultSendCommand(object sender, EventArgs e)
        {
            _commandsCommander.ChangeResultLabel();
        }

        #endregion

        #region Event Handlers CommandsCommander

        private void OnSendButtonClicked(object sender, EventArgs e)
        {
            // Passes the raw data text and the selected command value; any parsing or validation
            // happens in the view model.
            _commandsCommanderViewModel.SendCommand
                    (_commandsCommander.DataTextBoxText, _commandsCommander.CmdComboBoxSelectedValue);
        }

        private void OnSelectedIndexChanged(object sender, EventArgs e)
        {
            // The type is copied first because FilterCommands filters on SelectedCmdTypeText,
            // which is read from the view model after the assignment.
            _commandsCommanderViewModel.CmdType = _commandsCommander.CmdType;
            _commandsCommanderViewModel.FilterCommands(_commandsCommanderViewModel.SelectedCmdTypeText);
        }

        private void OnSelectedCommandsIndexChanged(object sender, EventArgs e)
        {
            _commandsCommanderViewModel.CmdCommands = _commandsCommander.CmdCommands;
        }

        private void ValuesChanged(object sender, EventArgs e)
        {
            // int.Parse throws a FormatException for text that is not an integer, including an
            // empty box. For example, "12" stores 12.
            _commandsCommanderViewModel.DataChangedValue = int.Parse(_commandsCommander.DataTextBoxText);
        }

        #endregion

        #endregion

        #region Generate by designer

        private void InitializeComponent()
        {
            SuspendLayout();
            // 
            // CommandsCommanderView
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            AutoSize = true;
            Margin = new Padding(0, 0, 0, 3);
            Name = "CommandsCommanderView";
            Size = new Size(575, 80);
            Load += OnLoad;
            ResumeLayout(false);
        }

        #endregion
    }
}
