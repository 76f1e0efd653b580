/*
 * A Windows Forms wizard that exports diagnostics or feature data from the selected devices and
 * lets the user save the collected results to a file. The constructor creates an export handler
 * for the chosen export kind, then builds one control per stage over a view model that all of them
 * share, and starts at device selection. Each stage change runs InitViewForStage,
 * InitButtonsForStage and InitButtonEnabledState in that order, so the shown control, button
 * labels and enabled state match the stage. Device-layer events are suspended while exporting.
 * Closing is guarded: during an export a confirmed close only cancels the export, and unsaved
 * successful results prompt before the form closes.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using CommLayer;
using DatabaseHandler.EcoFactoryLink;
using DeviceLayerInterface;
using FeaturesHandler.Export;
using FeaturesHandler.Export.Diagnostics;
using FeaturesHandler.Export.Feature;
using FeaturesHandler.Export.FileHandler;
using FeatureGenerics.ViewModel;
using LordeMex;
using SecurityInterface;
using Utility;

namespace MultiOne.Forms.Export
{
    internal class ExportForm : ParentUserForm
    {
        /// <summary>
        /// Chooses which handler BuildExportHandler creates; its name is also formatted into the
        /// title bar and the start dialog title.
        /// </summary>
        internal enum Export
        {
            Diagnostics,
            Features
        }

        private readonly ApplicationProfile _appProfile;
        private readonly Export _exportName;
        private readonly ICloudDatabaseHandler _cloudDbHandler;
        /// <summary>
        /// Reset and started when the Exporting view is shown and stopped when the handler reports
        /// it is finished; the elapsed time is shown on the Finished view.
        /// </summary>
        private readonly Stopwatch _exportTimer = new Stopwatch();

        /// <summary>
        /// Set to true only after a file write completes without an exception; ExportFormClosing
        /// checks it to decide whether to warn about unsaved results.
        /// </summary>
        private bool _savedFile;

        private IExportViewModel _viewModel;

        private enum WizardStage
        {
            None,
            SelectDevices,
            Exporting,
            Finished
        }

        /// <summary>
        /// After any assignment, the three Init methods must run so the view and buttons match the
        /// new stage.
        /// </summary>
        private WizardStage _currentWizardStage;

        private IExportHandler _exportHandler;
        private SelectedDevicesControl _selectedDevicesControl;
        private ProgressControl _exportingControl;
        private FinishedControl _finishedControl;
        /// <summary>
        /// The source is created in BuildExportHandler, its token is handed to the handler's Export
        /// call, and it is cancelled when the user confirms an abort while closing.
        /// </summary>
        private CancellationTokenSource _cancellationTokenSource;
        private CancellationToken _cancellationToken;

        private TableLayoutPanel tlpInformation;
        private ZentevikButton btnRight;
        private ZentevikButton btnMiddle;

        /// <summary>
        /// _commManager is assigned before BuildExportHandler because the diagnostics handler reads
        /// it. BuildControls needs the handler and view model, and the button setup needs the
        /// buttons from InitializeComponent.
        /// </summary>
        internal ExportForm(IDeviceLayer deviceLayer, ICommunicationManager commManager, ICloudDatabaseHandler cloudDbHandler, ApplicationProfile profile, PreferencesManager preferences, Export toExport)
        {
            _savedFile = false;
            _devLayer = deviceLayer;
            _commManager = commManager;
            _appProfile = profile;
            _exportName = toExport;
            _cloudDbHandler = cloudDbHandler;

            InitializeComponent();
            BuildExportHandler();
            BuildControls();

            _currentWizardStage = WizardStage.SelectDevices;
            InitViewForStage();
            InitButtonsForStage();
            InitButtonEnabledState();

            FormClosing += ExportFormClosing;
        }

        private void BuildExportHandler()
        {
            // The same view model instance is shared by the handler, SelectedDevicesControl and
            // FinishedControl, so selection and export state written by one is seen by the others.
            _viewModel = new ExportViewModel();

            CreateCancellationToken();

            switch (_exportName)
            {
                case Export.Diagnostics:
                    _exportHandler = new ExportDiagnosticsHandler(_viewModel, _commManager.GetCurrentCommunicationLayer, _appProfile);
                    break;
                case Export.Features:
                    _exportHandler = new ExportFeatureHandler(_viewModel, _appProfile, _cloudDbHandler);
                    break;
            }

            // ActionFinished is the only path from Exporting to Finished other than the
            // locked-device branch in ReadOutProtectionHandler.
            _exportHandler.ActionFinished += ExportHandlerOnExportFinished;

            _viewModel.ViewModelChanged += ViewModelOnViewModelChanged;
            _viewModel.DeviceSelectionChanged += ViewModelOnDeviceSelectionChanged;
        }

        private void BuildControls()
        {
            _selectedDevicesControl = new SelectedDevicesControl(_devLayer, _exportHandler, _viewModel, false);
            _exportingControl = new ProgressControl();
            // FinishedControl receives InitButtonsForStage as a callback, so it can re-run the
            // button setup, which re-evaluates whether Save is enabled.
            _finishedControl = new FinishedControl(_viewModel, InitButtonsForStage);
        }

        private void InitViewForStage()
        {
            // None leaves the view unchanged, and any value outside the enum throws.
            switch (_currentWizardStage)
            {
                case WizardStage.SelectDevices:
                    InitSelectDevicesView();
                    break;
                case WizardStage.Exporting:
                    // Device-layer events stay suspended for the whole export. They are resumed
                    // when the Finished view is shown or when a locked device ends the export.
                    _devLayer.SuspendEvents();
                    InitExportView();
                    break;
                case WizardStage.Finished:
                    _devLayer.ResumeEvents();
                    InitFinishedView();
                    break;
                case WizardStage.None:
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Mapping: SelectDevices shows Cancel and Start export; Exporting shows Abort with the
        /// middle button hidden; Finished shows Close and Save.
        /// </summary>
        private void InitButtonsForStage()
        {
            btnRight.Visible = true;
            btnRight.Text = _currentWizardStage == WizardStage.Finished
                ? ExportStrings.ButtonTextClose
                : (_currentWizardStage == WizardStage.Exporting
                    ? ExportStrings.ButtonTextAbort
                    : ExportStrings.ButtonTextCancel);

            btnMiddle.Text = _currentWizardStage == WizardStage.SelectDevices
                ? ExportStrings.ButtonTextStartExport
                : (_currentWizardStage == WizardStage.Finished
                    ? ExportStrings.ButtonSaveText
                    : ExportStrings.ButtonTextNext);

            btnMiddle.Visible = (_currentWizardStage == WizardStage.SelectDevices) || (_currentWizardStage == WizardStage.Finished);
            // In Finished, Save is enabled only if at least one device is selected. In other
            // stages this sets true, and InitButtonEnabledState then narrows it for SelectDevices.
            btnMiddle.Enabled = (_currentWizardStage != WizardStage.Finished) || _viewModel.Devices.Any(x => x.Selected);
        }

        /// <summary>
        /// Only acts during SelectDevices, enabling Start export when any device is selected. View
        /// model events call it through Threading.ExecuteAction, so it may be triggered from non-UI
        /// threads.
        /// </summary>
        private void InitButtonEnabledState()
        {
            if (_currentWizardStage == WizardStage.SelectDevices)
            {
                btnMiddle.Enabled = _viewModel.Devices.Any(x => x.Selected);
                btnMiddle.ImageNormal = null;
                btnMiddle.Refresh();
            }
        }

        private void UpdateTitleBar(String stageTitle)
        {
            // The export kind and stage title are combined into one title, and the assignment is
            // marshalled because the finished path can run off the UI thread.
            String title = String.Format(ExportStrings.FormTitleTextExport, _exportName, stageTitle);
            Threading.ExecuteAction(() => Text = title, this);
        }

        /// <summary>
        /// Replaces whatever occupies cell (0,0) with the given control spanning all four columns.
        /// The buttons live in row 1 and stay untouched. The panel is hidden during the swap so the
        /// intermediate state is not drawn.
        /// </summary>
        private void ShowControl(Control controlToShow, DockStyle dockStyle = DockStyle.Fill)
        {
            tlpInformation.Visible = false;

            Control control = tlpInformation.GetControlFromPosition(0, 0);
            tlpInformation.Controls.Remove(control);

            controlToShow.Dock = dockStyle;
            tlpInformation.SetColumnSpan(controlToShow, 4);
            tlpInformation.Controls.Add(controlToShow, 0, 0);

            tlpInformation.Visible = true;
        }

        /// <summary>
        /// Finished has no successor and throws; BtnMiddleClick saves in that stage instead of
        /// advancing.
        /// </summary>
        private WizardStage GetNextWizardStage()
        {
            switch (_currentWizardStage)
            {
                case WizardStage.None:
                    return WizardStage.SelectDevices;
                case WizardStage.SelectDevices:
                    return WizardStage.Exporting;
                case WizardStage.Exporting:
                    return WizardStage.Finished;
                case WizardStage.Finished:
                    throw new ArgumentException("No next stage defined");
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        private void InitSelectDevicesView()
        {
            UpdateTitleBar(ExportStrings.FormTitleSelectDevices);

            // Available devices are checked before the control is shown, so the list reflects the
            // current device layer.
            _selectedDevicesControl.CheckAvailableDevices();
            ShowControl(_selectedDevicesControl);
        }

        private void InitExportView()
        {
            UpdateTitleBar(ExportStrings.FormTitleExporting);

            // The timer starts before the readout-protection check, so the reported export time
            // includes that check.
            _exportTimer.Reset();
            _exportTimer.Start();

            ShowControl(_exportingControl);
            // Only the selected devices are passed, and the outcome arrives through
            // ReadOutProtectionHandler.
            OemProtectionUtility.HandleOemReadoutProtection(
                _commManager,
                _viewModel.Devices.Where(x => x.Selected).Select(x => x.Device).ToList(),
                ReadOutProtectionHandler,
                this);
        }

        /// <summary>
        /// Unlocked or NotDetected starts the export with the progress control's label updater and
        /// the shared token. Locked returns to device selection and resumes device events, since
        /// Finished will not be reached. Any other status leaves the stage unchanged.
        /// </summary>
        private void ReadOutProtectionHandler(OemProtectionStatus status, string message)
        {
            if (status == OemProtectionStatus.Unlocked ||
                status == OemProtectionStatus.NotDetected)
            {
                _exportHandler.Export(_exportingControl.UpdateDeviceLabel, _cancellationToken);
            }
            else if (status == OemProtectionStatus.Locked)
            {
                _devLayer.ResumeEvents();
                _currentWizardStage = WizardStage.SelectDevices;
                InitViewForStage();
                InitButtonsForStage();
                InitButtonEnabledState();
            }
        }

        private void InitFinishedView()
        {
            // Success is reported to the parent form regardless of the individual device results.
            InvokeCommunicationStatusEvent(string.Empty, ParentUserForm.ComResult.Succes);
            UpdateTitleBar(ExportStrings.FormTitleExportFinished);

            _finishedControl.UpdateResult();

            TimeSpan elapsedTime = _exportTimer.Elapsed;
            // For example, an elapsed time of 1 minute and 5.25 seconds passes 0, 1, 5 and 250 as
            // hours, minutes, seconds and milliseconds to TimeFormat.
            String timeString = String.Format(ExportStrings.TimeFormat, elapsedTime.Hours, elapsedTime.Minutes, elapsedTime.Seconds, elapsedTime.Milliseconds);

            _finishedControl.ExportTime = timeString;

            ShowControl(_finishedControl);
        }

        private void BtnRightClick(object sender, EventArgs e)
        {
            // Cancel, Abort and Close all end up here; what actually happens is decided in
            // ExportFormClosing.
            Close();
        }

        /// <summary>
        /// SelectDevices asks for confirmation and then advances to Exporting. Finished saves the
        /// results. The remaining branch advances, although the middle button is hidden while
        /// exporting.
        /// </summary>
        private void BtnMiddleClick(object sender, EventArgs e)
        {
            if (_currentWizardStage == WizardStage.SelectDevices)
            {
                if (DialogResult.Yes == ZentevikMessageBox.Show(this,
                    ExportStrings.StartExportText,
                    string.Format(ExportStrings.StartExportDialogTitle, _exportName),
                    MessageBoxButtons.YesNo))
                {
                    ExportWizardStage();
                }
            }
            else if (_currentWizardStage == WizardStage.Finished)
            {
                SaveFileDialog sfd = new SaveFileDialog()
                {
                    InitialDirectory = @"C:\",
                    Filter = ExportStrings.ExportFormats,
                    DefaultExt = "xml"
                };

                if (sfd.ShowDialog(this) == DialogResult.OK)
                {
                    // Each selected device becomes one DeviceInformation group whose children are
                    // its address and display name, followed by its ExportData items.
                    List<SerializedFeatureItemData> serializedFeatureItems = new List<SerializedFeatureItemData>();

                    foreach (var device in _viewModel.Devices.Where<IExportDevice>(x => x.Selected))
                    {
                        List<SerializedFeatureItemData> deviceData = new List<SerializedFeatureItemData>()
                        {
                            new SerializedFeatureItemData(ExportStrings.AddressText, device.Device.Node.Address.ToString(), string.Empty),
                            new SerializedFeatureItemData(ExportStrings.DeviceText, device.Device.DisplayName, string.Empty)
                        };

                        deviceData.AddRange(device.ExportData);

                        serializedFeatureItems.Add(new SerializedFeatureItemData("DeviceInformation", String.Empty, string.Empty, deviceData));
                    }

                    try
                    {
                        // The format comes from a case-sensitive extension match, so "results.xml"
                        // gives Xml while "results.XML" or "results.txt" falls back to Csv.
                        FileFormat fileFormat = FileFormat.Csv;
                        if (sfd.FileName.EndsWith(".xml"))
                        {
                            fileFormat = FileFormat.Xml;
                        }
                        else if (sfd.FileName.EndsWith(".xlsx"))
                        {
                            fileFormat = FileFormat.Excel;
                        }

                        SerializedFeatureItemDataExporterFactory.CreateExporter(fileFormat).Export(serializedFeatureItems, sfd.FileName);
                        _savedFile = true;
                    }
                    catch (FormatException)
                    {
                        ZentevikMessageBox.Show(this, String.Format(ExportStrings.FileSaveFailure, sfd.FileName), ExportStrings.FileSaveFailureTitle, MessageBoxButtons.OK);
                    }
                    catch (Exception)
                    {
                        ZentevikMessageBox.Show(this, String.Format(ExportStrings.FileSaveFailure, sfd.FileName), ExportStrings.FileSaveFailureTitle, MessageBoxButtons.OK);
                    }
                    return;
                }
            }
            else
            {
                ExportWizardStage();
            }
        }

        private void ExportFormClosing(object sender, FormClosingEventArgs e)
        {
            // While exporting, the close is always cancelled. If the user confirms, the token is
            // cancelled and communication aborted, and the form stays open until the handler
            // finishes.
            if (_currentWizardStage == WizardStage.Exporting)// Ask to abort exporting process
            {
                if (DialogResult.Yes == ZentevikMessageBox.Show(this,
                    ExportStrings.AbortExportText,
                    ExportStrings.AbortExportDialogTitle,
                    MessageBoxButtons.YesNo))
                {
                    _cancellationTokenSource.Cancel();
                    CommunicationManager.Instance.AbortCommunication();
                    e.Cancel = true;
                }
                else
                {
                    e.Cancel = true;
                }
            }
            else
            {
                // Outside Exporting, the close is also refused while the handler still reports
                // IsExporting.
                if (!_exportHandler.IsExporting)
                {
                    if (_currentWizardStage == WizardStage.SelectDevices)
                    {
                        e.Cancel = false;
                    }
                    else if (_currentWizardStage == WizardStage.Finished)
                    {
                        // The prompt appears only if a selected device exported successfully and
                        // nothing has been saved yet; otherwise the form closes without asking.
                        if ((_viewModel.Devices.Any(x => x.ExportState.Equals(ExportProcessState.Success) && x.Selected)) && (!_savedFile))
                        {
                            if (DialogResult.Yes == ZentevikMessageBox.Show(this,
                            ExportStrings.CloseExportText,
                            ExportStrings.CloseExportDialogTitle,
                            MessageBoxButtons.YesNo))
                            {
                                e.Cancel = false;
                            }
                            else
                            {
                                e.Cancel = true;
                            }
                        }
                        else
                        {
                            e.Cancel = false;
                        }
                    }
                    else
                    {
                        // Stages other than SelectDevices and Finished keep the form open here.
                        e.Cancel = true;
                    }
                }
                else
                {
                    e.Cancel = true;
                }
            }
        }

        private void ExportWizardStage()
        {
            // The next stage must be assigned before the Init methods run, because each of them
            // reads _currentWizardStage.
            _currentWizardStage = GetNextWizardStage();

            InitViewForStage();
            InitButtonsForStage();
            InitButtonEnabledState();
        }

        private void ViewModelOnViewModelChanged(object sender, EventArgs eventArgs)
        {
            // Both view model events run InitButtonEnabledState on the UI thread via
            // Threading.ExecuteAction.
            Threading.ExecuteAction(InitButtonEnabledState, this);
        }

        private void ViewModelOnDeviceSelectionChanged(object sender, EventArgs eventArgs)
        {
            Threading.ExecuteAction(InitButtonEnabledState, this);
        }

        private void ExportHandlerOnExportFinished(object sender, EventArgs eventArgs)
        {
            _exportTimer.Stop();

            // The stage is set before the marshalled calls, so when they run on the UI thread they
            // already see Finished; the view is initialised before the buttons.
            _currentWizardStage = WizardStage.Finished;

            // Delegate all UI changes through here so the UI is only handled by the main thread
            Threading.ExecuteAction(InitViewForStage, this);
            Threading.ExecuteAction(InitButtonsForStage, this);
        }

        /// <summary>
        /// Unhooks every handler attached by this form so the handler and view model no longer call
        /// into it. It then restores the device layer's selection to the selected node of the
        /// current network layout.
        /// </summary>
        private void ExportFormClosed(object sender, EventArgs e)
        {
            FormClosing -= ExportFormClosing;
            btnMiddle.Click -= BtnMiddleClick;
            btnRight.Click -= BtnRightClick;

            _exportHandler.ActionFinished -= ExportHandlerOnExportFinished;
            _viewModel.ViewModelChanged -= ViewModelOnViewModelChanged;
            _viewModel.DeviceSelectionChanged -= ViewModelOnDeviceSelectionChanged;

            _devLayer.SetSelectedDevice(_commManager.GetNetworkLayout(_commManager.CurrentCommType).SelectedNode);
        }

        private void CreateCancellationToken()
        {
            // Any previous source is disposed before it is replaced; in the shown flow this runs
            // only once, from BuildExportHandler.
            _cancellationTokenSource?.Dispose();

            _cancellationTokenSource = new CancellationTokenSource();
            _cancellationToken = _cancellationTokenSource.Token;
        }

        /// <summary>
        /// Lays out four columns: the first stretches and the other three are 86 pixels wide for
        /// buttons. Row 0 holds the stage control, and a 32-pixel row below it holds the Save/Next
        /// and Close buttons. The Closed handler is attached here.
        /// </summary>
        private void InitializeComponent()
        {
            tlpInformation = new TableLayoutPanel();
            btnRight = new ZentevikButton();
            btnMiddle = new ZentevikButton();
            tlpInformation.SuspendLayout();
            SuspendLayout();

            tlpInformation.ColumnCount = 4;
            tlpInformation.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tlpInformation.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 86F));
            tlpInformation.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 86F));
            tlpInformation.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 86F));
            tlpInformation.Controls.Add(btnRight, 3, 1);
            tlpInformation.Controls.Add(btnMiddle, 2, 1);
            tlpInformation.Dock = DockStyle.Fill;
            tlpInformation.Location = new Point(5, 5);
            tlpInformation.Name = "tlpInformation";
            tlpInformation.RowCount = 2;
            tlpInformation.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tlpInformation.RowStyles.Add(new RowStyle(SizeType.Absolute, 32F));
            tlpInformation.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            tlpInformation.Size = new Size(825, 490);
            tlpInformation.TabIndex = 1;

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
            btnRight.Location = new Point(742, 461);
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
            btnMiddle.Location = new Point(656, 461);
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

            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.FromArgb(225, 225, 225);
            ClientSize = new Size(835, 500);
            Controls.Add(tlpInformation);
            Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            MinimumSize = new Size(800, 300);
            Name = "ExportForm";
            Padding = new Padding(5);
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "All Features Export";
            tlpInformation.ResumeLayout(false);
            ResumeLayout(false);
            Closed += ExportFormClosed;
        }
    }
}
