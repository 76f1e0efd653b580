/*
 * Shows the summary after a software update: the elapsed time, an overall result line and a
 * per-device result grid. The caller sets UpdateTime and calls UpdateResult, and both throw
 * ObjectDisposedException once the control is disposed. UpdateResult reads the selected devices
 * from the executor's view model, builds a three-column table of address, name with version, and
 * result text, and counts failures. Label and grid changes are passed to Threading.ExecuteAction.
 * The grid's CellFormatting handler then colours each result cell by matching its text against the
 * same result strings.
 */
using LordeMex;
using static LordeMex.ColorScheme;
using SoftwareUpdateInterface;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Utility;

namespace MultiOne.Forms.SoftwareUpdateForm
{
    internal class UpdateFinishedControl : UserControl
    {
        /// <summary>
        /// Set once in the constructor. It supplies the device list that UpdateResult reads.
        /// </summary>
        private readonly ISoftwareUpdateExecutor _executor;
        private ZentevikGroupBox grpFinishedSummary;
        private TableLayoutPanel tableLayoutPanel1;
        private ZentevikLabel lblUpdateTime;
        private ZentevikLabel lblResult;
        private ZentevikLabel lblTimeValue;
        private ZentevikLabel lblResultValue;
        private ZentevikDataGridView dgvResult;

        internal UpdateFinishedControl(ISoftwareUpdateExecutor executor)
        {
            _executor = executor;

            InitializeComponent();
        }

        internal string UpdateTime
        {
            set
            {
                CheckDisposedStatus();

                Threading.ExecuteAction(() => lblTimeValue.Text = value, this);
            }
        }

        internal void UpdateResult()
        {
            CheckDisposedStatus();

            DataTable resultTable = new DataTable();

            resultTable.Columns.Add(SoftwareUpdateFormStrings.UidText, typeof(string));
            resultTable.Columns.Add(SoftwareUpdateFormStrings.DeviceNameText, typeof(string));
            resultTable.Columns.Add(SoftwareUpdateFormStrings.ResultText, typeof(string));

            int numberOfDevices = 0;
            int numberOfFailedDevices = 0;

            // Unselected devices get no row and do not count toward either total.
            foreach (IUpdateDevice device in from x in _executor.ViewModel.Devices where x.Selected select x)
            {
                numberOfDevices++;

                string uid = device.Device.Node.Address.ToString();
                string deviceName = device.Device.DisplayName + " - " + device.Device.Version;
                string resultString = SoftwareUpdateFormStrings.OkText;

                // The branch order decides the outcome. A Failed device that is also
                // NotSupportetButWithResetOnAbort shows its failure reason and counts as failed. A
                // device that reaches the ConfigurationLost branch is never counted as failed,
                // even if DeviceFailed is true.
                if (device.UpdateState == UpdateProcessState.Aborted)
                {
                    resultString = SoftwareUpdateFormStrings.Aborted + SoftwareUpdateEnumsToString.GetUpdateProcessFailureReasonString(device.UpdateProcessFailureReason);
                    numberOfFailedDevices++;
                }
                else if (device.UpdateState == UpdateProcessState.Failed)
                {
                    resultString = SoftwareUpdateEnumsToString.GetUpdateProcessFailureReasonString(device.UpdateProcessFailureReason);
                    numberOfFailedDevices++;
                }
                else if (device.SupportedState == UpdateSupportedState.NotSupportetButWithResetOnAbort)
                {
                    resultString = SoftwareUpdateFormStrings.ConfigurationLost;
                }
                else if (device.DeviceFailed)
                {
                    numberOfFailedDevices++;
                    resultString = SoftwareUpdateEnumsToString.GetUpdateProcessFailureReasonString(device.UpdateProcessFailureReason);
                }

                resultTable.Rows.Add
                (
                    uid,
                    deviceName,
                    resultString
                );
            }

            // With 9 selected devices and 2 failures, the label shows FinishedFailedResultString
            // formatted with 2 and 9, in red. With no selected devices, the green success text is
            // formatted with 0.
            if (numberOfFailedDevices > 0)
            {
                Threading.ExecuteAction(() =>
                {
                    lblResultValue.Text = string.Format(SoftwareUpdateFormStrings.FinishedFailedResultString, numberOfFailedDevices, numberOfDevices);
                    lblResultValue.PredefinedForeColor = ZentevikLabel.AllowedForeColors.Red;
                }, this);
            }
            else
            {
                Threading.ExecuteAction(() =>
                {
                    lblResultValue.Text = string.Format(SoftwareUpdateFormStrings.FinishedAllSuccessfullString, numberOfDevices);
                    lblResultValue.PredefinedForeColor = ZentevikLabel.AllowedForeColors.Green;
                }, this);
            }

            Threading.ExecuteAction(() => dgvResult.DataSource = resultTable, dgvResult);
        }

        private void CheckDisposedStatus()
        {
            if (IsDisposed)
            {
                throw new ObjectDisposedException(GetType().Name);
            }
        }

        /// <summary>
        /// Column index 2 is the result column, the third column added in UpdateResult. A cell
        /// turns red if it equals FailedText, contains the Aborted prefix or contains the
        /// lower-cased ErrorTitle. A cell turns orange if it equals ConfigurationLost. Any other
        /// cell keeps the default style.
        /// </summary>
        private void DgvResultCellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.ColumnIndex == 2)
            {
                string cellValue = (string)e.Value;

                if (cellValue == SoftwareUpdateFormStrings.FailedText || cellValue.Contains(SoftwareUpdateFormStrings.Aborted) || cellValue.Contains(SoftwareUpdateFormStrings.ErrorTitle.ToLower()))
                {
                    e.CellStyle.ForeColor = ZentevikLabelColors.ForeColorRed;
                }
                else if (cellValue == SoftwareUpdateFormStrings.ConfigurationLost)
                {
                    e.CellStyle.ForeColor = ZentevikLabelColors.ForeColorOrange;
                }
            }
        }

        /// <summary>
        /// Lays out two 35-pixel label rows above a grid that spans both columns and fills the
        /// rest. The time and result label texts set here are only shown until UpdateTime and
        /// UpdateResult overwrite them. The CellFormatting handler is attached here.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle columnHeadersStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle defaultCellStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle rowHeadersStyle = new DataGridViewCellStyle();
            grpFinishedSummary = new ZentevikGroupBox();
            tableLayoutPanel1 = new TableLayoutPanel();
            lblUpdateTime = new ZentevikLabel();
            lblResult = new ZentevikLabel();
            lblTimeValue = new ZentevikLabel();
            lblResultValue = new ZentevikLabel();
            dgvResult = new ZentevikDataGridView();
            grpFinishedSummary.SuspendLayout();
            tableLayoutPanel1.SuspendLayout();
            ((ISupportInitialize)dgvResult).BeginInit();
            SuspendLayout();
            // 
            // grpFinishedSummary
            // 
            grpFinishedSummary.Controls.Add(tableLayoutPanel1);
            grpFinishedSummary.Dock = DockStyle.Fill;
            grpFinishedSummary.Font = new Font("Verdana", 8F, FontStyle.Bold);
            grpFinishedSummary.Location = new Point(0, 0);
            grpFinishedSummary.Name = "grpFinishedSummary";
            grpFinishedSummary.Size = new Size(1042, 504);
            grpFinishedSummary.TabIndex = 0;
            grpFinishedSummary.TabStop = false;
            grpFinishedSummary.Text = "Summary";
            grpFinishedSummary.WidgetStatus = BorderStatus.Normal;
            // 
            // tableLayoutPanel1
            // 
            tableLayoutPanel1.ColumnCount = 2;
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 120F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel1.Controls.Add(lblUpdateTime, 0, 0);
            tableLayoutPanel1.Controls.Add(lblResult, 0, 1);
            tableLayoutPanel1.Controls.Add(lblTimeValue, 1, 0);
            tableLayoutPanel1.Controls.Add(lblResultValue, 1, 1);
            tableLayoutPanel1.Controls.Add(dgvResult, 0, 2);
            tableLayoutPanel1.Dock = DockStyle.Fill;
            tableLayoutPanel1.Location = new Point(3, 16);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 3;
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 35F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 35F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanel1.Size = new Size(1036, 485);
            tableLayoutPanel1.TabIndex = 0;
            // 
            // lblUpdateTime
            // 
            lblUpdateTime.AutoSize = true;
            lblUpdateTime.BackColor = Color.FromArgb(255, 255, 255);
            lblUpdateTime.Dock = DockStyle.Fill;
            lblUpdateTime.Font = new Font("Verdana", 8F);
            lblUpdateTime.ForeColor = Color.FromArgb(75, 75, 75);
            lblUpdateTime.Location = new Point(3, 0);
            lblUpdateTime.Name = "lblUpdateTime";
            lblUpdateTime.Size = new Size(114, 35);
            lblUpdateTime.TabIndex = 0;
            lblUpdateTime.Text = "Time:";
            lblUpdateTime.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblResult
            // 
            lblResult.AutoSize = true;
            lblResult.BackColor = Color.FromArgb(255, 255, 255);
            lblResult.Dock = DockStyle.Fill;
            lblResult.Font = new Font("Verdana", 8F);
            lblResult.ForeColor = Color.FromArgb(75, 75, 75);
            lblResult.Location = new Point(3, 35);
            lblResult.Name = "lblResult";
            lblResult.Size = new Size(114, 35);
            lblResult.TabIndex = 1;
            lblResult.Text = "Result:";
            lblResult.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblTimeValue
            // 
            lblTimeValue.AutoSize = true;
            lblTimeValue.BackColor = Color.FromArgb(255, 255, 255);
            lblTimeValue.Dock = DockStyle.Fill;
            lblTimeValue.Font = new Font("Verdana", 8F);
            lblTimeValue.ForeColor = Color.FromArgb(75, 75, 75);
            lblTimeValue.Location = new Point(123, 0);
            lblTimeValue.Name = "lblTimeValue";
            lblTimeValue.Size = new Size(910, 35);
            lblTimeValue.TabIndex = 2;
            lblTimeValue.Text = "11 min 5 sec";
            lblTimeValue.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblResultValue
            // 
            lblResultValue.AutoSize = true;
            lblResultValue.BackColor = Color.FromArgb(255, 255, 255);
            lblResultValue.Dock = DockStyle.Fill;
            lblResultValue.Font = new Font("Verdana", 8F);
            lblResultValue.ForeColor = Color.FromArgb(75, 75, 75);
            lblResultValue.Location = new Point(123, 35);
            lblResultValue.Name = "lblResultValue";
            lblResultValue.Size = new Size(910, 35);
            lblResultValue.TabIndex = 3;
            lblResultValue.Text = "2 of 9 devices failed";
            lblResultValue.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // dgvResult
            // 
            dgvResult.AllowUserToAddRows = false;
            dgvResult.AllowUserToDeleteRows = false;
            dgvResult.AllowUserToResizeRows = false;
            dgvResult.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            columnHeadersStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            columnHeadersStyle.BackColor = Color.FromArgb(125, 125, 125);
            columnHeadersStyle.Font = new Font("Verdana", 8F, FontStyle.Bold);
            columnHeadersStyle.ForeColor = Color.FromArgb(255, 255, 255);
            columnHeadersStyle.SelectionBackColor = Color.FromArgb(204, 255, 0);
            columnHeadersStyle.SelectionForeColor = Color.FromArgb(25, 25, 25);
            columnHeadersStyle.WrapMode = DataGridViewTriState.True;
            dgvResult.ColumnHeadersDefaultCellStyle = columnHeadersStyle;
            dgvResult.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            tableLayoutPanel1.SetColumnSpan(dgvResult, 2);
            defaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            defaultCellStyle.BackColor = Color.FromArgb(200, 200, 200);
            defaultCellStyle.Font = new Font("Verdana", 8F, FontStyle.Bold);
            defaultCellStyle.ForeColor = Color.FromArgb(75, 75, 75);
            defaultCellStyle.SelectionBackColor = Color.FromArgb(204, 255, 0);
            defaultCellStyle.SelectionForeColor = Color.FromArgb(25, 25, 25);
            defaultCellStyle.WrapMode = DataGridViewTriState.False;
            dgvResult.DefaultCellStyle = defaultCellStyle;
            dgvResult.Dock = DockStyle.Fill;
            dgvResult.GridColor = Color.FromArgb(100, 100, 100);
            dgvResult.Location = new Point(3, 73);
            dgvResult.MultiSelect = false;
            dgvResult.Name = "dgvResult";
            dgvResult.ReadOnly = true;
            rowHeadersStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            rowHeadersStyle.BackColor = Color.FromArgb(125, 125, 125);
            rowHeadersStyle.Font = new Font("Verdana", 8F, FontStyle.Bold);
            rowHeadersStyle.ForeColor = Color.FromArgb(255, 255, 255);
            rowHeadersStyle.SelectionBackColor = Color.FromArgb(204, 255, 0);
            rowHeadersStyle.SelectionForeColor = Color.FromArgb(25, 25, 25);
            rowHeadersStyle.WrapMode = DataGridViewTriState.True;
            dgvResult.RowHeadersDefaultCellStyle = rowHeadersStyle;
            dgvResult.RowHeadersVisible = false;
            dgvResult.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            dgvResult.RowTemplate.Height = 24;
            dgvResult.Size = new Size(1030, 409);
            dgvResult.TabIndex = 4;
            dgvResult.WidgetStatus = BorderStatus.Normal;
            dgvResult.CellFormatting += DgvResultCellFormatting;
            // 
            // UpdateFinishedControl
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(grpFinishedSummary);
            Name = "UpdateFinishedControl";
            Size = new Size(1042, 504);
            grpFinishedSummary.ResumeLayout(false);
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel1.PerformLayout();
            ((ISupportInitialize)dgvResult).EndInit();
            ResumeLayout(false);
        }
    }
}
