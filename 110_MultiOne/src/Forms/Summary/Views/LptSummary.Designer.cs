using System.Drawing;
using System.Windows.Forms;
using LordeMex;

namespace MultiOne.Forms.Summary.Views {
    internal partial class LptSummary {
        private ZentevikGroupBox gbLpt;
        private TableLayoutPanel tlpLpt;
        private ZentevikLabel lblTestId;
        private ZentevikLabel lblTestIdValue;
        private ZentevikLabel lblExecutionStateValue;
        private ZentevikLabel lblExecutionState;
        private ZentevikLabel lblTestResult;
        private ZentevikLabel lblTestResultValue;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            gbLpt = new ZentevikGroupBox();
            tlpLpt = new TableLayoutPanel();

            /* Labels */
            lblTestId = new ZentevikLabel();
            lblTestIdValue = new ZentevikLabel();
            lblExecutionState = new ZentevikLabel();
            lblExecutionStateValue = new ZentevikLabel();
            lblTestResult = new ZentevikLabel();
            lblTestResultValue = new ZentevikLabel();

            gbLpt.SuspendLayout();
            tlpLpt.SuspendLayout();
            SuspendLayout();

            // gbLpt
            gbLpt.Controls.Add(tlpLpt);
            gbLpt.Dock = DockStyle.Fill;
            gbLpt.Font = new Font("Verdana", 8f, FontStyle.Bold);
            gbLpt.Location = new Point(0, 0);
            gbLpt.Name = "gbLpt";
            gbLpt.Size = new Size(202, 95);
            gbLpt.TabIndex = 0;
            gbLpt.TabStop = false;
            gbLpt.Text = "LPT";
            gbLpt.WidgetStatus = BorderStatus.Normal;

            // tlpLpt
            tlpLpt.ColumnCount = 2;
            tlpLpt.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 108f));
            tlpLpt.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
            tlpLpt.Controls.Add(lblTestId, 0, 1);
            tlpLpt.Controls.Add(lblTestIdValue, 1, 1);
            tlpLpt.Controls.Add(lblExecutionState, 0, 2);
            tlpLpt.Controls.Add(lblExecutionStateValue, 1, 2);
            tlpLpt.Controls.Add(lblTestResult, 0, 3);
            tlpLpt.Controls.Add(lblTestResultValue, 1, 3);
            tlpLpt.Dock = DockStyle.Fill;
            tlpLpt.Location = new Point(3, 16);
            tlpLpt.Name = "tlpLpt";
            tlpLpt.RowCount = 5;
            tlpLpt.RowStyles.Add(new RowStyle(SizeType.Absolute, 8f));
            tlpLpt.RowStyles.Add(new RowStyle(SizeType.Absolute, 20f));
            tlpLpt.RowStyles.Add(new RowStyle(SizeType.Absolute, 20f));
            tlpLpt.RowStyles.Add(new RowStyle(SizeType.Absolute, 20f));
            tlpLpt.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
            tlpLpt.Size = new Size(196, 76);
            tlpLpt.TabIndex = 0;

            // lblTestId
            lblTestId.AutoSize = true;
            lblTestId.BackColor = Color.FromArgb(255, 255, 255);
            lblTestId.Font = new Font("Verdana", 8f);
            lblTestId.ForeColor = Color.FromArgb(75, 75, 75);
            lblTestId.Location = new Point(3, 8);
            lblTestId.Name = "lblTestId";
            lblTestId.Size = new Size(89, 13);
            lblTestId.TabIndex = 0;
            lblTestId.Text = "Test id (0-31):";
            lblTestId.TextAlign = ContentAlignment.MiddleLeft;

            // lblTestIdValue
            lblTestIdValue.AutoSize = true;
            lblTestIdValue.BackColor = Color.FromArgb(255, 255, 255);
            lblTestIdValue.Font = new Font("Verdana", 8f);
            lblTestIdValue.ForeColor = Color.FromArgb(75, 75, 75);
            lblTestIdValue.Location = new Point(111, 8);
            lblTestIdValue.Name = "lblTestIdValue";
            lblTestIdValue.Size = new Size(73, 13);
            lblTestIdValue.TabIndex = 1;
            lblTestIdValue.Text = "TestIdValue";
            lblTestIdValue.TextAlign = ContentAlignment.MiddleLeft;

            // lblExecutionState
            lblExecutionState.AutoSize = true;
            lblExecutionState.BackColor = Color.FromArgb(255, 255, 255);
            lblExecutionState.Font = new Font("Verdana", 8f);
            lblExecutionState.ForeColor = Color.FromArgb(75, 75, 75);
            lblExecutionState.Location = new Point(3, 28);
            lblExecutionState.Name = "lblExecutionState";
            lblExecutionState.Size = new Size(99, 13);
            lblExecutionState.TabIndex = 3;
            lblExecutionState.Text = "Execution state:";
            lblExecutionState.TextAlign = ContentAlignment.MiddleLeft;

            // lblExecutionStateValue
            lblExecutionStateValue.AutoSize = true;
            lblExecutionStateValue.BackColor = Color.FromArgb(255, 255, 255);
            lblExecutionStateValue.Font = new Font("Verdana", 8f);
            lblExecutionStateValue.ForeColor = Color.FromArgb(75, 75, 75);
            lblExecutionStateValue.Location = new Point(111, 28);
            lblExecutionStateValue.Name = "lblExecutionStateValue";
            lblExecutionStateValue.Size = new Size(81, 20);
            lblExecutionStateValue.TabIndex = 2;
            lblExecutionStateValue.Text = "ExecutionStateValue";
            lblExecutionStateValue.TextAlign = ContentAlignment.MiddleLeft;

            // lblTestResult
            lblTestResult.AutoSize = true;
            lblTestResult.BackColor = Color.FromArgb(255, 255, 255);
            lblTestResult.Font = new Font("Verdana", 8f);
            lblTestResult.ForeColor = Color.FromArgb(75, 75, 75);
            lblTestResult.Location = new Point(3, 48);
            lblTestResult.Name = "lblTestResult";
            lblTestResult.Size = new Size(71, 13);
            lblTestResult.TabIndex = 4;
            lblTestResult.Text = "Test result:";
            lblTestResult.TextAlign = ContentAlignment.MiddleLeft;

            // lblTestResultValue
            lblTestResultValue.AutoSize = true;
            lblTestResultValue.BackColor = Color.FromArgb(255, 255, 255);
            lblTestResultValue.Font = new Font("Verdana", 8f);
            lblTestResultValue.ForeColor = Color.FromArgb(75, 75, 75);
            lblTestResultValue.Location = new Point(111, 48);
            lblTestResultValue.Name = "lblTestResultValue";
            lblTestResultValue.Size = new Size(82, 20);
            lblTestResultValue.TabIndex = 5;
            lblTestResultValue.Text = "TestResultValue";
            lblTestResultValue.TextAlign = ContentAlignment.MiddleLeft;

            // LptSummary
            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(gbLpt);
            Name = "LptSummary";
            Size = new Size(202, 95);

            gbLpt.ResumeLayout(false);
            tlpLpt.ResumeLayout(false);
            tlpLpt.PerformLayout();
            ResumeLayout(false);
        }
    }
}
