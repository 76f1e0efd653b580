using System.Drawing;
using System.Windows.Forms;

namespace LordeMex.Features
{
    public partial class ZentevikLptControl
    {
        private void InitializeComponent()
        {
            tlpLpt = new TableLayoutPanel();
            lblTestId = new ZentevikLabel();
            cboTestId = new ZentevikComboBox();
            lblExecutionState = new ZentevikLabel();
            lblTestResultValue = new ZentevikLabel();
            lblTestResult = new ZentevikLabel();
            cboExecutionState = new ZentevikComboBox();
            lblDescriptionTestId = new ZentevikLabel();
            tlpLpt.SuspendLayout();
            SuspendLayout();
            // 
            // tlpLpt
            // 
            tlpLpt.ColumnCount = 2;
            tlpLpt.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 116F));
            tlpLpt.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tlpLpt.Controls.Add(lblTestId, 0, 0);
            tlpLpt.Controls.Add(cboTestId, 1, 0);
            tlpLpt.Controls.Add(lblExecutionState, 0, 2);
            tlpLpt.Controls.Add(lblTestResultValue, 1, 3);
            tlpLpt.Controls.Add(lblTestResult, 0, 3);
            tlpLpt.Controls.Add(cboExecutionState, 1, 2);
            tlpLpt.Controls.Add(lblDescriptionTestId, 1, 1);
            tlpLpt.Dock = DockStyle.Fill;
            tlpLpt.Location = new Point(0, 0);
            tlpLpt.Name = "tlpLpt";
            tlpLpt.RowCount = 5;
            tlpLpt.RowStyles.Add(new RowStyle(SizeType.Absolute, 35F));
            tlpLpt.RowStyles.Add(new RowStyle(SizeType.Absolute, 40F));
            tlpLpt.RowStyles.Add(new RowStyle(SizeType.Absolute, 35F));
            tlpLpt.RowStyles.Add(new RowStyle(SizeType.Absolute, 35F));
            tlpLpt.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tlpLpt.Size = new Size(616, 176);
            tlpLpt.TabIndex = 0;
            // 
            // lblTestId
            // 
            lblTestId.AutoSize = true;
            lblTestId.BackColor = Color.FromArgb(255, 255, 255);
            lblTestId.Dock = DockStyle.Fill;
            lblTestId.Font = new Font("Verdana", 8F);
            lblTestId.ForeColor = Color.FromArgb(75, 75, 75);
            lblTestId.Location = new Point(3, 0);
            lblTestId.Name = "lblTestId";
            lblTestId.Size = new Size(110, 35);
            lblTestId.TabIndex = 0;
            lblTestId.Text = "Test id (0-31):";
            lblTestId.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // cboTestId
            // 
            cboTestId.Anchor = AnchorStyles.Left;
            cboTestId.BackColor = Color.White;
            cboTestId.DropDownStyle = ComboBoxStyle.DropDownList;
            cboTestId.Font = new Font("Verdana", 8F);
            cboTestId.ForeColor = Color.FromArgb(25, 25, 25);
            cboTestId.FormattingEnabled = true;
            cboTestId.Location = new Point(119, 7);
            cboTestId.Name = "cboTestId";
            cboTestId.Size = new Size(121, 21);
            cboTestId.TabIndex = 1;
            cboTestId.WidgetStatus = BorderStatus.Valid;
            cboTestId.SelectedIndexChanged += InvokeTestIdValueChanged;
            // 
            // lblExecutionState
            // 
            lblExecutionState.AutoSize = true;
            lblExecutionState.BackColor = Color.FromArgb(255, 255, 255);
            lblExecutionState.Dock = DockStyle.Fill;
            lblExecutionState.Font = new Font("Verdana", 8F);
            lblExecutionState.ForeColor = Color.FromArgb(75, 75, 75);
            lblExecutionState.Location = new Point(3, 75);
            lblExecutionState.Name = "lblExecutionState";
            lblExecutionState.Size = new Size(110, 35);
            lblExecutionState.TabIndex = 3;
            lblExecutionState.Text = "Execution state:";
            lblExecutionState.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblTestResultValue
            // 
            lblTestResultValue.AutoSize = true;
            lblTestResultValue.BackColor = Color.FromArgb(255, 255, 255);
            lblTestResultValue.Dock = DockStyle.Fill;
            lblTestResultValue.Font = new Font("Verdana", 8F);
            lblTestResultValue.ForeColor = Color.FromArgb(75, 75, 75);
            lblTestResultValue.Location = new Point(119, 110);
            lblTestResultValue.Name = "lblTestResultValue";
            lblTestResultValue.Size = new Size(494, 35);
            lblTestResultValue.TabIndex = 4;
            lblTestResultValue.Text = "testResult";
            lblTestResultValue.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblTestResult
            // 
            lblTestResult.AutoSize = true;
            lblTestResult.BackColor = Color.FromArgb(255, 255, 255);
            lblTestResult.Dock = DockStyle.Fill;
            lblTestResult.Font = new Font("Verdana", 8F);
            lblTestResult.ForeColor = Color.FromArgb(75, 75, 75);
            lblTestResult.Location = new Point(3, 110);
            lblTestResult.Name = "lblTestResult";
            lblTestResult.Size = new Size(110, 35);
            lblTestResult.TabIndex = 5;
            lblTestResult.Text = "Test result:";
            lblTestResult.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // cboExecutionState
            // 
            cboExecutionState.Anchor = AnchorStyles.Left;
            cboExecutionState.BackColor = Color.White;
            cboExecutionState.DropDownStyle = ComboBoxStyle.DropDownList;
            cboExecutionState.Font = new Font("Verdana", 8F);
            cboExecutionState.ForeColor = Color.FromArgb(25, 25, 25);
            cboExecutionState.FormattingEnabled = true;
            cboExecutionState.Location = new Point(119, 82);
            cboExecutionState.Name = "cboExecutionState";
            cboExecutionState.Size = new Size(121, 21);
            cboExecutionState.TabIndex = 6;
            cboExecutionState.WidgetStatus = BorderStatus.Valid;
            cboExecutionState.SelectedIndexChanged += InvokeExecutorStateValueChanged;
            // 
            // lblDescriptionTestId
            // 
            lblDescriptionTestId.Anchor = AnchorStyles.Left;
            lblDescriptionTestId.AutoSize = true;
            lblDescriptionTestId.BackColor = Color.FromArgb(255, 255, 255);
            lblDescriptionTestId.Font = new Font("Verdana", 8F);
            lblDescriptionTestId.ForeColor = Color.FromArgb(75, 75, 75);
            lblDescriptionTestId.Location = new Point(119, 42);
            lblDescriptionTestId.Name = "lblDescriptionTestId";
            lblDescriptionTestId.Size = new Size(492, 26);
            lblDescriptionTestId.TabIndex = 2;
            lblDescriptionTestId.Text = "Select the test id. Please read the referring document of the product, which includes the description and content of the test id.";
            lblDescriptionTestId.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // ZentevikLptControl
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.White;
            Controls.Add(tlpLpt);
            Name = "ZentevikLptControl";
            Size = new Size(616, 176);
            tlpLpt.ResumeLayout(false);
            tlpLpt.PerformLayout();
            ResumeLayout(false);

        }
    }
}
