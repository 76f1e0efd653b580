/*
 * Offers three control-output modes as radio buttons and stores the choice as a byte: 0 for
 * autodetect, 1 for DALI, 2 for 1-10V. Setting ControlOutput stores the byte and then checks the
 * matching button. A button's check change runs a shared handler, which writes the byte back and
 * raises ControlOutputChanged. Each public property throws ObjectDisposedException after disposal,
 * and UI updates go through Threading.ExecuteAction with this control.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Utility;
using Widgets.Features;
using Widgets.Properties;

namespace LordeMex.Features
{
    public class ZentevikCodedMainsReceiverControl : UserControl
    {
        /// <summary>
        /// Created over the radio-button panel in the constructor and disposed in Dispose; it holds
        /// the text behind ControlOuputStatusMessage.
        /// </summary>
        private readonly ZentevikStatusDecorator _valueDecorator;
        private TableLayoutPanel tableLayoutPanel1;
        private ZentevikLabel lblControlOutput;
        private ZentevikRadioButton radAutodetect;
        private ZentevikRadioButton radDaliOutput;
        private ZentevikRadioButton radOneToTen;
        private ZentevikGroupBox grpControlOutput;
        private TableLayoutPanel tlpControlOutput;
        private PictureBox warningPictureBox;
        private ZentevikLabel lblWarning;
        private bool _configuringAllowed = true;
        /// <summary>
        /// Starts at 1, so a new control reports DALI even though InitializeComponent leaves every
        /// button unchecked until ControlOutput is set.
        /// </summary>
        private byte _controlOutput = 1;

        public ZentevikCodedMainsReceiverControl()
        {
            InitializeComponent();
            Threading.ExecuteAction(() => this.lblWarning.Text = ZentevikCodedMainsReceiverControlStrings.OneToTenVoltWarning, this);
            this._valueDecorator = new ZentevikStatusDecorator(this.tlpControlOutput);
        }

        public event EventHandler ControlOutputChanged;

        public byte ControlOutput
        {
            get
            {
                this.CheckDisposedStatus();
                return this._controlOutput;
            }
            set
            {
                this.CheckDisposedStatus();
                this._controlOutput = value;
                Threading.ExecuteAction(new Action(this.SetCheckedValueForRadioButtons), this);
            }
        }

        public BorderStatus ControlOuputStatus
        {
            get
            {
                this.CheckDisposedStatus();
                return this.grpControlOutput.WidgetStatus;
            }
            set
            {
                this.CheckDisposedStatus();
                Threading.ExecuteAction(() => this.grpControlOutput.WidgetStatus = value, this);
            }
        }

        public string ControlOuputStatusMessage
        {
            get
            {
                this.CheckDisposedStatus();
                return this._valueDecorator.StatusMessage;
            }
            set
            {
                this.CheckDisposedStatus();
                Threading.ExecuteAction(() => this._valueDecorator.StatusMessage = value, this);
            }
        }

        public bool ConfiguringAllowed
        {
            get
            {
                this.CheckDisposedStatus();
                return this._configuringAllowed;
            }
            set
            {
                this.CheckDisposedStatus();
                // Assigning the current value returns here without queuing a UI update.
                if (this._configuringAllowed == value)
                    return;
                this._configuringAllowed = value;
                Threading.ExecuteAction(() => this.tlpControlOutput.Enabled = value, this);
            }
        }

        protected override void Dispose(bool disposing)
        {
            // The decorator is released before the base disposal of the controls it was built
            // over.
            this._valueDecorator.Dispose();
            base.Dispose(disposing);
        }

        private void CheckDisposedStatus()
        {
            if (this.IsDisposed)
                throw new ObjectDisposedException(this.GetType().Name);
        }

        private void SetCheckedValueForRadioButtons()
        {
            // Any value other than 0 or 2 falls to the default, so a stored 7 shows as DALI.
            switch (this._controlOutput)
            {
                case 0:
                    this.radAutodetect.Checked = true;
                    break;
                case 2:
                    this.radOneToTen.Checked = true;
                    break;
                default:
                    this.radDaliOutput.Checked = true;
                    break;
            }
        }

        private void PolarityRadioButtonCheckChangedEvent(object sender, EventArgs e)
        {
            // If no button is checked, the byte keeps its last value, but the event below is still
            // raised.
            if (this.radAutodetect.Checked)
            {
                this._controlOutput = 0;
            }
            else if (this.radDaliOutput.Checked)
            {
                this._controlOutput = 1;
            }
            else if (this.radOneToTen.Checked)
            {
                this._controlOutput = 2;
            }
            // Copying the delegate to a local means an unsubscribe between the null check and the
            // call cannot leave a null to invoke.
            EventHandler controlOutputChanged = this.ControlOutputChanged;
            if (controlOutputChanged == null)
                return;
            controlOutputChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// All three radio buttons share PolarityRadioButtonCheckChangedEvent, so a check change on
        /// any one of them updates the stored byte.
        /// </summary>
        private void InitializeComponent()
        {
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.lblWarning = new ZentevikLabel();
            this.warningPictureBox = new PictureBox();
            this.lblControlOutput = new ZentevikLabel();
            this.grpControlOutput = new ZentevikGroupBox();
            this.tlpControlOutput = new TableLayoutPanel();
            this.radOneToTen = new ZentevikRadioButton();
            this.radAutodetect = new ZentevikRadioButton();
            this.radDaliOutput = new ZentevikRadioButton();
            this.tableLayoutPanel1.SuspendLayout();
            ((ISupportInitialize) this.warningPictureBox).BeginInit();
            this.grpControlOutput.SuspendLayout();
            this.tlpControlOutput.SuspendLayout();
            this.SuspendLayout();
            this.tableLayoutPanel1.ColumnCount = 5;
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 37f));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 68f));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 292f));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 90f));
            this.tableLayoutPanel1.Controls.Add(this.lblWarning, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.warningPictureBox, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.lblControlOutput, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.grpControlOutput, 2, 0);
            this.tableLayoutPanel1.Dock = DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Margin = new Padding(0, 3, 3, 3);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 5;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 20f));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 25f));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 60f));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 40f));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(553, 178);
            this.tableLayoutPanel1.TabIndex = 0;
            this.lblWarning.AutoSize = true;
            this.lblWarning.BackColor = System.Drawing.Color.FromArgb(byte.MaxValue, byte.MaxValue, byte.MaxValue);
            this.tableLayoutPanel1.SetColumnSpan(this.lblWarning, 3);
            this.lblWarning.Dock = DockStyle.Fill;
            this.lblWarning.Font = new System.Drawing.Font("Verdana", 8f);
            this.lblWarning.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            this.lblWarning.Location = new System.Drawing.Point(37, 105);
            this.lblWarning.Margin = new Padding(0, 0, 3, 0);
            this.lblWarning.Name = "lblWarning";
            this.lblWarning.Size = new System.Drawing.Size(423, 40);
            this.lblWarning.TabIndex = 12;
            this.lblWarning.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.warningPictureBox.Dock = DockStyle.Fill;
            this.warningPictureBox.Image = Resources.warning_icon;
            this.warningPictureBox.Location = new System.Drawing.Point(3, 108);
            this.warningPictureBox.Name = "warningPictureBox";
            this.warningPictureBox.Size = new System.Drawing.Size(31, 34);
            this.warningPictureBox.SizeMode = PictureBoxSizeMode.CenterImage;
            this.warningPictureBox.TabIndex = 11;
            this.warningPictureBox.TabStop = false;
            this.lblControlOutput.AutoSize = true;
            this.lblControlOutput.BackColor = System.Drawing.Color.FromArgb(byte.MaxValue, byte.MaxValue, byte.MaxValue);
            this.tableLayoutPanel1.SetColumnSpan(this.lblControlOutput, 2);
            this.lblControlOutput.Dock = DockStyle.Fill;
            this.lblControlOutput.Font = new System.Drawing.Font("Verdana", 8f);
            this.lblControlOutput.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            this.lblControlOutput.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblControlOutput.Location = new System.Drawing.Point(3, 20);
            this.lblControlOutput.Name = "lblControlOutput";
            this.lblControlOutput.Size = new System.Drawing.Size(99, 25);
            this.lblControlOutput.TabIndex = 0;
            this.lblControlOutput.Text = "Control Output:";
            this.lblControlOutput.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.grpControlOutput.Controls.Add(this.tlpControlOutput);
            this.grpControlOutput.Font = new System.Drawing.Font("Verdana", 8f, System.Drawing.FontStyle.Bold);
            this.grpControlOutput.Location = new System.Drawing.Point(108, 3);
            this.grpControlOutput.Name = "grpControlOutput";
            this.tableLayoutPanel1.SetRowSpan(this.grpControlOutput, 3);
            this.grpControlOutput.Size = new System.Drawing.Size(273, 94);
            this.grpControlOutput.TabIndex = 4;
            this.grpControlOutput.TabStop = false;
            this.grpControlOutput.WidgetStatus = BorderStatus.Valid;
            this.tlpControlOutput.ColumnCount = 1;
            this.tlpControlOutput.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
            this.tlpControlOutput.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20f));
            this.tlpControlOutput.Controls.Add(this.radOneToTen, 0, 2);
            this.tlpControlOutput.Controls.Add(this.radAutodetect, 0, 0);
            this.tlpControlOutput.Controls.Add(this.radDaliOutput, 0, 1);
            this.tlpControlOutput.Dock = DockStyle.Fill;
            this.tlpControlOutput.Location = new System.Drawing.Point(3, 16);
            this.tlpControlOutput.Margin = new Padding(3, 0, 3, 0);
            this.tlpControlOutput.Name = "tlpControlOutput";
            this.tlpControlOutput.Padding = new Padding(0, 1, 0, 0);
            this.tlpControlOutput.RowCount = 3;
            this.tlpControlOutput.RowStyles.Add(new RowStyle(SizeType.Percent, 33.33333f));
            this.tlpControlOutput.RowStyles.Add(new RowStyle(SizeType.Percent, 33.33333f));
            this.tlpControlOutput.RowStyles.Add(new RowStyle(SizeType.Percent, 33.33333f));
            this.tlpControlOutput.Size = new System.Drawing.Size(267, 75);
            this.tlpControlOutput.TabIndex = 0;
            this.radOneToTen.Anchor = AnchorStyles.Left;
            this.radOneToTen.Checked = false;
            this.radOneToTen.ChildTag = null;
            this.radOneToTen.Font = new System.Drawing.Font("Verdana", 8f);
            this.radOneToTen.LabelText = "1-10V output";
            this.radOneToTen.Location = new System.Drawing.Point(3, 53);
            this.radOneToTen.Name = "radOneToTen";
            this.radOneToTen.ParentTag = null;
            this.radOneToTen.Size = new System.Drawing.Size(150, 18);
            this.radOneToTen.TabIndex = 3;
            this.radOneToTen.WidgetStatus = BorderStatus.Valid;
            this.radOneToTen.CheckChangedEvent += new EventHandler(this.PolarityRadioButtonCheckChangedEvent);
            this.radAutodetect.Anchor = AnchorStyles.Left;
            this.radAutodetect.Checked = false;
            this.radAutodetect.ChildTag = null;
            this.radAutodetect.Font = new System.Drawing.Font("Verdana", 8f);
            this.radAutodetect.LabelText = "Autodetect driver type";
            this.radAutodetect.Location = new System.Drawing.Point(3, 4);
            this.radAutodetect.Name = "radAutodetect";
            this.radAutodetect.ParentTag = null;
            this.radAutodetect.Size = new System.Drawing.Size(150, 18);
            this.radAutodetect.TabIndex = 1;
            this.radAutodetect.Tag = "";
            this.radAutodetect.WidgetStatus = BorderStatus.Valid;
            this.radAutodetect.CheckChangedEvent += new EventHandler(this.PolarityRadioButtonCheckChangedEvent);
            this.radDaliOutput.Anchor = AnchorStyles.Left;
            this.radDaliOutput.Checked = false;
            this.radDaliOutput.ChildTag = null;
            this.radDaliOutput.Cursor = Cursors.IBeam;
            this.radDaliOutput.Font = new System.Drawing.Font("Verdana", 8f);
            this.radDaliOutput.LabelText = "DALI output";
            this.radDaliOutput.Location = new System.Drawing.Point(3, 28);
            this.radDaliOutput.Name = "radDaliOutput";
            this.radDaliOutput.ParentTag = null;
            this.radDaliOutput.Size = new System.Drawing.Size(150, 18);
            this.radDaliOutput.TabIndex = 2;
            this.radDaliOutput.WidgetStatus = BorderStatus.Valid;
            this.radDaliOutput.CheckChangedEvent += new EventHandler(this.PolarityRadioButtonCheckChangedEvent);
            this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "ZentevikCodedMainsReceiverControl";
            this.Size = new System.Drawing.Size(553, 178);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((ISupportInitialize) this.warningPictureBox).EndInit();
            this.grpControlOutput.ResumeLayout(false);
            this.tlpControlOutput.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
