/*
 * Wraps the six text boxes laid out by the designer part (device model, device label, date/order
 * code, LED reference bin code, LED colour code and LED bin code) as one user control. Each
 * field's text, maximum length, border status and status message is exposed as a property: getters
 * read the control directly, while setters pass the assignment to Threading.ExecuteAction with
 * this control. Each box's Validating handler, wired in InitializeComponent, raises a matching
 * public event, and the order-code handler first forces its text to ten characters.
 * ConfiguringAllowed enables or disables the whole table at once. Every public property throws
 * ObjectDisposedException once the control is disposed.
 */
using System;
using System.Windows.Forms;
using Utility;

namespace LordeMex.Features
{
    public partial class ZentevikDeviceInfoControl : UserControl
    {
        /// <summary>
        /// One decorator per text box, each holding that field's StatusMessage; they are created
        /// only after InitializeComponent and released in Dispose.
        /// </summary>
        private readonly ZentevikStatusDecorator _txtDeviceModelDecorator;
        private readonly ZentevikStatusDecorator _txtDeviceLabelDecorator;
        private readonly ZentevikStatusDecorator _txtOrderCodeDecorator;
        private readonly ZentevikStatusDecorator _txtLedRefBinCodeDecorator;
        private readonly ZentevikStatusDecorator _txtColorCodeDecorator;
        private readonly ZentevikStatusDecorator _txtLedBinCodeDecorator;

        /// <summary>
        /// Starts true to match the table panel's default Enabled state, so nothing needs applying
        /// until a caller changes ConfiguringAllowed.
        /// </summary>
        private bool _configuringAllowed = true;

        public ZentevikDeviceInfoControl()
        {
            // Must run before the decorators are built, because it creates the text boxes they are
            // given; before this call those fields are still null.
            InitializeComponent();
            _txtDeviceModelDecorator = new ZentevikStatusDecorator(txtDeviceModel);
            _txtDeviceLabelDecorator = new ZentevikStatusDecorator(txtDeviceLabel);
            _txtOrderCodeDecorator = new ZentevikStatusDecorator(txtOrderCode);
            _txtLedRefBinCodeDecorator = new ZentevikStatusDecorator(txtLedRefBinCode);
            _txtColorCodeDecorator = new ZentevikStatusDecorator(txtColorCode);
            _txtLedBinCodeDecorator = new ZentevikStatusDecorator(txtLedBinCode);
        }

        /// <summary>
        /// These events fire from the Validating handlers, so they report that a field was
        /// validated, whether or not its text actually differs from before.
        /// </summary>
        public event EventHandler DeviceModelChanged;
        public event EventHandler DeviceLabelChanged;
        public event EventHandler OrderCodeChanged;
        public event EventHandler LedRefBinCodeChanged;
        public event EventHandler LedColorCodeChanged;
        public event EventHandler LedBinCodeChanged;

        /// <summary>
        /// Every text, length and status property below follows this pattern: check disposal, read
        /// the child control directly, and route writes through Threading.ExecuteAction with this
        /// control as the target.
        /// </summary>
        public string DeviceModel
        {
            get { CheckDisposedStatus(); return this.txtDeviceModel.Text; }
            set { CheckDisposedStatus(); Threading.ExecuteAction(() => this.txtDeviceModel.Text = value, this); }
        }

        public int DeviceModelMaxLen
        {
            get { CheckDisposedStatus(); return this.txtDeviceModel.MaxLength; }
            set { CheckDisposedStatus(); Threading.ExecuteAction(() => this.txtDeviceModel.MaxLength = value, this); }
        }

        public string DeviceLabel
        {
            get { CheckDisposedStatus(); return this.txtDeviceLabel.Text; }
            set { CheckDisposedStatus(); Threading.ExecuteAction(() => this.txtDeviceLabel.Text = value, this); }
        }

        public int DeviceLabelMaxLen
        {
            get { CheckDisposedStatus(); return this.txtDeviceLabel.MaxLength; }
            set { CheckDisposedStatus(); Threading.ExecuteAction(() => this.txtDeviceLabel.MaxLength = value, this); }
        }

        /// <summary>
        /// OrderCodeValidating also writes its ten-character result back through this setter.
        /// </summary>
        public string OrderCode
        {
            get { CheckDisposedStatus(); return this.txtOrderCode.Text; }
            set { CheckDisposedStatus(); Threading.ExecuteAction(() => this.txtOrderCode.Text = value, this); }
        }

        public int OrderCodeMaxLen
        {
            get { CheckDisposedStatus(); return this.txtOrderCode.MaxLength; }
            set { CheckDisposedStatus(); Threading.ExecuteAction(() => this.txtOrderCode.MaxLength = value, this); }
        }

        public string LedRefBinCode
        {
            get { CheckDisposedStatus(); return this.txtLedRefBinCode.Text; }
            set { CheckDisposedStatus(); Threading.ExecuteAction(() => this.txtLedRefBinCode.Text = value, this); }
        }

        public int LedRefBinCodeMaxLen
        {
            get { CheckDisposedStatus(); return this.txtLedRefBinCode.MaxLength; }
            set { CheckDisposedStatus(); Threading.ExecuteAction(() => this.txtLedRefBinCode.MaxLength = value, this); }
        }

        public string ColorCode
        {
            get { CheckDisposedStatus(); return this.txtColorCode.Text; }
            set { CheckDisposedStatus(); Threading.ExecuteAction(() => this.txtColorCode.Text = value, this); }
        }

        public int ColorCodeMaxLen
        {
            get { CheckDisposedStatus(); return this.txtColorCode.MaxLength; }
            set { CheckDisposedStatus(); Threading.ExecuteAction(() => this.txtColorCode.MaxLength = value, this); }
        }

        public string LedBinCode
        {
            get { CheckDisposedStatus(); return this.txtLedBinCode.Text; }
            set { CheckDisposedStatus(); Threading.ExecuteAction(() => this.txtLedBinCode.Text = value, this); }
        }

        public int LedBinCodeMaxLen
        {
            get { CheckDisposedStatus(); return this.txtLedBinCode.MaxLength; }
            set { CheckDisposedStatus(); Threading.ExecuteAction(() => this.txtLedBinCode.MaxLength = value, this); }
        }

        /// <summary>
        /// The border status lives on the text box itself, while the matching message lives in its
        /// decorator; the two properties are set independently, so changing one does not change the
        /// other.
        /// </summary>
        public BorderStatus DeviceModelStatus
        {
            get { CheckDisposedStatus(); return this.txtDeviceModel.WidgetStatus; }
            set { CheckDisposedStatus(); Threading.ExecuteAction(() => this.txtDeviceModel.WidgetStatus = value, this); }
        }

        public string DeviceModelStatusMessage
        {
            get { CheckDisposedStatus(); return this._txtDeviceModelDecorator.StatusMessage; }
            set { CheckDisposedStatus(); Threading.ExecuteAction(() => this._txtDeviceModelDecorator.StatusMessage = value, this); }
        }

        public BorderStatus DeviceLabelStatus
        {
            get { CheckDisposedStatus(); return this.txtDeviceLabel.WidgetStatus; }
            set { CheckDisposedStatus(); Threading.ExecuteAction(() => this.txtDeviceLabel.WidgetStatus = value, this); }
        }

        public string DeviceLabelStatusMessage
        {
            get { CheckDisposedStatus(); return this._txtDeviceLabelDecorator.StatusMessage; }
            set { CheckDisposedStatus(); Threading.ExecuteAction(() => this._txtDeviceLabelDecorator.StatusMessage = value, this); }
        }

        public BorderStatus OrderCodeStatus
        {
            get { CheckDisposedStatus(); return this.txtOrderCode.WidgetStatus; }
            set { CheckDisposedStatus(); Threading.ExecuteAction(() => this.txtOrderCode.WidgetStatus = value, this); }
        }

        public string OrderCodeStatusMessage
        {
            get { CheckDisposedStatus(); return this._txtOrderCodeDecorator.StatusMessage; }
            set { CheckDisposedStatus(); Threading.ExecuteAction(() => this._txtOrderCodeDecorator.StatusMessage = value, this); }
        }

        public BorderStatus LedRefBinCodeStatus
        {
            get { CheckDisposedStatus(); return this.txtLedRefBinCode.WidgetStatus; }
            set { CheckDisposedStatus(); Threading.ExecuteAction(() => this.txtLedRefBinCode.WidgetStatus = value, this); }
        }

        public string LedRefBinCodeStatusMessage
        {
            get { CheckDisposedStatus(); return this._txtLedRefBinCodeDecorator.StatusMessage; }
            set { CheckDisposedStatus(); Threading.ExecuteAction(() => this._txtLedRefBinCodeDecorator.StatusMessage = value, this); }
        }

        public BorderStatus ColorCodeStatus
        {
            get { CheckDisposedStatus(); return this.txtColorCode.WidgetStatus; }
            set { CheckDisposedStatus(); Threading.ExecuteAction(() => this.txtColorCode.WidgetStatus = value, this); }
        }

        public string ColorCodeStatusMessage
        {
            get { CheckDisposedStatus(); return this._txtColorCodeDecorator.StatusMessage; }
            set { CheckDisposedStatus(); Threading.ExecuteAction(() => this._txtColorCodeDecorator.StatusMessage = value, this); }
        }

        public BorderStatus LedBinCodeStatus
        {
            get { CheckDisposedStatus(); return this.txtLedBinCode.WidgetStatus; }
            set { CheckDisposedStatus(); Threading.ExecuteAction(() => this.txtLedBinCode.WidgetStatus = value, this); }
        }

        public string LedBinCodeStatusMessage
        {
            get { CheckDisposedStatus(); return this._txtLedBinCodeDecorator.StatusMessage; }
            set { CheckDisposedStatus(); Threading.ExecuteAction(() => this._txtLedBinCodeDecorator.StatusMessage = value, this); }
        }

        /// <summary>
        /// The setter does work only when the value actually changes, so assigning the current
        /// value again triggers no UI update.
        /// </summary>
        public bool ConfiguringAllowed
        {
            get { CheckDisposedStatus(); return this._configuringAllowed; }
            set
            {
                CheckDisposedStatus();
                if (this._configuringAllowed != value)
                {
                    this._configuringAllowed = value;
                    Threading.ExecuteAction(ExecuteUpdates, this);
                }
            }
        }

        /// <summary>
        /// The decorators are disposed on every call, whether disposing is true or false, and
        /// before the base class disposes the child controls; the constructor has always assigned
        /// them, so none is null here.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            this._txtDeviceModelDecorator.Dispose();
            this._txtDeviceLabelDecorator.Dispose();
            this._txtOrderCodeDecorator.Dispose();
            this._txtLedRefBinCodeDecorator.Dispose();
            this._txtColorCodeDecorator.Dispose();
            this._txtLedBinCodeDecorator.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Guards all public properties, so both reads and writes on a disposed control throw
        /// ObjectDisposedException with the class name instead of touching released child controls.
        /// </summary>
        private void CheckDisposedStatus()
        {
            if (this.IsDisposed)
            {
                throw new ObjectDisposedException(this.GetType().Name);
            }
        }

        /// <summary>
        /// Disabling the table panel disables every label and text box inside it in one step; this
        /// is where the ConfiguringAllowed flag reaches the UI.
        /// </summary>
        private void ExecuteUpdates()
        {
            this.tableLayoutPanel1.Enabled = this._configuringAllowed;
        }

        /// <summary>
        /// Unlike the other field handlers, this one re-applies the enabled state before raising
        /// its event; it never sets e.Cancel, so focus is always allowed to leave the field.
        /// </summary>
        private void DeviceModelValidating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            Threading.ExecuteAction(ExecuteUpdates, this);
            this.InvokeDeviceModelChanged();
        }

        /// <summary>
        /// The null check avoids an exception when nobody has subscribed; each raise passes a new
        /// EventArgs with this control as sender.
        /// </summary>
        private void InvokeDeviceModelChanged()
        {
            if (this.DeviceModelChanged != null)
            {
                this.DeviceModelChanged(this, new EventArgs());
            }
        }

        private void DeviceLabelValidating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            this.InvokeDeviceLabelChanged();
        }

        private void InvokeDeviceLabelChanged()
        {
            if (this.DeviceLabelChanged != null)
            {
                this.DeviceLabelChanged(this, new EventArgs());
            }
        }

        /// <summary>
        /// Forces the order code to exactly ten characters: shorter text is padded on the right
        /// with '0' ("12345" becomes "1234500000", and empty text becomes "0000000000"), longer
        /// text is cut to its first ten characters ("ABCDEFGHIJKL" becomes "ABCDEFGHIJ"), and ten
        /// characters pass through unchanged. Every read of OrderCode here goes through the
        /// property, so the disposal check runs each time.
        /// </summary>
        private void OrderCodeValidating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            string orderCode = string.Empty;
            // When this test fails the length is ten, so the else-if below always holds once
            // reached and orderCode never stays empty for a ten-character input.
            if (this.OrderCode.Length != 10)
            {
                if (this.OrderCode.Length < 10)
                {
                    orderCode = this.OrderCode;
                    orderCode += new string('0', 10 - this.OrderCode.Length);
                }
                else
                {
                    orderCode = this.OrderCode.Substring(0, 10);
                }
            }
            else if (this.OrderCode.Length == 10)
            {
                orderCode = this.OrderCode;
            }

            // The write-back happens even when the text is already ten characters; it goes through
            // the setter and Threading.ExecuteAction before OrderCodeChanged is raised.
            this.OrderCode = orderCode;
            this.InvokeOrderCodeChanged();
        }

        private void InvokeOrderCodeChanged()
        {
            if (this.OrderCodeChanged != null)
            {
                this.OrderCodeChanged(this, new EventArgs());
            }
        }

        /// <summary>
        /// Raises the event only; no length or format rule is applied to this field.
        /// </summary>
        private void LedRefBinCodeValidating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            this.InvokeLedRefBinCodeChanged();
        }

        private void InvokeLedRefBinCodeChanged()
        {
            if (this.LedRefBinCodeChanged != null)
            {
                this.LedRefBinCodeChanged(this, new EventArgs());
            }
        }

        /// <summary>
        /// This handler backs the ColorCode property but raises the event named
        /// LedColorCodeChanged.
        /// </summary>
        private void ColorCodeValidating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            this.InvokeColorCodeChanged();
        }

        private void InvokeColorCodeChanged()
        {
            if (this.LedColorCodeChanged != null)
            {
                this.LedColorCodeChanged(this, new EventArgs());
            }
        }

        /// <summary>
        /// As with the reference bin code, the text is passed on unchanged and only the event is
        /// raised.
        /// </summary>
        private void LedBinCodeValidating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            this.InvokeLedBinCodeChanged();
        }

        private void InvokeLedBinCodeChanged()
        {
            if (this.LedBinCodeChanged != null)
            {
                this.LedBinCodeChanged(this, new EventArgs());
            }
        }
    }
}
