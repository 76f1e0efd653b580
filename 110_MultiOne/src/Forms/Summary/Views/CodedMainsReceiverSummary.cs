/*
 * Shows a read-only summary of a coded mains receiver's control output setting, as one label and
 * value row inside a group box. The constructor builds the controls, titles the group from the
 * view model, and then fills the value label by mapping the view model's control output byte to a
 * display string.
 */
using System.Drawing;
using System.Windows.Forms;
using FeatureCodedMainsReceiver;
using LordeMex;

namespace MultiOne.Forms.Summary.Views
{
    /// <summary>
    /// Coded Mains Standalone Receiver Summary View
    /// </summary>
    internal class CodedMainsReceiverSummary : SummaryBase
    {
        private readonly CodedMainsReceiverViewModel _viewModel;
        private ZentevikGroupBox grpCodedMainsReceiver;
        private TableLayoutPanel tableLayoutPanel1;
        private ZentevikLabel lblControlOutput;
        private ZentevikLabel lblControlOutputValue;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="viewModel">Coded Mains Standalone Receiver feature View Model</param>
        internal CodedMainsReceiverSummary(CodedMainsReceiverViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();

            _viewModel = viewModel;
            ViewType = SummaryViewType.RowLayout;
            // Replaces the fixed group title set in InitializeComponent with the view model's
            // name.
            grpCodedMainsReceiver.Text = _viewModel.ReadableName;

            InitValues();
        }

        /// <summary>
        /// Initializes the Coded Mains Standalone Receiver Summary view labels
        /// </summary>
        protected sealed override void InitValues()
        {
            lblControlOutputValue.Text = ConvertValueToString(_viewModel.ControlOutput.Value);
        }

        private string ConvertValueToString(byte value)
        {
            switch (value)
            {
                case (byte)ControlOutputValues.AutomaticControlOutputDetection:
                    return SummaryStrings.CodedMainsReceiverAutodetect;
                case (byte)ControlOutputValues.OneTenVOutput:
                    return SummaryStrings.CodedMainsReceiverOneToTen;
                // Any byte other than the two listed values, including unknown ones, falls through
                // to the DALI output text.
                default:
                    return SummaryStrings.CodedMainsReceiverDaliOutput;
            }
        }

        /// <summary>
        /// Row 0 is an 8-pixel spacer, so the label pair sits in row 1. InitValues replaces the
        /// placeholder "No" text.
        /// </summary>
        private void InitializeComponent()
        {
            grpCodedMainsReceiver = new ZentevikGroupBox();
            tableLayoutPanel1 = new TableLayoutPanel();
            lblControlOutput = new ZentevikLabel();
            lblControlOutputValue = new ZentevikLabel();
            grpCodedMainsReceiver.SuspendLayout();
            tableLayoutPanel1.SuspendLayout();
            SuspendLayout();
            // 
            // grpCodedMainsReceiver
            // 
            grpCodedMainsReceiver.Controls.Add(tableLayoutPanel1);
            grpCodedMainsReceiver.Dock = DockStyle.Fill;
            grpCodedMainsReceiver.Font = new Font("Verdana", 8F, FontStyle.Bold);
            grpCodedMainsReceiver.Location = new Point(0, 0);
            grpCodedMainsReceiver.Name = "grpCodedMainsReceiver";
            grpCodedMainsReceiver.Size = new Size(247, 59);
            grpCodedMainsReceiver.TabIndex = 2;
            grpCodedMainsReceiver.TabStop = false;
            grpCodedMainsReceiver.Text = "Coded Mains Standalone Receiver";
            grpCodedMainsReceiver.WidgetStatus = BorderStatus.Normal;
            // 
            // tableLayoutPanel1
            // 
            tableLayoutPanel1.ColumnCount = 2;
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 100F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel1.Controls.Add(lblControlOutput, 0, 1);
            tableLayoutPanel1.Controls.Add(lblControlOutputValue, 1, 1);
            tableLayoutPanel1.Dock = DockStyle.Fill;
            tableLayoutPanel1.Location = new Point(3, 16);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 2;
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 8F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 39F));
            tableLayoutPanel1.Size = new Size(241, 40);
            tableLayoutPanel1.TabIndex = 0;
            // 
            // lblControlOutput
            // 
            lblControlOutput.AutoSize = true;
            lblControlOutput.BackColor = Color.FromArgb(255, 255, 255);
            lblControlOutput.Font = new Font("Verdana", 8F);
            lblControlOutput.ForeColor = Color.FromArgb(75, 75, 75);
            lblControlOutput.Location = new Point(3, 8);
            lblControlOutput.Name = "lblControlOutput";
            lblControlOutput.Size = new Size(94, 13);
            lblControlOutput.TabIndex = 0;
            lblControlOutput.Text = "Control output:";
            lblControlOutput.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblControlOutputValue
            // 
            lblControlOutputValue.AutoSize = true;
            lblControlOutputValue.BackColor = Color.FromArgb(255, 255, 255);
            lblControlOutputValue.Font = new Font("Verdana", 8F);
            lblControlOutputValue.ForeColor = Color.FromArgb(75, 75, 75);
            lblControlOutputValue.Location = new Point(103, 8);
            lblControlOutputValue.Name = "lblControlOutputValue";
            lblControlOutputValue.Size = new Size(22, 13);
            lblControlOutputValue.TabIndex = 1;
            lblControlOutputValue.Text = "No";
            lblControlOutputValue.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // CodedMainsReceiverSummary
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(grpCodedMainsReceiver);
            Name = "CodedMainsReceiverSummary";
            Size = new Size(247, 59);
            grpCodedMainsReceiver.ResumeLayout(false);
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel1.PerformLayout();
            ResumeLayout(false);
        }
    }
}
