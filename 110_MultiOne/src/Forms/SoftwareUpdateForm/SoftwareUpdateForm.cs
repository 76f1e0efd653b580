/*
 * Runs a firmware update as a wizard: the user picks a file, may enter update settings, selects
 * devices, watches progress, then sees the result. One executor object, built from the root node
 * of the current network layout, backs every stage control, and its view model events re-evaluate
 * which buttons are enabled. `_currentWizardStage` is the shared state; every move runs
 * `InitViewForStage`, `InitButtonsForStage` and `InitButtonEnabledState` in that order, so the
 * content row, the button labels and the enabled flags all match the new stage. A single
 * cancellation source is renewed on entry to device selection and cancelled on Back, abort or
 * close.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using CommLayer;
using DeviceLayerInterface;
using MultiOne.Properties;
using NetworkLayout;
using LordeMex;
using SoftwareUpdate;
using SoftwareUpdateInterface;
using Threading = Utility.Threading;

namespace MultiOne.Forms.SoftwareUpdateForm
{
    // ReSharper disable once InconsistentNaming
    internal class SoftwareUpdateForm : Form
    {
        /// <summary>
        /// Wizard stages in forward order. When the executor's `ShowAccessLevelForm()` returns
        /// true, `UpdateSettings` sits between `SelectFile` and `SelectDevices`; otherwise it is
        /// skipped in both directions. `None` has no view; its next stage is `SelectFile`.
        /// </summary>
        private enum WizardStage
        {
            None,
            SelectFile,
            SelectDevices,
            UpdateSettings,
            Updating,
            Finished
        }

        private readonly IDeviceLayer _devLayer;
        private readonly PreferencesManager _preferencesManager;
        /// <summary>
        /// Created by `SoftwareUpdateFactory` and shared by all stage controls, so its view model
        /// is the single source of file, device and progress state.
        /// </summary>
        private ISoftwareUpdateExecutor _softwareUpdateExecutor;
        private WizardStage _currentWizardStage;

        /// <summary>
        /// Reset and started when the Updating view opens, stopped by the update-finished handler,
        /// and read to show the duration on the Finished view.
        /// </summary>
        private readonly Stopwatch _updateTimer = new Stopwatch();

        private SelectedFileControl _selectedFileControl;
        private FileDetailsControl _fileDetailsControl;

        private SelectedDevicesControl _selectedDevicesControl;

        private UpdateProgressControl _updateProgressControl;
        private UpdateFinishedControl _finishedControl;

        private UpdateSettingsControl _updateSettingsControl;

        /// <summary>
        /// Replaced by `CreateCancellationToken` and cancelled by Back, Abort and Close.
        /// `_cancellationToken` always holds the token of the current source.
        /// </summary>
        private CancellationTokenSource _cancellationSource;
        private CancellationToken _cancellationToken;

        private TableLayoutPanel tlpInformation;
        private ZentevikButton btnRight;
        private ZentevikButton btnMiddle;
        private ZentevikButton btnLeft;

        /// <summary>
        /// `BuildUpdateHandler` must run before `BuildControls`, because every stage control is
        /// constructed with the executor it creates.
        /// </summary>
        internal SoftwareUpdateForm(IDeviceLayer deviceLayer, ICommunicationManager commManager,
            PreferencesManager preferences)
        {
            _devLayer = deviceLayer;
            InitializeComponent();
            BackColor = ColorScheme.GeneralColors.BackgroundColor2;
            _preferencesManager = preferences;

            NetworkNode rootNode = commManager.GetNetworkLayout(commManager.CurrentCommType).Root;

            BuildUpdateHandler(rootNode);
            BuildControls();

            _currentWizardStage = WizardStage.SelectFile;
            InitViewForStage();
            InitButtonsForStage();
            InitButtonEnabledState();
        }

        /// <summary>
        /// Sealed, so the constructor can assign `BackColor` without calling a member a subclass
        /// could override.
        /// </summary>
        public sealed override Color BackColor
        {
            get { return base.BackColor; }
            set { base.BackColor = value; }
        }

        /// <summary>
        /// A token is created before the factory call because `_softwareUpdateExecutor` is still
        /// null here; `CreateCancellationToken` therefore cannot hand it over, and it reaches the
        /// executor through the factory argument. Events are wired only when the factory returns an
        /// executor.
        /// </summary>
        private void BuildUpdateHandler(NetworkNode rootNode)
        {
            CreateCancellationToken();
            _softwareUpdateExecutor = SoftwareUpdateFactory.CreateSoftwareUpdateExecutor(_cancellationToken, rootNode);
            if (_softwareUpdateExecutor != null)
            {
                _softwareUpdateExecutor.UpdateFinished += SoftwareUpdateExecutorOnUpdateFinished;
                _softwareUpdateExecutor.ViewModel.ViewModelChanged += ViewModelOnViewModelChanged;
                _softwareUpdateExecutor.ViewModel.DeviceSelectionChanged += ViewModelOnDeviceSelectionChanged;
            }
        }

        /// <summary>
        /// The selected-file control stays in row 0 for the whole wizard. The other controls are
        /// only created here and are put into row 1 by `ShowControl` when their stage opens.
        /// </summary>
        private void BuildControls()
        {
            _selectedFileControl = new SelectedFileControl(_softwareUpdateExecutor) { Dock = DockStyle.Fill };
            tlpInformation.Controls.Add(_selectedFileControl, 0, 0);
            tlpInformation.SetColumnSpan(_selectedFileControl, 4);
            _fileDetailsControl = new FileDetailsControl(_softwareUpdateExecutor);
            _selectedDevicesControl = new SelectedDevicesControl(_devLayer, _softwareUpdateExecutor);
            _updateProgressControl = new UpdateProgressControl(_softwareUpdateExecutor);
            _updateSettingsControl = new UpdateSettingsControl(_devLayer, _softwareUpdateExecutor);
            _finishedControl = new UpdateFinishedControl(_softwareUpdateExecutor);
        }

        private void InitViewForStage()
        {
            // The file can be changed only on the first stage; later stages show the chosen file
            // read-only.
            _selectedFileControl.BrowseButtonVisible = _currentWizardStage == WizardStage.SelectFile;

            switch (_currentWizardStage)
            {
                case WizardStage.SelectFile:
                    InitSelectFileView();
                    break;

                case WizardStage.SelectDevices:
                    // Entering device selection, forward or back, makes a fresh token. A token
                    // cancelled by an earlier Back is therefore never passed to `Update`.
                    CreateCancellationToken();
                    InitSelectDevicesView();
                    break;

                case WizardStage.UpdateSettings:
                    InitUpdateSettingsView();
                    break;

                case WizardStage.Updating:
                    InitUpdateView();
                    break;

                case WizardStage.Finished:
                    InitFinishedView();
                    break;

                case WizardStage.None:
                    break;

                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        private void InitButtonsForStage()
        {
            // The Finished stage sets `Enabled` explicitly because `HandleAbort` may have disabled
            // the right button while the update was running.
            if (_currentWizardStage == WizardStage.Finished)
            {
                btnRight.Text = SoftwareUpdateFormStrings.ButtonTextClose;
                btnRight.Enabled = true;
            }
            else
            {
                btnRight.Text = _currentWizardStage == WizardStage.Updating
                    ? SoftwareUpdateFormStrings.ButtonTextAbort
                    : SoftwareUpdateFormStrings.ButtonTextCancel;
            }

            // Back is offered only on the two stages between file selection and updating.
            // Next/Start is hidden on Updating and Finished, so `GetNextWizardStage` is never
            // reached from Finished through this button.
            btnLeft.Visible = _currentWizardStage == WizardStage.SelectDevices ||
                              _currentWizardStage == WizardStage.UpdateSettings;
            btnLeft.Text = SoftwareUpdateFormStrings.ButtonTextBack;
            btnMiddle.Text = _currentWizardStage == WizardStage.SelectDevices
                ? SoftwareUpdateFormStrings.ButtonTextStartUpdate
                : SoftwareUpdateFormStrings.ButtonTextNext;
            btnMiddle.Visible = _currentWizardStage == WizardStage.SelectFile ||
                                _currentWizardStage == WizardStage.SelectDevices ||
                                _currentWizardStage == WizardStage.UpdateSettings;
        }

        private void InitButtonEnabledState()
        {
            // On these stages Next follows the view model's `UpdateValid` flag. The warning icon
            // is cleared because it belongs only to device selection.
            if (_currentWizardStage == WizardStage.SelectFile || _currentWizardStage == WizardStage.UpdateSettings)
            {
                btnMiddle.Enabled = _softwareUpdateExecutor.ViewModel.UpdateValid;
                btnMiddle.ImageNormal = null;
            }

            if (_currentWizardStage == WizardStage.SelectDevices)
            {
                // Back and Start are enabled only once every device reports `Initialized`. While
                // any device is still uninitialized, Back is disabled and Start keeps its previous
                // state. An empty device list counts as all initialized, but with nothing selected
                // Start is disabled.
                if (_softwareUpdateExecutor.ViewModel.Devices.All(x => x.Initialized))
                {
                    btnMiddle.Enabled = _softwareUpdateExecutor.ViewModel.Devices.Any(x => x.Selected);
                    btnLeft.Enabled = true;
                }
                else
                {
                    btnLeft.Enabled = false;
                }

                // The warning icon marks a start that would include at least one selected device
                // whose firmware version is not supported. `Refresh` repaints the button so the
                // icon change shows at once.
                if (_softwareUpdateExecutor.ViewModel.Devices.Any(x =>
                    x.SupportedState.Equals(UpdateSupportedState.FirmwareVersionNotSupported) && x.Selected))
                {
                    btnMiddle.ImageNormal = Properties.Resources.warning_icon;
                    btnMiddle.Refresh();
                }
                else
                {
                    btnMiddle.ImageNormal = null;
                    btnMiddle.Refresh();
                }
            }
        }

        private void UpdateTitleBar(string stageTitle)
        {
            string title = string.Format(SoftwareUpdateFormStrings.FormTitleText, stageTitle);
            // Runs through `Threading.ExecuteAction` with the form, because this method is also
            // reached from executor events.
            Threading.ExecuteAction(() => { Text = title; }, this);
        }

        /// <summary>
        /// Row 1 holds one stage control at a time. The control currently at column 0, row 1 is
        /// removed before the new one is added, and spanning all 4 columns lets it sit above the
        /// button cells.
        /// </summary>
        private void ShowControl(Control controlToShow, DockStyle dockStyle = DockStyle.Fill)
        {
            controlToShow.Dock = dockStyle;
            tlpInformation.SetColumnSpan(controlToShow, 4);
            Control oldDisplayControl = tlpInformation.GetControlFromPosition(0, 1);
            tlpInformation.Controls.Remove(oldDisplayControl);
            tlpInformation.Controls.Add(controlToShow, 0, 1);
        }

        private WizardStage GetNextWizardStage()
        {
            switch (_currentWizardStage)
            {
                case WizardStage.None:
                    return WizardStage.SelectFile;
                case WizardStage.SelectFile:
                    // Asks the executor whether the settings stage applies. The same question
                    // decides the target in `GetPreviousWizardStage`, so Back mirrors Next.
                    return _softwareUpdateExecutor.ShowAccessLevelForm()
                        ? WizardStage.UpdateSettings
                        : WizardStage.SelectDevices;
                case WizardStage.SelectDevices:
                    return WizardStage.Updating;
                case WizardStage.UpdateSettings:
                    return WizardStage.SelectDevices;
                case WizardStage.Updating:
                    return WizardStage.Finished;
                case WizardStage.Finished:
                    throw new ArgumentException("No next stage defined");
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        private void InitSelectFileView()
        {
            UpdateTitleBar(SoftwareUpdateFormStrings.FormTitleSelectFile);
            ShowControl(_fileDetailsControl, DockStyle.Top);
        }

        private void InitSelectDevicesView()
        {
            UpdateTitleBar(SoftwareUpdateFormStrings.FormTitleSelectDevices);
            _selectedDevicesControl.CheckAvailableDevices();
            ShowControl(_selectedDevicesControl);
        }

        private void InitUpdateSettingsView()
        {
            UpdateTitleBar(SoftwareUpdateFormStrings.FormTitleUpdateSettings);
            _updateSettingsControl.CheckIfPasswordShouldBeEnabled();
            _updateSettingsControl.UpdatePasswordEnabledState();
            ShowControl(_updateSettingsControl);
        }

        private void InitUpdateView()
        {
            UpdateTitleBar(SoftwareUpdateFormStrings.FormTitleUpdating);
            // The progress view is prepared and shown before `Update` starts. The `Progress<int>`
            // passes each reported value to `SetProgress`. Completion is not awaited here; it
            // arrives through the `UpdateFinished` event.
            _updateProgressControl.InitializeProgressView();
            ShowControl(_updateProgressControl);

            _updateTimer.Reset();
            _updateTimer.Start();

            _softwareUpdateExecutor.Update(_cancellationToken,
                new Progress<int>(_updateProgressControl.SetProgress));
        }

        private void InitFinishedView()
        {
            UpdateTitleBar(SoftwareUpdateFormStrings.FormTitleUpdateFinished);
            // Takes the result from the shared view model.
            _finishedControl.UpdateResult();

            var elapsedTime = _updateTimer.Elapsed;

            // Uses the time components, not totals. For example, an update lasting 1 min 5.25 s
            // gives 0, 1, 5 and 250; a run of a day or more loses its days.
            var updateTimeText = string.Format(
                SoftwareUpdateFormStrings.UpdateFinishedTime,
                elapsedTime.Hours,
                elapsedTime.Minutes,
                elapsedTime.Seconds,
                elapsedTime.Milliseconds
            );

            _finishedControl.UpdateTime = updateTimeText;

            ShowControl(_finishedControl);
        }

        /// <summary>
        /// Moving back from Updating or Finished is defined, but Back is hidden on those stages.
        /// </summary>
        private WizardStage GetPreviousWizardStage()
        {
            switch (_currentWizardStage)
            {
                case WizardStage.None:
                case WizardStage.SelectFile:
                    throw new ArgumentException("No stage before current stage");
                case WizardStage.UpdateSettings:
                    return WizardStage.SelectFile;
                case WizardStage.SelectDevices:
                    return _softwareUpdateExecutor.ShowAccessLevelForm()
                        ? WizardStage.UpdateSettings
                        : WizardStage.SelectFile;
                case WizardStage.Updating:
                    return WizardStage.SelectDevices;
                case WizardStage.Finished:
                    return WizardStage.Updating;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Confirming only requests cancellation. The label changes to Aborting and the button is
        /// disabled; the stage stays at Updating until the executor raises `UpdateFinished`.
        /// </summary>
        private void HandleAbort()
        {
            if (ZentevikMessageBox.Show(this, SoftwareUpdateFormStrings.AbortUpdateText,
                    SoftwareUpdateFormStrings.AbortUpdateDialogTitle, MessageBoxButtons.YesNo,
                    MessageBoxIcon.Exclamation) == DialogResult.Yes)
            {
                btnRight.Text = SoftwareUpdateFormStrings.ButtonTextAborting;
                btnRight.Enabled = false;
                _cancellationSource.Cancel();
            }
        }

        /// <summary>
        /// Closing is refused only while the executor reports an update in progress.
        /// </summary>
        private bool CloseAllowed()
        {
            return !_softwareUpdateExecutor.IsUpdating;
        }

        private void BtnRightClick(object sender, EventArgs e)
        {
            if (CloseAllowed())
            {
                if (_currentWizardStage == WizardStage.Finished)
                {
                    // The info dialog appears only if at least one selected device updated
                    // successfully and the preference still asks for it. Its "don't show again"
                    // box is stored inverted, so ticking it turns the preference off and saves it
                    // right away.
                    if (_softwareUpdateExecutor.ViewModel.Devices.Any(x =>
                            x.UpdateState.Equals(UpdateProcessState.Succeeded) && x.Selected) &&
                        _preferencesManager.Preferences.ShowFirmwareUpdateCloseInformation)
                    {
                        ZentevikMessageBox.Show(this,
                            SoftwareUpdateFormStrings.CloseUpdateText,
                            SoftwareUpdateFormStrings.CloseUpdateDialogTitle,
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Asterisk,
                            true,
                            out bool dontShowAgainChecked);

                        _preferencesManager.Preferences.ShowFirmwareUpdateCloseInformation = !dontShowAgainChecked;
                        _preferencesManager.SavePreferences();
                    }
                }

                // Cancels the current source so any work still bound to the token stops before the
                // form is disposed and closed.
                _cancellationSource.Cancel();
                Dispose();
                Close();
            }
            else
            {
                HandleAbort();
            }
        }

        private void BtnMiddleClick(object sender, EventArgs e)
        {
            if (_currentWizardStage == WizardStage.SelectDevices)
            {
                DialogResult dialogResult;
                // Counts selected devices whose firmware version is not supported. For example, 2
                // such devices are formatted into the forced-update prompt with a warning icon; 0
                // gives the plain start prompt.
                var foundAffectedDevices =
                    _softwareUpdateExecutor.ViewModel.Devices.Count(x =>
                        x.SupportedState.Equals(UpdateSupportedState.FirmwareVersionNotSupported) && x.Selected);

                if (foundAffectedDevices > 0)
                {
                    dialogResult = ZentevikMessageBox.Show(this,
                        string.Format(SoftwareUpdateFormStrings.StartForcedUpdateText, foundAffectedDevices),
                        SoftwareUpdateFormStrings.StartUpdateDialogTitle, MessageBoxButtons.YesNo,
                        MessageBoxIcon.Exclamation);
                }
                else
                {
                    dialogResult = ZentevikMessageBox.Show(this,
                        SoftwareUpdateFormStrings.StartUpdateText,
                        SoftwareUpdateFormStrings.StartUpdateDialogTitle,
                        MessageBoxButtons.YesNo);
                }

                // The wizard moves to Updating only on Yes, and entering that stage starts the
                // update.
                if (dialogResult == DialogResult.Yes)
                {
                    UpdateWizardStage();
                }
            }
            else if (_currentWizardStage == WizardStage.UpdateSettings)
            {
                // Settings are validated by their control first; invalid fields keep the wizard on
                // this stage.
                if (_updateSettingsControl.CheckTextFieldsValid())
                {
                    UpdateWizardStage();
                }
            }
            else
            {
                UpdateWizardStage();
            }
        }

        private void UpdateWizardStage()
        {
            _currentWizardStage = GetNextWizardStage();
            InitViewForStage();
            InitButtonsForStage();
            InitButtonEnabledState();
        }

        private void BtnLeftClick(object sender, EventArgs e)
        {
            // The stage changes first, so `InitViewForStage` builds the earlier stage's view. The
            // cancel stops any work on the old token; if device selection is entered again, it
            // gets a new token.
            _currentWizardStage = GetPreviousWizardStage();
            _cancellationSource.Cancel();
            InitViewForStage();
            InitButtonsForStage();
            InitButtonEnabledState();
        }

        private void ViewModelOnViewModelChanged(object sender, EventArgs eventArgs)
        {
            // View model changes can alter `UpdateValid` or device readiness, so the enabled state
            // is recomputed through `Threading.ExecuteAction`.
            Threading.ExecuteAction(InitButtonEnabledState, this);
        }

        private void ViewModelOnDeviceSelectionChanged(object sender, EventArgs eventArgs)
        {
            Threading.ExecuteAction(InitButtonEnabledState, this);
        }

        private void SoftwareUpdateExecutorOnUpdateFinished(object sender, EventArgs eventArgs)
        {
            // The timer stops before the Finished view reads its elapsed time.
            // `InitButtonEnabledState` is not called; on Finished it would change nothing.
            _updateTimer.Stop();
            _currentWizardStage = WizardStage.Finished;
            Threading.ExecuteAction(InitViewForStage, this);
            Threading.ExecuteAction(InitButtonsForStage, this);
        }

        private void SoftwareUpdateFormFormClosing(object sender, FormClosingEventArgs e)
        {
            // A close attempt during an update, such as the title-bar close, is cancelled and
            // turned into the abort prompt.
            if (!CloseAllowed())
            {
                e.Cancel = true;
                HandleAbort();
                return;
            }

            // Remove the methods from events, as they might get triggered when the form is already disposed
            _softwareUpdateExecutor.UpdateFinished -= SoftwareUpdateExecutorOnUpdateFinished;
            _softwareUpdateExecutor.ViewModel.ViewModelChanged -= ViewModelOnViewModelChanged;
            _softwareUpdateExecutor.ViewModel.DeviceSelectionChanged -= ViewModelOnDeviceSelectionChanged;
        }

        /// <summary>
        /// Disposes the previous source before replacing it, and passes the new token to the
        /// executor when one exists, so the form and the executor share the same token.
        /// </summary>
        private void CreateCancellationToken()
        {
            _cancellationSource?.Dispose();
            _cancellationSource = new CancellationTokenSource();
            _cancellationToken = _cancellationSource.Token;
            _softwareUpdateExecutor?.SetCancellationToken(_cancellationToken);
        }

        /// <summary>
        /// Lays out three rows: an 80 px file header, the stretching stage content, and a 32 px
        /// button row. Column 0 stretches, and the three 86 px columns hold Back, Next/Start and
        /// Cancel/Abort/Close from left to right. Button clicks and `FormClosing` are wired here.
        /// </summary>
        private void InitializeComponent()
        {
            tlpInformation = new TableLayoutPanel();
            btnRight = new ZentevikButton();
            btnMiddle = new ZentevikButton();
            btnLeft = new ZentevikButton();
            tlpInformation.SuspendLayout();
            SuspendLayout();
            // 
            // tlpInformation
            // 
            tlpInformation.ColumnCount = 4;
            tlpInformation.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tlpInformation.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 86F));
            tlpInformation.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 86F));
            tlpInformation.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 86F));
            tlpInformation.Controls.Add(btnRight, 3, 2);
            tlpInformation.Controls.Add(btnMiddle, 2, 2);
            tlpInformation.Controls.Add(btnLeft, 1, 2);
            tlpInformation.Dock = DockStyle.Fill;
            tlpInformation.Location = new Point(5, 5);
            tlpInformation.Name = "tlpInformation";
            tlpInformation.RowCount = 3;
            tlpInformation.RowStyles.Add(new RowStyle(SizeType.Absolute, 80F));
            tlpInformation.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tlpInformation.RowStyles.Add(new RowStyle(SizeType.Absolute, 32F));
            tlpInformation.Size = new Size(825, 555);
            tlpInformation.TabIndex = 1;
            // 
            // btnRight
            // 
            btnRight.BorderColor = Color.Transparent;
            btnRight.FocusRectangleEnabled = true;
            btnRight.Font = new Font("Verdana", 8F);
            btnRight.ImageBorderColor = Color.Chocolate;
            btnRight.ImageBorderEnabled = true;
            btnRight.ImageDropShadow = true;
            btnRight.ImageFocused = null;
            btnRight.ImageInactive = null;
            btnRight.ImageMouseOver = null;
            btnRight.ImageNormal = null;
            btnRight.ImagePressed = null;
            btnRight.InnerBorderColor = Color.LightGray;
            btnRight.InnerBorderColor_Focus = Color.LightBlue;
            btnRight.InnerBorderColor_MouseOver = Color.Gold;
            btnRight.Location = new Point(742, 526);
            btnRight.Name = "btnRight";
            btnRight.OffsetPressedContent = true;
            btnRight.Pressed = false;
            btnRight.Size = new Size(75, 23);
            btnRight.StretchImage = false;
            btnRight.TabIndex = 14;
            btnRight.Text = "Close";
            btnRight.TextDropShadow = false;
            btnRight.UseVisualStyleBackColor = true;
            btnRight.Click += BtnRightClick;
            // 
            // btnMiddle
            // 
            btnMiddle.BorderColor = Color.Transparent;
            btnMiddle.FocusRectangleEnabled = true;
            btnMiddle.Font = new Font("Verdana", 8F);
            btnMiddle.ImageAlign = ContentAlignment.MiddleLeft;
            btnMiddle.ImageBorderColor = Color.Chocolate;
            btnMiddle.ImageBorderEnabled = false;
            btnMiddle.ImageDropShadow = false;
            btnMiddle.ImageFocused = null;
            btnMiddle.ImageInactive = null;
            btnMiddle.ImageMouseOver = null;
            btnMiddle.ImageNormal = null;
            btnMiddle.ImagePressed = null;
            btnMiddle.InnerBorderColor = Color.LightGray;
            btnMiddle.InnerBorderColor_Focus = Color.LightBlue;
            btnMiddle.InnerBorderColor_MouseOver = Color.Gold;
            btnMiddle.Location = new Point(656, 526);
            btnMiddle.Name = "btnMiddle";
            btnMiddle.OffsetPressedContent = true;
            btnMiddle.Pressed = false;
            btnMiddle.Size = new Size(75, 23);
            btnMiddle.StretchImage = false;
            btnMiddle.TabIndex = 15;
            btnMiddle.Text = "Next >>";
            btnMiddle.TextDropShadow = false;
            btnMiddle.UseVisualStyleBackColor = true;
            btnMiddle.Click += BtnMiddleClick;
            // 
            // btnLeft
            // 
            btnLeft.BorderColor = Color.Transparent;
            btnLeft.FocusRectangleEnabled = true;
            btnLeft.Font = new Font("Verdana", 8F);
            btnLeft.ImageBorderColor = Color.Chocolate;
            btnLeft.ImageBorderEnabled = true;
            btnLeft.ImageDropShadow = true;
            btnLeft.ImageFocused = null;
            btnLeft.ImageInactive = null;
            btnLeft.ImageMouseOver = null;
            btnLeft.ImageNormal = null;
            btnLeft.ImagePressed = null;
            btnLeft.InnerBorderColor = Color.LightGray;
            btnLeft.InnerBorderColor_Focus = Color.LightBlue;
            btnLeft.InnerBorderColor_MouseOver = Color.Gold;
            btnLeft.Location = new Point(570, 526);
            btnLeft.Name = "btnLeft";
            btnLeft.OffsetPressedContent = true;
            btnLeft.Pressed = false;
            btnLeft.Size = new Size(75, 23);
            btnLeft.StretchImage = false;
            btnLeft.TabIndex = 16;
            btnLeft.Text = "<< Back";
            btnLeft.TextDropShadow = false;
            btnLeft.UseVisualStyleBackColor = true;
            btnLeft.Click += BtnLeftClick;
            // 
            // SoftwareUpdateForm
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(835, 565);
            Controls.Add(tlpInformation);
            Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            MinimumSize = new Size(800, 600);
            Name = "SoftwareUpdateForm";
            Padding = new Padding(5);
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Software Update";
            FormClosing += SoftwareUpdateFormFormClosing;
            tlpInformation.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
