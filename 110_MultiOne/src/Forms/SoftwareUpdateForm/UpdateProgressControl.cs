/*
 * Shows the progress of a software update run: an overall bar, one row per update part, a line
 * saying how many devices remain, and a count of devices updated successfully. The constructor
 * subscribes to the executor's ProgressChanged and UpdateStarted events, and Dispose removes both
 * subscriptions. InitializeProgressView must run before progress arrives, because it builds the
 * part rows and takes a snapshot of the selected devices. Each progress event goes through
 * Threading.ExecuteAction to DisplayProgress. DisplayProgress tracks the current part id and
 * closes the previous row when the id changes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using LordeMex;
using SoftwareUpdateInterface;
using Utility;

namespace MultiOne.Forms.SoftwareUpdateForm
{
    internal class UpdateProgressControl : UserControl
    {

        #region Private Fields

        /// <summary>
        /// Devices marked Selected when InitializeProgressView ran. Every count shown in the labels
        /// is taken over this list.
        /// </summary>
        private readonly List<IUpdateDevice> _selectedDevices = new List<IUpdateDevice>();
        /// <summary>
        /// Part id to row, filled from ViewModel.UpdateParts in enumeration order, so First() gives
        /// the first part.
        /// </summary>
        private readonly Dictionary<int, PartProgressControl> _partControls = new Dictionary<int, PartProgressControl>();
        private readonly ISoftwareUpdateExecutor _executor;
        /// <summary>
        /// Part whose row is highlighted now. An incoming part id that differs from it closes this
        /// row.
        /// </summary>
        private int _currentPartControlId;
        /// <summary>
        /// Failed devices already counted when earlier parts closed, so each close reports only
        /// devices that failed since then.
        /// </summary>
        private int _noOfFailedDevices;

        private ZentevikGroupBox grpUpdateProgress;


        private ZentevikProgressBar barOverallProgress;
        private TableLayoutPanel tlpBaseLayout;
        private ZentevikLabel lblOverallProgress;
        private TableLayoutPanel tableLayoutPanel1;
        private ZentevikLabel lblActionDescription;
        private FlowLayoutPanel flpProgressItems;
        private ZentevikLabel lblResult;
        #endregion Private Fields



        #region Constructors

        internal UpdateProgressControl(ISoftwareUpdateExecutor executor)
        {
            InitializeComponent();
            _executor = executor;
            // Both handlers are removed again in Dispose.
            _executor.ProgressChanged += ExecutorOnProgressChanged;
            _executor.UpdateStarted += ExecutorOnUpdateStarted;
            _noOfFailedDevices = 0;
        }
        #endregion

        #region Internal Methods

        /// <summary>
        /// The order matters: the rows must exist before events arrive, and the description label
        /// counts _selectedDevices, so the snapshot is taken first.
        /// </summary>
        internal void InitializeProgressView()
        {
            CheckDisposedStatus();
            BuildPartProgressControls();
            _selectedDevices.Clear();
            _selectedDevices.AddRange(_executor.ViewModel.Devices.Where((x) => { return x.Selected; }));
            UpdateActionDescriptionLabel();
        }

        internal void SetProgress(int value)
        {
            CheckDisposedStatus();
            // The value goes to the bar unchanged, with no clamping here.
            Threading.ExecuteAction(() => { barOverallProgress.Value = value; }, this);
        }
        #endregion Internal Methods

        #region Protected Methods

        protected override void Dispose(bool disposing)
        {
            // Unsubscribing keeps the executor from calling into this control after disposal.
            _executor.ProgressChanged -= ExecutorOnProgressChanged;
            _executor.UpdateStarted -= ExecutorOnUpdateStarted;
            base.Dispose(disposing);
        }
        #endregion Protected Methods

        #region Private Methods

        /// <summary>
        /// Guard used by both internal entry points.
        /// </summary>
        private void CheckDisposedStatus()
        {
            if (IsDisposed)
            {
                throw new ObjectDisposedException(GetType().Name);
            }
        }

        private void BuildPartProgressControls()
        {
            _partControls.Clear();
            foreach (KeyValuePair<int, string> thisPart in _executor.ViewModel.UpdateParts)
            {
                PartProgressControl create = new PartProgressControl();
                // If setting up or adding the new row throws, that row is disposed and the
                // exception rethrown. Rows added earlier stay in place.
                try
                {
                    create.PartName = thisPart.Value;
                    create.Width = flpProgressItems.Width;
                    _partControls.Add(thisPart.Key, create);
                    flpProgressItems.Controls.Add(create);
                    create.Dock = DockStyle.Top;
                }
                catch (Exception)
                {
                    create.Dispose();
                    throw;
                }
            }
            // Starting at the first part means the first event for that part closes nothing.
            // First() throws InvalidOperationException when UpdateParts is empty.
            _currentPartControlId = _partControls.First().Key;
        }

        /// <summary>
        /// Clears each row for a new attempt. _noOfFailedDevices is left as it is, so failures from
        /// earlier attempts are not counted again.
        /// </summary>
        private void ResetPartControls()
        {
            foreach (PartProgressControl progressControl in _partControls.Values)
            {
                progressControl.Finished = false;
                progressControl.Selected = false;
                progressControl.PartProgress = string.Empty;
            }
        }

        private void DisplayProgress(int partId, HandlerState partState, int stateProgress)
        {

            // Example: events arrive for part 1, then part 2. The first part-2 event closes the
            // part 1 row before part 2 is highlighted.
            if (_currentPartControlId != partId)
            {
                // When part id changes, mark the current part control finished and move to next part control
                UpdateControlForPreviousPart(_currentPartControlId);

                // Change the _currentPartControlId to new partId
                _currentPartControlId = partId;
            }
            UpdateCurrentPartControl(_currentPartControlId, partState, stateProgress);
            UpdateFinishedDevices();

        }

        private void UpdateControlForPreviousPart(int partId)
        {
            PartProgressControl nextProgressControl = _partControls[partId];
            nextProgressControl.Selected = false; // Previous part is not selected any more
            // Example: 5 selected devices, 1 failure counted before, 3 failed now, so 2 are
            // rescheduled. The row then shows the rescheduled text with 2 and is not marked
            // Finished. With no new failures it is marked Finished.
            int noOfFailedDevices = _selectedDevices.Count((x) => { return x.DeviceFailed; });
            int noOfRescheduledDevices = noOfFailedDevices - _noOfFailedDevices;
            _noOfFailedDevices = noOfFailedDevices;
            if (noOfRescheduledDevices > 0)
            {
                nextProgressControl.PartProgress = string.Format(ProgressStrings.RescheduledString, noOfRescheduledDevices);
            }
            else
            {
                nextProgressControl.Finished = true;
            }
        }

        private void UpdateCurrentPartControl(int partId, HandlerState partState, int stateProgress)
        {
            PartProgressControl currentProgressControl;
            // Part ids without a row are ignored. An Unknown state leaves the row's selection and
            // text unchanged.
            if (_partControls.TryGetValue(partId, out currentProgressControl))
            {
                if (partState != HandlerState.Unknown)
                {
                    currentProgressControl.Selected = true;
                    currentProgressControl.PartProgress = string.Format(ProgressStrings.ProgressString, GetHandlerStateString(partState), stateProgress);
                }
            }
        }

        private void UpdateFinishedDevices()
        {
            // Shows successes against all selected devices, e.g. 3 of 5. It is refreshed on every
            // progress event.
            lblResult.Text = string.Format(ProgressStrings.DevicesSuccessfullyUpdatedString, _selectedDevices.Count((x) => { return x.UpdateState == UpdateProcessState.Success; }), _selectedDevices.Count);
        }

        private void UpdateActionDescriptionLabel()
        {
            // Counts only devices not yet in Success, so a retry names just the remaining ones.
            // The attempt number UpdateExecutionTryCount is included only when ShowAttempt()
            // returns true.
            lblActionDescription.Text = _executor.ShowAttempt() ? string.Format(ProgressStrings.UpdatingString, _selectedDevices.Count(x => x.UpdateState != UpdateProcessState.Success), _executor.UpdateExecutionTryCount) : string.Format(ProgressStrings.UpdatingStringWithoutAttempt, _selectedDevices.Count(x => x.UpdateState != UpdateProcessState.Success));
        }
        private void ExecutorOnProgressChanged(object sender, ProgressDetailsEventArgs args)
        {
            // args is read inside the action, when DisplayProgress runs through
            // Threading.ExecuteAction.
            Threading.ExecuteAction(() => { DisplayProgress(args.CurrentUpdatePartId, args.CurrentPartState, args.StateProgress); }, this);
        }

        private void ExecutorOnUpdateStarted(object sender, EventArgs eventArgs)
        {
            Threading.ExecuteAction(UpdateActionDescriptionLabel, this);
            Threading.ExecuteAction(ResetPartControls, this);
            // This line runs directly on the thread that raised the event, not through
            // ExecuteAction. The next DisplayProgress call then starts at the first part again.
            _currentPartControlId = _partControls.First().Key;
        }

        /// <summary>
        /// Unknown and any value not listed both map to UnknownState.
        /// </summary>
        private string GetHandlerStateString(HandlerState state)
        {
            switch (state)
            {
                case HandlerState.Unknown:
                    return ProgressStrings.UnknownState;
                case HandlerState.Restarting:
                    return ProgressStrings.RestartingState;
                case HandlerState.VerifyRestart:
                    return ProgressStrings.VerifyRestartState;
                case HandlerState.WritePages:
                    return ProgressStrings.WritePagesState;
                case HandlerState.VerifyPages:
                    return ProgressStrings.VerifyPagesState;
                case HandlerState.VerifyVersion:
                    return ProgressStrings.VerifyVersionState;
                case HandlerState.Finished:
                    return ProgressStrings.FinishedState;
                case HandlerState.TransferFile:
                    return ProgressStrings.TransferFile;
                case HandlerState.TransferPackets:
                    return ProgressStrings.TransferPackets;
                case HandlerState.VerifyPackets:
                    return ProgressStrings.VerifyPackets;
                case HandlerState.SwitchToNewImage:
                    return ProgressStrings.SwitchToNewImage;
                default:
                    return ProgressStrings.UnknownState;
            }
        }
        #endregion Private Methods
        /// <summary>
        /// Five-column layout with fixed outer columns. The bar spans three columns in row 1, the
        /// description and part rows sit in column 2 of row 2, and the result spans row 3. The
        /// designer texts are replaced at runtime by UpdateActionDescriptionLabel and
        /// UpdateFinishedDevices.
        /// </summary>
        private void InitializeComponent()
        {
            grpUpdateProgress = new ZentevikGroupBox();
            tlpBaseLayout = new TableLayoutPanel();
            barOverallProgress = new ZentevikProgressBar();
            lblOverallProgress = new ZentevikLabel();
            tableLayoutPanel1 = new TableLayoutPanel();
            lblActionDescription = new ZentevikLabel();
            flpProgressItems = new FlowLayoutPanel();
            lblResult = new ZentevikLabel();
            grpUpdateProgress.SuspendLayout();
            tlpBaseLayout.SuspendLayout();
            tableLayoutPanel1.SuspendLayout();
            SuspendLayout();
            // 
            // grpUpdateProgress
            // 
            grpUpdateProgress.Controls.Add(tlpBaseLayout);
            grpUpdateProgress.Dock = DockStyle.Fill;
            grpUpdateProgress.Font = new Font("Verdana", 8F, FontStyle.Bold);
            grpUpdateProgress.Location = new Point(0, 0);
            grpUpdateProgress.Name = "grpUpdateProgress";
            grpUpdateProgress.Size = new Size(729, 395);
            grpUpdateProgress.TabIndex = 0;
            grpUpdateProgress.TabStop = false;
            grpUpdateProgress.Text = "Update progress";
            grpUpdateProgress.WidgetStatus = BorderStatus.Active;
            // 
            // tlpBaseLayout
            // 
            tlpBaseLayout.ColumnCount = 5;
            tlpBaseLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 140F));
            tlpBaseLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            tlpBaseLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 421F));
            tlpBaseLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            tlpBaseLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 141F));
            tlpBaseLayout.Controls.Add(barOverallProgress, 1, 1);
            tlpBaseLayout.Controls.Add(lblOverallProgress, 0, 1);
            tlpBaseLayout.Controls.Add(tableLayoutPanel1, 2, 2);
            tlpBaseLayout.Controls.Add(lblResult, 2, 3);
            tlpBaseLayout.Dock = DockStyle.Fill;
            tlpBaseLayout.Location = new Point(3, 16);
            tlpBaseLayout.Name = "tlpBaseLayout";
            tlpBaseLayout.RowCount = 4;
            tlpBaseLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            tlpBaseLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 27F));
            tlpBaseLayout.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tlpBaseLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 42F));
            tlpBaseLayout.Size = new Size(723, 376);
            tlpBaseLayout.TabIndex = 2;
            // 
            // barOverallProgress
            // 
            barOverallProgress.BackColor = Color.FromArgb(234, 236, 255);
            barOverallProgress.Cursor = Cursors.Default;
            tlpBaseLayout.SetColumnSpan(barOverallProgress, 3);
            barOverallProgress.Dock = DockStyle.Fill;
            barOverallProgress.Font = new Font("Verdana", 12F, FontStyle.Bold);
            barOverallProgress.Location = new Point(143, 23);
            barOverallProgress.Name = "barOverallProgress";
            barOverallProgress.Size = new Size(435, 21);
            barOverallProgress.Style = ProgressBarStyle.Continuous;
            barOverallProgress.TabIndex = 1;
            barOverallProgress.TabStop = false;
            // 
            // lblOverallProgress
            // 
            lblOverallProgress.AutoSize = true;
            lblOverallProgress.BackColor = Color.FromArgb(255, 255, 255);
            lblOverallProgress.Dock = DockStyle.Fill;
            lblOverallProgress.Font = new Font("Verdana", 8F);
            lblOverallProgress.ForeColor = Color.FromArgb(75, 75, 75);
            lblOverallProgress.Location = new Point(3, 20);
            lblOverallProgress.Name = "lblOverallProgress";
            lblOverallProgress.Size = new Size(134, 27);
            lblOverallProgress.TabIndex = 2;
            lblOverallProgress.Text = "Overall progress:";
            lblOverallProgress.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // tableLayoutPanel1
            // 
            tableLayoutPanel1.ColumnCount = 1;
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel1.Controls.Add(lblActionDescription, 0, 1);
            tableLayoutPanel1.Controls.Add(flpProgressItems, 0, 2);
            tableLayoutPanel1.Dock = DockStyle.Fill;
            tableLayoutPanel1.Location = new Point(153, 50);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 3;
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 45F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 27F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanel1.Size = new Size(415, 281);
            tableLayoutPanel1.TabIndex = 3;
            // 
            // lblActionDescription
            // 
            lblActionDescription.AutoSize = true;
            lblActionDescription.BackColor = Color.FromArgb(255, 255, 255);
            lblActionDescription.Dock = DockStyle.Fill;
            lblActionDescription.Font = new Font("Verdana", 8F);
            lblActionDescription.ForeColor = Color.FromArgb(75, 75, 75);
            lblActionDescription.Location = new Point(3, 45);
            lblActionDescription.Name = "lblActionDescription";
            lblActionDescription.Size = new Size(409, 27);
            lblActionDescription.TabIndex = 0;
            lblActionDescription.Text = "Updating remaining 5 device(s) (Attempt 2)";
            lblActionDescription.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // flpProgressItems
            // 
            flpProgressItems.Dock = DockStyle.Fill;
            flpProgressItems.Location = new Point(3, 75);
            flpProgressItems.Name = "flpProgressItems";
            flpProgressItems.Size = new Size(409, 203);
            flpProgressItems.TabIndex = 1;
            // 
            // lblResult
            // 
            lblResult.AutoSize = true;
            lblResult.BackColor = Color.FromArgb(255, 255, 255);
            tlpBaseLayout.SetColumnSpan(lblResult, 3);
            lblResult.Dock = DockStyle.Right;
            lblResult.Font = new Font("Verdana", 8F);
            lblResult.ForeColor = Color.FromArgb(75, 75, 75);
            lblResult.Location = new Point(527, 334);
            lblResult.Name = "lblResult";
            lblResult.Size = new Size(193, 42);
            lblResult.TabIndex = 4;
            lblResult.Text = "0 device(s) successfully updated";
            lblResult.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // UpdateProgressControl
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(grpUpdateProgress);
            Name = "UpdateProgressControl";
            Size = new Size(729, 395);
            grpUpdateProgress.ResumeLayout(false);
            tlpBaseLayout.ResumeLayout(false);
            tlpBaseLayout.PerformLayout();
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel1.PerformLayout();
            ResumeLayout(false);
        }
    }
}
