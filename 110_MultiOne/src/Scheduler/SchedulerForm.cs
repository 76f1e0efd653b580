/*
 * Lets the user build a schedule of command, loop and DC items, edit the selected item, save it to
 * or load it from a file, and run it through a ScheduleExecutor. Button handlers only change
 * _schedule. The schedule then raises ScheduleChanged or ScheduleItemChanged, and those handlers
 * shift _selectedIndex and call InitScheduleTable, which rebuilds the grid rows and the editor
 * panel. While a run is active, executor events drive which buttons are enabled and which row is
 * highlighted, and each UI update goes through ThreadingApp.ExecuteAction with this form. The
 * executor must exist before any schedule is built, because the commands dictionary, type list and
 * device addresses all come from it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using MultiOne.Forms;
using MultiOne.Properties;
using NetworkLayout;
using LordeMex;
using Scheduler;
using ThreadingApp = Utility.Threading;

namespace MultiOne.Scheduler
{
    internal partial class SchedulerForm : ParentUserForm
    {
        /// <summary>
        /// Grid row index remembered across grid rebuilds, where -1 means no selection.
        /// ScheduleFormScheduleChanged shifts it and InitScheduleTable reselects it.
        /// </summary>
        private int _selectedIndex = -1;
        /// <summary>
        /// Created once in the constructor. Its State decides whether saving, loading and editing
        /// are allowed.
        /// </summary>
        private readonly ScheduleExecutor _executor;
        /// <summary>
        /// Replaced on a communication mode change and on a load, so its event handlers must be
        /// detached from the old instance and attached to the new one.
        /// </summary>
        private Schedule _schedule;
        /// <summary>
        /// Stays true until a save dialog is confirmed. After that, SaveToFile writes straight to
        /// _savePath using _fileType.
        /// </summary>
        private bool _saveAs = true;
        private string _savePath = string.Empty;
        private ScheduleFileHandler.FileExtension _fileType;
        /// <summary>
        /// The three item editors are created once and reused. ConfigureSelectedItem docks one of
        /// them into row 1 of selectedItemGroupBox.
        /// </summary>
        private readonly CmdItemControl _cmdEditControl;
        private readonly DCItemControl _dcEditControl;
        private readonly ForItemControl _forEditControl;
        /// <summary>
        /// False only under the Service profile; see SetSchedulerModificationPrivileges.
        /// </summary>
        private bool _schedulerModificationsAllowed = true;

        /// <summary>
        /// The base form receives the device layer, communication manager, preferences and focus
        /// delegate taken from formData.
        /// </summary>
        internal SchedulerForm(FormData formData, Traceability.ITraceabilityController traceabilityController)
          : base(formData.DeviceLayer, formData.CommManager, formData.PreferencesManager.Preferences, formData.FocusDelegate, null)
        {
            InitializeComponent();

            _preferences.CommunicationModeChanged += PreferencesOnCommunicationModeChanged;

            // The DC editor needs the device layer, while the command and loop editors are created
            // without arguments.
            _cmdEditControl = new CmdItemControl();
            _forEditControl = new ForItemControl();
            _dcEditControl = new DCItemControl(_devLayer);

            // Must be created before InitializeNewScheduleAndSelectedProtocol, because that method
            // asks the executor for the commands dictionary.
            _executor = new ScheduleExecutor(_commManager, _devLayer, traceabilityController);
            // The flag is set before the schedule is initialized because the add buttons are
            // enabled from it there.
            SetSchedulerModificationPrivileges();
            InitializeNewScheduleAndSelectedProtocol();
            // These three handlers stay attached for the form's lifetime and are removed in
            // Dispose and UnsubscribeToEvents.
            _executor.ScheduleStateChanged += ExecutorOnScheduleStateChanged;
            _executor.SelectedItemChanged += ExecutorOnSelectedItemChanged;
            _executor.ScheduleErrorMessage += ExecutorOnScheduleErrorMessage;

            // Fills the grid and sets the edit buttons and editor panel to match the current,
            // empty, selection.
            InitScheduleTable();

            // DC items can only be added under the Factory profile; ConfigureSelectedItem applies
            // the same profile check.
            if (ApplicationState.ApplicationType != Utility.ApplicationProfile.Factory)
            {
                addDCButton.Visible = false;
            }

            SetSchedulerModificationPrivileges();

        }

        /// <summary>
        /// Re-raised from ExecutorOnScheduleStateChanged with the executor's sender and arguments.
        /// </summary>
        internal event EventHandler OnScheduleStateChanged;
        public override bool CanSave()
        {
            CheckDisposedStatus();

            // Saving requires edit rights and an executor that is not actively running, so a
            // paused schedule can be saved. Under the Service profile this is always false.
            return _schedulerModificationsAllowed && (_executor.State == ScheduleExecutorState.NotRunning || _executor.State == ScheduleExecutorState.Paused);
        }

        public override void SaveToFile(bool saveAs)
        {
            CheckDisposedStatus();
            // An explicit save-as forces the dialog again even after an earlier save.
            if (saveAs)
            {
                _saveAs = true;
            }

            if (_saveAs)
            {
                using (SaveFileDialog saveFileDialog = new SaveFileDialog())
                {
                    saveFileDialog.Filter = "EVDARIA Scheduler file|*.mos|XML file|*.xml";
                    saveFileDialog.DefaultExt = "mos";

                    // If the dialog is cancelled, _saveAs stays true and nothing is written.
                    if (saveFileDialog.ShowDialog() == DialogResult.OK)
                    {
                        _savePath = saveFileDialog.FileName;
                        // FilterIndex is 1-based, so entry 1 (.mos) selects mos and any other
                        // entry selects xml.
                        _fileType = saveFileDialog.FilterIndex == 1
                            ? ScheduleFileHandler.FileExtension.mos
                            : ScheduleFileHandler.FileExtension.xml;
                        var scheduleFileHandler = new ScheduleFileHandler(new FileHandler.NonStaticFileAccessor());
                        scheduleFileHandler.SaveToFile(_savePath, _schedule, _fileType);
                        _saveAs = false;
                    }
                }
            }
            else
            {
                // Reuses the path and format chosen in the last confirmed dialog.
                var scheduleFileHandler = new ScheduleFileHandler(new FileHandler.NonStaticFileAccessor());
                scheduleFileHandler.SaveToFile(_savePath, _schedule, _fileType);
            }
        }

        public override bool CanLoad()
        {
            CheckDisposedStatus();

            // Uses the same state check as CanSave but no privilege check, so the Service profile
            // can still load.
            return _executor.State == ScheduleExecutorState.NotRunning || _executor.State == ScheduleExecutorState.Paused;
        }

        public override void LoadFromFile()
        {
            CheckDisposedStatus();
            using (OpenFileDialog openFileDialog = new OpenFileDialog())
            {
                // Appends to the dialog's initially empty Filter, leaving a single .mos entry.
                openFileDialog.Filter += "EVDARIA Scheduler file|*.mos";
                openFileDialog.DefaultExt = "mos";
                openFileDialog.RestoreDirectory = true;
                openFileDialog.Multiselect = false;

                if (openFileDialog.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
                // Loading needs the commands dictionary to parse items. Without it the user is
                // told and the current schedule is left untouched.
                if (CommandsDictionary() == null)
                {
                    string message = SchedulerResources.SchedulerCommandsNull;

                    ThreadingApp
                        .ExecuteAction(
                            () =>
                            ZentevikMessageBox.Show(
                                message, SchedulerResources.ErrorTitle, MessageBoxButtons.OK), this);
                    return;
                }

                try
                {
                    // Detaches from the outgoing schedule before _schedule is replaced, so the old
                    // instance can no longer refresh this form.
                    UnsubscribeScheduleEvents();
                    var scheduleFileHandler = new ScheduleFileHandler(new FileHandler.NonStaticFileAccessor());
                    // Loads with the same factory flag and commands dictionary that
                    // InitializeSchedule passes to a new Schedule.
                    _schedule = scheduleFileHandler.Load(openFileDialog.FileName,
                        ApplicationState.ApplicationType == Utility.ApplicationProfile.Factory,
                        CommandsDictionary());
                    SubscribeScheduleEvents();
                    LoadCommandsTypesAndDeviceAddresses();
                    // Resets the remembered selection and rebuilds the grid for the loaded
                    // schedule.
                    RefreshAfterScheduleChange();
                }
                catch (InvalidOperationException ex)
                {
                    // Falls back to a generic load error text when the exception carries no
                    // message.
                    string message = string.IsNullOrEmpty(ex.Message)
                                         ? SchedulerResources.LoadFileError
                                         : ex.Message;
                    ThreadingApp.ExecuteAction(
                        () => ZentevikMessageBox.Show(message, SchedulerResources.ErrorTitle, 
                            MessageBoxButtons.OK), this);

                    // Subscribe events if we have a valid schedule. We can still show the user the commands and addresses !!
                    if (null != _schedule && _schedule.IsValid)
                    {
                        SubscribeScheduleEvents();
                        LoadCommandsTypesAndDeviceAddresses();
                        RefreshAfterScheduleChange();
                    }
                }
                catch (Exception ex)
                {
                    // Any other failure only shows the message. The detach and reattach pair then
                    // leaves exactly one set of handlers on whichever schedule _schedule now
                    // holds.
                    ThreadingApp.ExecuteAction(
                        () => ZentevikMessageBox.Show(ex.Message, SchedulerResources.ErrorTitle, 
                            MessageBoxButtons.OK), this);
                    UnsubscribeScheduleEvents();
                    SubscribeScheduleEvents();
                }
            }
        }

        /// <summary>
        /// Detaches from the preferences and the executor so they stop calling into the disposed
        /// form, then releases the designer components through the base class.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (_preferences != null)
            {
                _preferences.CommunicationModeChanged -= PreferencesOnCommunicationModeChanged;
            }

            if (_executor != null)
            {
                _executor.ScheduleStateChanged -= ExecutorOnScheduleStateChanged;
                _executor.SelectedItemChanged -= ExecutorOnSelectedItemChanged;
                _executor.ScheduleErrorMessage -= ExecutorOnScheduleErrorMessage;
            }

            UnsubscribeScheduleEvents();

            base.Dispose(disposing);
        }

        /// <summary>
        /// Null-safe. Removing a handler that is not attached is a no-op, so this can be called
        /// repeatedly before SubscribeScheduleEvents.
        /// </summary>
        private void UnsubscribeScheduleEvents()
        {
            if (_schedule != null)
            {
                _schedule.ScheduleChanged -= ScheduleFormScheduleChanged;
                _schedule.ScheduleItemChanged -= SchedulerFormScheduleItemChanged;
            }
        }

        private void SubscribeScheduleEvents()
        {
            if (_schedule != null)
            {
                _schedule.ScheduleChanged += ScheduleFormScheduleChanged;
                _schedule.ScheduleItemChanged += SchedulerFormScheduleItemChanged;
            }
        }

        /// <summary>
        /// Guards the public overrides, which the host may call after the form is closed.
        /// </summary>
        private void CheckDisposedStatus()
        {
            if (IsDisposed)
            {
                throw new ObjectDisposedException(GetType().Name);
            }
        }

        /// <summary>
        /// Load commands and Device Address into respective dropdowns in UI.
        /// </summary>
        private void LoadCommandsTypesAndDeviceAddresses()
        {
            // With no command set available, this returns early and the editors keep whatever
            // lists they already had.
            CommLayerInterface.Commands commands = _executor.GetCommands;

            if (commands == null)
            {
                return;
            }
            _cmdEditControl.CmdTypes = TypeList();
            _cmdEditControl.Commands = commands;
            // The selected-device and broadcast choices always come first, followed by the
            // addresses reported by the executor.
            var addresses = new List<string> { SchedulerResources.SelectedDevice, SchedulerResources.Broadcast };
            addresses.AddRange(_executor.DeviceAddresses());
            _dcEditControl.DeviceAddresses = addresses;


        }

        private List<string> TypeList()
        {
            var types = _executor.GetTypeList;
            // Puts "All" at position 0 of the list returned by GetTypeList before it goes to the
            // command editor.
            types.Insert(0, "All");
            return types;
        }

        private void InitializeNewScheduleAndSelectedProtocol()
        {
            // Creates a new, empty schedule, discarding the previous one and its items.
            InitializeSchedule();
            Dictionary<int, string> commandsDictionary = CommandsDictionary();

            // CMD items need at least one known command, so the button is disabled when the
            // dictionary is null or empty.
            addCmdButton.Enabled = commandsDictionary != null && commandsDictionary.Any() && _schedulerModificationsAllowed;
            addDCButton.Enabled = _schedulerModificationsAllowed;
            addForButton.Enabled = _schedulerModificationsAllowed;
            // Attaches to the new schedule before ClearAll and PopulateScheduleView run.
            SubscribeScheduleEvents();
            _schedule.ClearAll();
            PopulateScheduleView();

            // Load Commands and Device ID into UI
            LoadCommandsTypesAndDeviceAddresses();
        }

        private void InitScheduleTable()
        {
            // SelectionChanged is detached while rows are cleared and re-added; otherwise each row
            // change would rewrite _selectedIndex before it is restored below.
            if (scheduleDataGridView != null)
            {
                scheduleDataGridView.SelectionChanged -= ScheduleDataGridViewSelectionChanged;
            }

            PopulateScheduleView();

            if (scheduleDataGridView != null)
            {
                scheduleDataGridView.SelectionChanged += ScheduleDataGridViewSelectionChanged;
            }


            // Reselects the row remembered before the rebuild and scrolls it into view.
            if (_selectedIndex != -1)
            {
                SetSelectedIndex(_selectedIndex);
            }

            // While a run is active or paused, the editor panel is not refreshed;
            // SetSchedulerButtonsVisibility controls the buttons instead.
            if (_executor.State == ScheduleExecutorState.NotRunning)
            {
                UpdateScheduleViewModel();
            }
        }

        private void InitializeSchedule()
        {
            Dictionary<int, string> commandsDictionary = CommandsDictionary();
            // The schedule's factory mode follows the application profile.
            _schedule = new Schedule(ApplicationState.ApplicationType == Utility.ApplicationProfile.Factory, commandsDictionary);
        }

        private Dictionary<int, string> CommandsDictionary()
        {
            return _executor.CommandsDictionary();
        }

        private void PopulateScheduleView()
        {
            // Don't repopulate the view with nothing to populate with or if
            // no grid exists.
            if (scheduleDataGridView == null || _schedule == null)
            {
                return;
            }

            // Schedule events are detached while the grid is rebuilt and reattached afterwards.
            UnsubscribeScheduleEvents();

            // Remove all rows
            scheduleDataGridView.Rows.Clear();

            foreach (ScheduleItem scheduleItem in _schedule.ScheduleItems)
            {
                // Each row has two cells, the item's text and its last response. Rows are added in
                // ScheduleItems order, so a row index is also the item's position in the schedule.
                scheduleDataGridView.Rows.Add(new object[] { scheduleItem.ToString(), scheduleItem.Response });
            }

            SubscribeScheduleEvents();
        }


        private void UpdateScheduleViewModel()
        {
            if (scheduleDataGridView == null)
            {
                return;
            }

            // Editing needs a selected row and edit rights.
            bool canEdit = scheduleDataGridView.SelectedRows.Count != 0 && _schedulerModificationsAllowed;

            ThreadingApp.ExecuteAction(() => selectedItemGroupBox.Enabled = canEdit, this);
            ThreadingApp.ExecuteAction(() => removeButton.Enabled = canEdit, this);
            ThreadingApp.ExecuteAction(() => upButton.Enabled = canEdit, this);
            ThreadingApp.ExecuteAction(() => downButton.Enabled = canEdit, this);
            ThreadingApp.ExecuteAction(() => clearAllButton.Enabled = canEdit, this);

            // Row 0 of selectedItemGroupBox always holds timingSelectControl. Any control at index
            // 1 is the editor from the previous selection and is removed before a new one is
            // docked.
            if (selectedItemGroupBox.Controls.Count > 1)
            {
                selectedItemGroupBox.Controls.RemoveAt(1);
            }

            if (scheduleDataGridView.SelectedRows.Count == 0 || _schedule.ScheduleItems.Count == 0)
            {
                return;
            }

            // Maps the selected grid row to the item at the same position, which relies on the row
            // order set by PopulateScheduleView.
            ScheduleItem scheduleItem = _schedule.ScheduleItems.ElementAt(scheduleDataGridView.SelectedRows[0].Index);

            timingSelectControl.Initialize(scheduleItem);
            timingSelectControl.Enabled = canEdit;
            ConfigureSelectedItem(scheduleItem);
        }

        private void ConfigureSelectedItem(ScheduleItem item)
        {
            // Checks for a loop item first, then a command item, then a DC item. Any other item
            // type hides the editor panel.
            BeginForItem foritem;
            if ((foritem = item as BeginForItem) != null)
            {
                selectedItemGroupBox.Visible = true;
                _forEditControl.Initialize(foritem);
                selectedItemGroupBox.Controls.Add(_forEditControl, 0, 1);
                _forEditControl.Dock = DockStyle.Fill;
            }
            else
            {
                CmdItem cmditem;
                if ((cmditem = item as CmdItem) != null)
                {
                    selectedItemGroupBox.Visible = true;
                    _cmdEditControl.Initialize(cmditem);
                    selectedItemGroupBox.Controls.Add(_cmdEditControl, 0, 1);
                    _cmdEditControl.Dock = DockStyle.Fill;
                }
                else
                {
                    DcItem dcitem;
                    if ((dcitem = item as DcItem) != null)
                    {
                        // Outside the Factory profile, a DC item gets no editor and the panel's
                        // visibility is left as it was.
                        if (ApplicationState.ApplicationType == Utility.ApplicationProfile.Factory)
                        {
                            selectedItemGroupBox.Visible = true;
                            _dcEditControl.Initialize(dcitem);
                            selectedItemGroupBox.Controls.Add(_dcEditControl, 0, 1);
                            _dcEditControl.Dock = DockStyle.Fill;
                        }
                    }
                    else
                    {
                        selectedItemGroupBox.Visible = false;
                    }
                }
            }
        }

        private void SetSchedulerButtonsVisibility()
        {
            ScheduleExecutorState executionState = _executor.State;
            // Paused counts as running here, because only NotRunning clears it. For example, when
            // paused Play is disabled, the second button reads Resume and is enabled, Stop is
            // enabled, and all editing is off.
            bool running = !Equals(executionState, ScheduleExecutorState.NotRunning);
            bool paused = Equals(executionState, ScheduleExecutorState.Paused);
            bool editControlsEnabled = scheduleDataGridView.SelectedRows.Count != 0 && !running && _schedulerModificationsAllowed;

            ThreadingApp.ExecuteAction(() => upButton.Enabled = editControlsEnabled, this);
            ThreadingApp.ExecuteAction(() => downButton.Enabled = editControlsEnabled, this);
            ThreadingApp.ExecuteAction(() => removeButton.Enabled = editControlsEnabled, this);
            ThreadingApp.ExecuteAction(() => clearAllButton.Enabled = editControlsEnabled, this);
            ThreadingApp.ExecuteAction(() => selectedItemGroupBox.Enabled = editControlsEnabled, this);

            Dictionary<int, string> commandsDictionary = CommandsDictionary();
            ThreadingApp.ExecuteAction(() =>
            addCmdButton.Enabled = commandsDictionary != null && commandsDictionary.Any() && !running && _schedulerModificationsAllowed, this);
            ThreadingApp.ExecuteAction(() => addDCButton.Enabled = !running && _schedulerModificationsAllowed, this);
            ThreadingApp.ExecuteAction(() => addForButton.Enabled = !running && _schedulerModificationsAllowed, this);

            ThreadingApp.ExecuteAction(() => playButton.Enabled = !running, this);
            ThreadingApp.ExecuteAction(() => pauseButton.Text = paused ? "Resume" : "Pause", this);
            ThreadingApp.ExecuteAction(() => pauseButton.Enabled = running, this);
            ThreadingApp.ExecuteAction(() => stopButton.Enabled = running, this);
        }

        private void AddNewItem(Schedule.ScheduleItemType type)
        {
            // A new item goes directly after the selected row; with no selection it is appended at
            // the end.
            if (scheduleDataGridView.SelectedRows.Count > 0)
            {
                var index = scheduleDataGridView.SelectedRows[0].Index;
                _schedule.InsertAfter(type, index);
            }
            else
            {
                _schedule.Add(type);
            }
        }

        private void SetSelectedIndex(int index)
        {
            if (scheduleDataGridView == null)
            {
                return;
            }

            // Only scrolls when the newly selected row is outside the visible area.
            scheduleDataGridView.Rows[index].Selected = true;
            if (!scheduleDataGridView.SelectedRows[0].Displayed)
            {
                // top line on view
                int top = scheduleDataGridView.FirstDisplayedScrollingRowIndex;

                // total rows in view
                int rowsInView = scheduleDataGridView.DisplayedRowCount(true);

                // bottom line on view
                int bottom = top + rowsInView - 1;

                // how far do we need to move selected index to get to bottom of view
                int offset = index - bottom;

                // the top index in the view to see both selected and the rest of 
                // the bottom lines
                int start = top + offset;

                // guard conditions
                start = Math.Max(start, 0);
                // For a row above the view, start can go negative (index 3 with 5 visible rows
                // gives -1), so it is clamped to 0 and to the last row.
                start = Math.Min(start, scheduleDataGridView.RowCount - 1);

                scheduleDataGridView.FirstDisplayedScrollingRowIndex = start;
            }
        }

        private void PreferencesOnCommunicationModeChanged(object sender, EventArgs eventArgs)
        {
            // The current schedule is abandoned. Its handlers are removed, privileges are
            // recomputed, and a new empty schedule is built on the UI thread.
            UnsubscribeScheduleEvents();

            SetSchedulerModificationPrivileges();

            ThreadingApp.ExecuteAction(InitializeNewScheduleAndSelectedProtocol, this);
        }

        private void ScheduleDataGridViewSelectionChanged(object sender, EventArgs e)
        {
            // Keeps _selectedIndex in step with what the user clicked, or -1 when nothing is
            // selected.
            if (scheduleDataGridView.SelectedRows.Count != 0)
            {
                _selectedIndex = scheduleDataGridView.SelectedRows[0].Index;
            }
            else
            {
                _selectedIndex = -1;
            }

            if (_executor.State == ScheduleExecutorState.NotRunning)
            {
                UpdateScheduleViewModel();
            }
        }

        #region Button Click Handlers
        private void PlayButtonClick(object sender, EventArgs e)
        {
            // Watches the layout of the selected protocol so that choosing another node stops the
            // run; see LayoutOnSelectedNodeChanged.
            NetworkLayout.NetworkLayout layout = _commManager.GetNetworkLayout(_preferences.SelectedProtocol);
            layout.SelectedNodeChanged += LayoutOnSelectedNodeChanged;

            // Previous responses are cleared before the executor gets the schedule.
            _schedule.CleanCommandResponses();

            _executor.Schedule = _schedule;
            // Attached once per run and removed in ExecutorOnScheduleStateChanged when the state
            // returns to NotRunning.
            _executor.ScheduleItemExecuted += ExecutorOnScheduleItemExecuted;
            // The run targets the node selected in the layout at the moment Play is pressed.
            _executor.Start(layout.SelectedNode);
        }

        private void LayoutOnSelectedNodeChanged(object sender, EventArgs eventArgs)
        {
            var layout = sender as NetworkLayout.NetworkLayout;
            if (!(sender is NetworkLayout.NetworkLayout))
            {
                throw new ArgumentException("Sender was not of the correct type");
            }
            // The handler removes itself on the first node change, so it fires at most once per
            // Play press.
            layout.SelectedNodeChanged -= LayoutOnSelectedNodeChanged;
            // Only an active or paused run is stopped. A node change after the run has finished
            // does nothing beyond unsubscribing.
            if (_executor.State == ScheduleExecutorState.Running || _executor.State == ScheduleExecutorState.Paused)
            {
                _executor.Stop();
            }
        }

        private void UpButtonClick(object sender, EventArgs e)
        {
            if (scheduleDataGridView.SelectedRows.Count > 0)
            {
                var index = scheduleDataGridView.SelectedRows[0].Index;
                // The grid is not touched here. The schedule's change event rebuilds it and moves
                // the remembered selection.
                _schedule.MoveUpTheList(index);
            }
        }

        private void DownButtonClick(object sender, EventArgs e)
        {
            if (scheduleDataGridView.SelectedRows.Count > 0)
            {
                var index = scheduleDataGridView.SelectedRows[0].Index;
                _schedule.MoveDownTheList(index);
            }
        }

        private void AddForButtonClick(object sender, EventArgs e)
        {
            AddNewItem(Schedule.ScheduleItemType.For);
        }

        private void RemoveButtonClick(object sender, EventArgs e)
        {
            // Uses the first selected row. The button is enabled only while a row is selected.
            var index = scheduleDataGridView.SelectedRows[0].Index;
            _schedule.Remove(index);
        }
        private void ClearAllButtonClick(object sender, EventArgs e)
        {
            // The grid refresh comes from the schedule's own events.
            _schedule.ClearAll();
        }

        private void AddCmdButtonClick(object sender, EventArgs e)
        {
            AddNewItem(Schedule.ScheduleItemType.Cmd);
        }

        private void AddDcButtonClick(object sender, EventArgs e)
        {
            AddNewItem(Schedule.ScheduleItemType.Dc);
        }

        private void PauseButtonClick(object sender, EventArgs e)
        {
            // The same button toggles between pausing and resuming; its label is set in
            // SetSchedulerButtonsVisibility.
            if (_executor.State == ScheduleExecutorState.Paused)
            {
                _executor.Resume();
            }
            else
            {
                _executor.Pause();
            }
        }

        private void StopButtonClick(object sender, EventArgs e)
        {
            // The state change that follows re-enables editing through
            // ExecutorOnScheduleStateChanged.
            _executor.Stop();
        }
        #endregion

        private void UnsubscribeToEvents()
        {
            // Also detaches the per-run ScheduleItemExecuted handler, which Dispose does not do.
            if (_schedule != null)
            {
                _schedule.ScheduleItemChanged -= SchedulerFormScheduleItemChanged;
                _schedule.ScheduleChanged -= ScheduleFormScheduleChanged;
            }
            if (_executor != null)
            {
                _executor.ScheduleErrorMessage -= ExecutorOnScheduleErrorMessage;
                _executor.ScheduleStateChanged -= ExecutorOnScheduleStateChanged;
                _executor.SelectedItemChanged -= ExecutorOnSelectedItemChanged;
                _executor.ScheduleItemExecuted -= ExecutorOnScheduleItemExecuted;
            }

            // Thread through - any pending events relating to this object need to be flushed, otherwise
            // the user can end up with an exception as the form closes//.
            System.Windows.Forms.Application.DoEvents();
        }

        private void SchedulerFormScheduleItemChanged(object sender, EventArgs e)
        {
            // Preserve the selected index, so that even if we refresh the view, we can highlight
            // it.
            if (scheduleDataGridView.SelectedRows.Count > 0)
            {
                _selectedIndex = scheduleDataGridView.SelectedRows[0].Index;
            }
            InitScheduleTable();
        }

        private void SchedulerFormFormClosing(object sender, FormClosingEventArgs e)
        {
            // Handlers are detached before Stop so that the resulting state change no longer
            // updates this closing form.
            UnsubscribeToEvents();
            _executor.Stop();
        }

        /// <summary>
        /// Determines what to do on a schedule state changed
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="eventArgs">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void ExecutorOnScheduleStateChanged(object sender, EventArgs eventArgs)
        {
            // Once a run ends, the per-run handler attached in PlayButtonClick is removed, so the
            // next Play does not attach a second copy.
            if (_executor.State == ScheduleExecutorState.NotRunning)
            {
                _executor.ScheduleItemExecuted -= ExecutorOnScheduleItemExecuted;
            }

            // Brings every button into line with the new state before listeners of
            // OnScheduleStateChanged are told.
            SetSchedulerButtonsVisibility();

            if (OnScheduleStateChanged != null)
            {
                OnScheduleStateChanged(sender, eventArgs);
            }
        }

        /// <summary>
        /// Determines what to do on a schedule item changed
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="eventArgs">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void ExecutorOnSelectedItemChanged(object sender, EventArgs eventArgs)
        {
            ScheduleItem item = _executor.CurrentSelectedItem;
            if (item != null)
            {
                // Finds the executing item in the current schedule with Equals. An item that is
                // not found gives -1 and leaves the selection alone.
                int index = Array.IndexOf(_schedule.ScheduleItems.ToArray(), item);
                if (index != -1)
                {
                    ThreadingApp.ExecuteAction(() => SetSelectedIndex(index), this);
                }
            }
        }

        private void ExecutorOnScheduleErrorMessage(object sender, ScheduleStoppedEventArgs args)
        {
            // Shows the executor's error text on the UI thread.
            ThreadingApp.ExecuteAction(() => ZentevikMessageBox.Show(args.Message), this);
        }

        private void ExecutorOnScheduleItemExecuted(object sender, EventArgs args)
        {
            // Rebuilds the grid after each executed item so its response cell is shown.
            ThreadingApp.ExecuteAction(InitScheduleTable, this);
        }

        /// <summary>
        /// Determines what to do on a schedule schedule changed
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="eventArgs">The <see cref="EventArgs" /> instance containing the event data.</param>
        private void ScheduleFormScheduleChanged(object sender, SchedulerChangedEventArgs eventArgs)
        {
            // Update the items selected index
            switch (eventArgs.Change)
            {
                case SchedulerChangedEventArgs.ChangeAction.Add:
                    // Example: with row 2 selected, an added item moves the remembered selection
                    // to row 3.
                    _selectedIndex++;
                    break;
                case SchedulerChangedEventArgs.ChangeAction.Remove:
                    // Clamps the selection to the new last row. Example: removing the last of 5
                    // items with row 4 selected leaves 4 items, so the selection becomes 3.
                    if (_selectedIndex > _schedule.ScheduleItems.Count - 1)
                    {
                        _selectedIndex = _schedule.ScheduleItems.Count - 1;
                    }
                    break;
                case SchedulerChangedEventArgs.ChangeAction.InsertBefore:
                    _selectedIndex--;
                    break;
                case SchedulerChangedEventArgs.ChangeAction.InsertAfter:
                    _selectedIndex++;
                    break;
                default:
                    // Any other kind of change returns without rebuilding the grid.
                    return;
            }

            InitScheduleTable();
        }

        private void RefreshAfterScheduleChange()
        {
            // A whole new schedule has no meaningful previous selection, so it is cleared before
            // the rebuild.
            _selectedIndex = -1;
            InitScheduleTable();
        }

        private void SetSchedulerModificationPrivileges()
        {
            // Edit rights depend only on the application profile; every profile except Service may
            // edit.
            _schedulerModificationsAllowed = (ApplicationState.ApplicationType != Utility.ApplicationProfile.Service);
            return;
        }
    }
}
