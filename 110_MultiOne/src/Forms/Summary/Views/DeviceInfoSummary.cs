/*
 * Displays six device-info fields as caption/value label pairs in a two-column table inside a
 * bordered group box. The constructor builds the controls, fills the captions from SummaryStrings,
 * then calls InitValues, which copies each view-model field's Value into its value label.
 */
using System.Drawing;
using System.Windows.Forms;
using LordeMex;

namespace MultiOne.Forms.Summary.Views
{
    internal class DeviceInfoSummary : SummaryBase
    {
        /// <summary>
        /// Source of every displayed value; InitValues reads it, so it must be set before that
        /// call.
        /// </summary>
        private readonly FeatureDeviceInfo.DeviceInfoViewModel _viewModel;

        private TableLayoutPanel DviTableLayoutPanel;
        private ZentevikGroupBox grpBoxDeviceInfo;
        private ZentevikLabel lblDeviceModel;
        private ZentevikLabel lblDeviceModelValue;
        private ZentevikLabel lblDeviceLabel;
        private ZentevikLabel lblDeviceLabelValue;
        private ZentevikLabel lblOrderCode;
        private ZentevikLabel lblOrderCodeValue;
        private ZentevikLabel lblRefBinCode;
        private ZentevikLabel lblRefBinCodeValue;
        private ZentevikLabel lblColorCode;
        private ZentevikLabel lblColorCodeValue;
        private ZentevikLabel lblBinCode;
        private ZentevikLabel lblBinCodeValue;

        internal DeviceInfoSummary(FeatureDeviceInfo.DeviceInfoViewModel viewModel) : base(viewModel)
        {
            // Must come first: the labels are null until created here, so the Text assignments
            // below would throw before it.
            InitializeComponent();
            ViewType   = SummaryViewType.RowLayout;
            _viewModel = viewModel;
           
            lblDeviceModel.Text = SummaryStrings.DeviceModelLabel;
            lblDeviceLabel.Text = SummaryStrings.DeviceLabelLabel;
            lblOrderCode.Text = SummaryStrings.OrderCodeLabel;
            lblRefBinCode.Text = SummaryStrings.LedRefBinCodeLabel;
            lblColorCode.Text = SummaryStrings.LedColorCodeLabel;
            lblBinCode.Text = SummaryStrings.LedBinCodeLabel;

            InitValues();
        }

        /// <summary>
        /// Sealed because the constructor calls it; it copies each Value once per call and does not
        /// track later changes.
        /// </summary>
        protected sealed override void InitValues()
        {
            lblDeviceModelValue.Text = _viewModel.DeviceModel.Value;
            lblDeviceLabelValue.Text = _viewModel.DeviceLabel.Value;
            lblOrderCodeValue.Text = _viewModel.OrderCode.Value;
            lblRefBinCodeValue.Text = _viewModel.LedRefBinCode.Value;
            lblColorCodeValue.Text = _viewModel.LedColorCode.Value;
            lblBinCodeValue.Text = _viewModel.LedBinCode.Value;
        }

        /// <summary>
        /// Lays out six fixed 20-pixel rows in a 120-pixel caption column and a 375-pixel value
        /// column.
        /// </summary>
        private void InitializeComponent()
        {
            DviTableLayoutPanel = new TableLayoutPanel();
            lblBinCode = new ZentevikLabel();
            lblBinCodeValue = new ZentevikLabel();
            lblColorCode = new ZentevikLabel();
            lblColorCodeValue = new ZentevikLabel();
            lblRefBinCode = new ZentevikLabel();
            lblRefBinCodeValue = new ZentevikLabel();
            lblDeviceModel = new ZentevikLabel();
            lblDeviceModelValue = new ZentevikLabel();
            lblDeviceLabel = new ZentevikLabel();
            lblDeviceLabelValue = new ZentevikLabel();
            lblOrderCode = new ZentevikLabel();
            lblOrderCodeValue = new ZentevikLabel();
            grpBoxDeviceInfo = new ZentevikGroupBox();
            DviTableLayoutPanel.SuspendLayout();
            grpBoxDeviceInfo.SuspendLayout();
            SuspendLayout();

            // DviTableLayoutPanel
            DviTableLayoutPanel.ColumnCount = 2;
            DviTableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 120F));
            DviTableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 375F));
            DviTableLayoutPanel.Controls.Add(lblBinCode, 0, 5);
            DviTableLayoutPanel.Controls.Add(lblBinCodeValue, 0, 5);
            DviTableLayoutPanel.Controls.Add(lblColorCode, 0, 4);
            DviTableLayoutPanel.Controls.Add(lblColorCodeValue, 0, 4);
            DviTableLayoutPanel.Controls.Add(lblRefBinCode, 0, 3);
            DviTableLayoutPanel.Controls.Add(lblRefBinCodeValue, 0, 3);
            DviTableLayoutPanel.Controls.Add(lblDeviceModel, 0, 0);
            DviTableLayoutPanel.Controls.Add(lblDeviceModelValue, 1, 0);
            DviTableLayoutPanel.Controls.Add(lblDeviceLabel, 0, 1);
            DviTableLayoutPanel.Controls.Add(lblDeviceLabelValue, 1, 1);
            DviTableLayoutPanel.Controls.Add(lblOrderCode, 0, 2);
            DviTableLayoutPanel.Controls.Add(lblOrderCodeValue, 1, 2);
            DviTableLayoutPanel.Dock = DockStyle.Fill;
            DviTableLayoutPanel.Location = new Point(3, 16);
            DviTableLayoutPanel.Name = "DviTableLayoutPanel";
            DviTableLayoutPanel.RowCount = 6;
            DviTableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            DviTableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            DviTableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            DviTableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            DviTableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            DviTableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            DviTableLayoutPanel.Size = new Size(494, 131);
            DviTableLayoutPanel.TabIndex = 0;

            // lblBinCode
            lblBinCode.BackColor = Color.FromArgb(255, 255, 255);
            lblBinCode.Font = new Font("Verdana", 8F);
            lblBinCode.ForeColor = Color.FromArgb(75, 75, 75);
            lblBinCode.Location = new Point(3, 100);
            lblBinCode.Name = "lblBinCode";
            lblBinCode.Size = new Size(114, 20);
            lblBinCode.TabIndex = 6;
            lblBinCode.TextAlign = ContentAlignment.MiddleLeft;

            // lblBinCodeValue
            lblBinCodeValue.BackColor = Color.FromArgb(255, 255, 255);
            lblBinCodeValue.Font = new Font("Verdana", 8F);
            lblBinCodeValue.ForeColor = Color.FromArgb(75, 75, 75);
            lblBinCodeValue.Location = new Point(123, 100);
            lblBinCodeValue.Name = "lblBinCodeValue";
            lblBinCodeValue.Size = new Size(250, 20);
            lblBinCodeValue.TabIndex = 5;
            lblBinCodeValue.TextAlign = ContentAlignment.MiddleLeft;

            // lblColorCode
            lblColorCode.BackColor = Color.FromArgb(255, 255, 255);
            lblColorCode.Font = new Font("Verdana", 8F);
            lblColorCode.ForeColor = Color.FromArgb(75, 75, 75);
            lblColorCode.Location = new Point(3, 80);
            lblColorCode.Name = "lblColorCode";
            lblColorCode.Size = new Size(114, 20);
            lblColorCode.TabIndex = 4;
            lblColorCode.TextAlign = ContentAlignment.MiddleLeft;

            // lblColorCodeValue
            lblColorCodeValue.BackColor = Color.FromArgb(255, 255, 255);
            lblColorCodeValue.Font = new Font("Verdana", 8F);
            lblColorCodeValue.ForeColor = Color.FromArgb(75, 75, 75);
            lblColorCodeValue.Location = new Point(123, 80);
            lblColorCodeValue.Name = "lblColorCodeValue";
            lblColorCodeValue.Size = new Size(250, 20);
            lblColorCodeValue.TabIndex = 3;
            lblColorCodeValue.TextAlign = ContentAlignment.MiddleLeft;

            // lblRefBinCode
            lblRefBinCode.BackColor = Color.FromArgb(255, 255, 255);
            lblRefBinCode.Font = new Font("Verdana", 8F);
            lblRefBinCode.ForeColor = Color.FromArgb(75, 75, 75);
            lblRefBinCode.Location = new Point(3, 60);
            lblRefBinCode.Name = "lblRefBinCode";
            lblRefBinCode.Size = new Size(114, 20);
            lblRefBinCode.TabIndex = 2;
            lblRefBinCode.TextAlign = ContentAlignment.MiddleLeft;

            // lblRefBinCodeValue
            lblRefBinCodeValue.BackColor = Color.FromArgb(255, 255, 255);
            lblRefBinCodeValue.Font = new Font("Verdana", 8F);
            lblRefBinCodeValue.ForeColor = Color.FromArgb(75, 75, 75);
            lblRefBinCodeValue.Location = new Point(123, 60);
            lblRefBinCodeValue.Name = "lblRefBinCodeValue";
            lblRefBinCodeValue.Size = new Size(250, 20);
            lblRefBinCodeValue.TabIndex = 1;
            lblRefBinCodeValue.TextAlign = ContentAlignment.MiddleLeft;

            // lblDeviceModel
            lblDeviceModel.BackColor = Color.FromArgb(255, 255, 255);
            lblDeviceModel.Font = new Font("Verdana", 8F);
            lblDeviceModel.ForeColor = Color.FromArgb(75, 75, 75);
            lblDeviceModel.Location = new Point(3, 0);
            lblDeviceModel.Name = "lblDeviceModel";
            lblDeviceModel.Size = new Size(94, 20);
            lblDeviceModel.TabIndex = 0;
            lblDeviceModel.TextAlign = ContentAlignment.MiddleLeft;

            // lblDeviceModelValue
            lblDeviceModelValue.BackColor = Color.White;
            lblDeviceModelValue.Font = new Font("Verdana", 8F);
            lblDeviceModelValue.ForeColor = Color.FromArgb(75, 75, 75);
            lblDeviceModelValue.Location = new Point(123, 0);
            lblDeviceModelValue.Name = "lblDeviceModelValue";
            lblDeviceModelValue.Size = new Size(250, 20);
            lblDeviceModelValue.TabIndex = 0;
            lblDeviceModelValue.TextAlign = ContentAlignment.MiddleLeft;

            // lblDeviceLabel
            lblDeviceLabel.BackColor = Color.FromArgb(255, 255, 255);
            lblDeviceLabel.Font = new Font("Verdana", 8F);
            lblDeviceLabel.ForeColor = Color.FromArgb(75, 75, 75);
            lblDeviceLabel.Location = new Point(3, 20);
            lblDeviceLabel.Name = "lblDeviceLabel";
            lblDeviceLabel.Size = new Size(94, 20);
            lblDeviceLabel.TabIndex = 0;
            lblDeviceLabel.TextAlign = ContentAlignment.MiddleLeft;

            // lblDeviceLabelValue
            lblDeviceLabelValue.BackColor = Color.White;
            lblDeviceLabelValue.Font = new Font("Verdana", 8F);
            lblDeviceLabelValue.ForeColor = Color.FromArgb(75, 75, 75);
            lblDeviceLabelValue.Location = new Point(123, 20);
            lblDeviceLabelValue.Name = "lblDeviceLabelValue";
            lblDeviceLabelValue.Size = new Size(250, 20);
            lblDeviceLabelValue.TabIndex = 0;
            lblDeviceLabelValue.TextAlign = ContentAlignment.MiddleLeft;

            // lblOrderCode
            lblOrderCode.BackColor = Color.FromArgb(255, 255, 255);
            lblOrderCode.Font = new Font("Verdana", 8F);
            lblOrderCode.ForeColor = Color.FromArgb(75, 75, 75);
            lblOrderCode.Location = new Point(3, 40);
            lblOrderCode.Name = "lblOrderCode";
            lblOrderCode.Size = new Size(114, 20);
            lblOrderCode.TabIndex = 0;
            lblOrderCode.TextAlign = ContentAlignment.MiddleLeft;

            // lblOrderCodeValue
            lblOrderCodeValue.BackColor = Color.FromArgb(255, 255, 255);
            lblOrderCodeValue.Font = new Font("Verdana", 8F);
            lblOrderCodeValue.ForeColor = Color.FromArgb(75, 75, 75);
            lblOrderCodeValue.Location = new Point(123, 40);
            lblOrderCodeValue.Name = "lblOrderCodeValue";
            lblOrderCodeValue.Size = new Size(250, 20);
            lblOrderCodeValue.TabIndex = 0;
            lblOrderCodeValue.TextAlign = ContentAlignment.MiddleLeft;

            // grpBoxDeviceInfo
            grpBoxDeviceInfo.Controls.Add(DviTableLayoutPanel);
            grpBoxDeviceInfo.Dock = DockStyle.Fill;
            grpBoxDeviceInfo.Font = new Font("Verdana", 8F, FontStyle.Bold);
            grpBoxDeviceInfo.Location = new Point(0, 0);
            grpBoxDeviceInfo.Name = "grpBoxDeviceInfo";
            grpBoxDeviceInfo.Size = new Size(500, 150);
            grpBoxDeviceInfo.TabIndex = 0;
            grpBoxDeviceInfo.TabStop = false;
            grpBoxDeviceInfo.Text = "Device Info";
            grpBoxDeviceInfo.WidgetStatus = BorderStatus.Normal;

            // DeviceInfoSummary
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(grpBoxDeviceInfo);
            Name = "DeviceInfoSummary";
            Size = new Size(500, 150);
            DviTableLayoutPanel.ResumeLayout(false);
            grpBoxDeviceInfo.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
