/*
 * Shows proxy settings as a check box, address and port boxes and a check-connection button,
 * validates what the user types and reports each change through internal events for an owner to
 * act on. Ticking the box enables the inputs; clearing it disables them and wipes their error
 * states. The connection check runs a modal WaitingForm via ShowWaitingForm, which
 * CheckConnectionCompleted stops. Every internal member except the constructor throws
 * ObjectDisposedException after disposal.
 */
using System;
using Utility;
using MultiOne.Forms.Theme;
using LordeMex;
using System.Windows.Forms;

namespace MultiOne.Forms.UserPreferences.PreferencesControls
{
	internal class ProxyPreferences : UserControl
	{
		/// <summary>
		/// Carries the error text for the address box through StatusMessage; an empty string clears
		/// it.
		/// </summary>
		private readonly ZentevikStatusDecorator _valueAddresStatusDecorator;

		private readonly ZentevikStatusDecorator _valuePortStatusDecorator;

		/// <summary>
		/// Set by ShowWaitingForm and cleared only by CheckConnectionCompleted; while it is set,
		/// ShowMessageBox parents its box on it.
		/// </summary>
		private WaitingForm _waitingForm;

		private ZentevikCheckBox chkEnableProxy;

		private ZentevikLabel lblProxyAddress;

		private ZentevikLabel lblProxyPort;

		private ZentevikTextBox txtboxProxyPort;

		private ZentevikTextBox txtboxProxyAddress;

		private ZentevikButton btnCheckConnection;

		private ZentevikLabel lblProxyWarning;

		internal event EventHandler ProxyEnabledChanged;

		internal event EventHandler ProxyAddressChanged;

		internal event EventHandler ProxyPortChanged;

		/// <summary>
		/// Raised on every successful validation, not only when the state flips, so handlers can
		/// see it several times in a row.
		/// </summary>
		internal event EventHandler ProxyPortBecomeValid;

		internal event EventHandler ProxyPortBecomeInvalid;

		internal event EventHandler CheckConnection;

		internal bool ProxyEnabled
		{
			get
			{
				CheckDisposedStatus();
				return chkEnableProxy.Checked;
			}
			set
			{
				CheckDisposedStatus();
				Threading.ExecuteAction(delegate
				{
					chkEnableProxy.Checked = value;
				}, this);
			}
		}

		internal string ProxyAddress
		{
			get
			{
				CheckDisposedStatus();
				return txtboxProxyAddress.Text;
			}
			set
			{
				CheckDisposedStatus();
				Threading.ExecuteAction(delegate
				{
                    txtboxProxyAddress.Text = value;
				}, this);
			}
		}

		internal string ProxyPort
		{
			get
			{
				CheckDisposedStatus();
				return txtboxProxyPort.Text;
			}
			set
			{
				CheckDisposedStatus();
				Threading.ExecuteAction(delegate
				{
                    txtboxProxyPort.Text = value;
				}, this);
			}
		}

		internal bool HideProxyRestartWarning
		{
			set
			{
				CheckDisposedStatus();
				Threading.ExecuteAction(delegate
				{
					lblProxyWarning.Visible = !value;
				}, this);
			}
		}

		internal ProxyPreferences()
		{
			InitializeComponent();
			// The decorators wrap the text boxes, so InitializeComponent must create those first.
			_valueAddresStatusDecorator = new LordeMex.ZentevikStatusDecorator(txtboxProxyAddress);
			_valuePortStatusDecorator = new LordeMex.ZentevikStatusDecorator(txtboxProxyPort);
		}

		internal void ValidateProxyAddress()
		{
			CheckDisposedStatus();
			// Only null or empty text fails; an address of spaces passes.
			if (string.IsNullOrEmpty(txtboxProxyAddress.Text))
			{
				txtboxProxyAddress.WidgetStatus = BorderStatus.Error;
				_valueAddresStatusDecorator.StatusMessage = PreferencesFormStrings.ProxyAddressEmpty;
				return;
			}
			txtboxProxyAddress.WidgetStatus = BorderStatus.Normal;
			_valueAddresStatusDecorator.StatusMessage = string.Empty;
		}

		internal void ValidateProxyPort()
		{
			CheckDisposedStatus();
			string text = txtboxProxyPort.Text;
			if (string.IsNullOrEmpty(text))
			{
				txtboxProxyPort.WidgetStatus = BorderStatus.Error;
				_valuePortStatusDecorator.StatusMessage = PreferencesFormStrings.ProxyPortEmpty;
				InvokeProxyPortBecomeInvalid();
				return;
			}
			int port;
			// For example "70000" parses but fails the range, while "8080" passes; text set
			// through ProxyPort skips the key filter, so TryParse still has to reject non-digits.
			if (!int.TryParse(text, out port) || port < 0 || port > 65535)
			{
				txtboxProxyPort.WidgetStatus = BorderStatus.Error;
				_valuePortStatusDecorator.StatusMessage = PreferencesFormStrings.ProxyPortOutOfRange;
				InvokeProxyPortBecomeInvalid();
				return;
			}
			txtboxProxyPort.WidgetStatus = BorderStatus.Normal;
			_valuePortStatusDecorator.StatusMessage = string.Empty;
			InvokeProxyPortBecomeValid();
		}

		internal void ShowWaitingForm(Action actionHandler, string header, string text)
		{
			CheckDisposedStatus();
			// The local copy lets the finally block dispose exactly the form this call created,
			// even if the field is cleared meanwhile.
			WaitingForm waitingForm = _waitingForm = new WaitingForm(actionHandler);
			try
			{
				_waitingForm.HeaderText = header;
				_waitingForm.CustomTextLine1 = text;
				// ShowDialog blocks here until the dialog closes.
				_waitingForm.ShowDialog(this);
			}
			finally
			{
				if (waitingForm != null)
				{
					((IDisposable)waitingForm).Dispose();
				}
			}
		}

		internal void CheckConnectionCompleted()
		{
			CheckDisposedStatus();
			// Must follow ShowWaitingForm; with the field null, this call throws
			// NullReferenceException.
			_waitingForm.Stop();
			_waitingForm = null;
		}

		internal void ShowMessageBox(string header, string message)
		{
			CheckDisposedStatus();
			if (_waitingForm == null)
			{
				Threading.ExecuteAction(delegate
				{
					ZentevikMessageBox.Show(this, message, header);
				}, this);
				return;
			}
			Threading.ExecuteAction(delegate
			{
				ZentevikMessageBox.Show(_waitingForm, message, header);
			}, this);
		}

		protected override void Dispose(bool disposing)
		{
			_valuePortStatusDecorator.Dispose();
			_valueAddresStatusDecorator.Dispose();
			base.Dispose(disposing);
		}

		private void CheckDisposedStatus()
		{
			if (base.IsDisposed)
			{
				throw new ObjectDisposedException(GetType().Name);
			}
		}

		private void ValidatePortInput(object sender, KeyPressEventArgs e)
		{
			// Enter validates the focused child, then counts as a non-digit below, so the key
			// itself is swallowed.
			if (e.KeyChar == '\r')
			{
				Validate();
			}
			// Only digits and backspace reach the box; Handled set to true drops every other
			// character.
			if (char.IsDigit(e.KeyChar) || e.KeyChar == '\b')
			{
				e.Handled = false;
			}
			else
			{
				e.Handled = true;
			}
		}

		private void PortChanged(object sender, System.EventArgs e)
		{
			ValidateProxyPort();
			this.ProxyPortChanged?.Invoke(this, new System.EventArgs());
		}

		private void AddressChanged(object sender, System.EventArgs e)
		{
			ValidateProxyAddress();
            this.ProxyAddressChanged?.Invoke(this, new System.EventArgs());
        }

		private void CheckStatusChanged(object sender, System.EventArgs e)
		{
			if (chkEnableProxy.Checked)
			{
				lblProxyAddress.Enabled = true;
				lblProxyPort.Enabled = true;
				txtboxProxyAddress.Enabled = true;
				txtboxProxyPort.Enabled = true;
			}
			else if (!chkEnableProxy.Checked)
			{
				lblProxyAddress.Enabled = false;
				lblProxyPort.Enabled = false;
				txtboxProxyAddress.Enabled = false;
				txtboxProxyPort.Enabled = false;
				// Error borders and messages are cleared so disabled fields show no stale errors;
				// their text is kept.
				txtboxProxyAddress.WidgetStatus = BorderStatus.Normal;
				txtboxProxyPort.WidgetStatus = BorderStatus.Normal;
				_valuePortStatusDecorator.StatusMessage = string.Empty;
				_valueAddresStatusDecorator.StatusMessage = string.Empty;
			}
			this.ProxyEnabledChanged?.Invoke(this, new System.EventArgs());
		}

		private void InvokeProxyPortBecomeValid()
        {
            this.ProxyPortBecomeValid?.Invoke(this, new System.EventArgs());
		}

		private void InvokeProxyPortBecomeInvalid()
		{
			this.ProxyPortBecomeInvalid?.Invoke(this, new System.EventArgs());
		}

		private void CheckConnectionClick(object sender, System.EventArgs e)
		{
			// Fields are validated only while the proxy is enabled, and the event fires even when
			// validation fails, so handlers must check validity themselves.
			if (ProxyEnabled)
			{
				ValidateProxyAddress();
				ValidateProxyPort();
			}
            this.CheckConnection?.Invoke(this, new System.EventArgs());
        }

		/// <summary>
		/// The labels and text boxes start disabled to match the unchecked box, and MaxLength 5
		/// fits the largest port, 65535.
		/// </summary>
		private void InitializeComponent()
		{
			this.lblProxyWarning = new LordeMex.ZentevikLabel();
			this.txtboxProxyPort = new LordeMex.ZentevikTextBox();
			this.lblProxyPort = new LordeMex.ZentevikLabel();
			this.lblProxyAddress = new LordeMex.ZentevikLabel();
			this.chkEnableProxy = new LordeMex.ZentevikCheckBox();
			this.txtboxProxyAddress = new LordeMex.ZentevikTextBox();
			this.btnCheckConnection = new LordeMex.ZentevikButton();
			base.SuspendLayout();
			this.lblProxyWarning.AutoSize = true;
			this.lblProxyWarning.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
			this.lblProxyWarning.Font = new System.Drawing.Font("Verdana", 8f);
			this.lblProxyWarning.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
			this.lblProxyWarning.Location = new System.Drawing.Point(19, 119);
			this.lblProxyWarning.Name = "lblProxyWarning";
			this.lblProxyWarning.Size = new System.Drawing.Size(306, 13);
			this.lblProxyWarning.TabIndex = 6;
			this.lblProxyWarning.Text = "Proxy settings take effect once TCI is restarted";
			this.lblProxyWarning.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.txtboxProxyPort.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.txtboxProxyPort.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtboxProxyPort.Enabled = false;
			this.txtboxProxyPort.Font = new System.Drawing.Font("Verdana", 8f);
			this.txtboxProxyPort.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
			this.txtboxProxyPort.Location = new System.Drawing.Point(120, 82);
			this.txtboxProxyPort.MaxLength = 5;
			this.txtboxProxyPort.Name = "txtboxProxyPort";
			this.txtboxProxyPort.Size = new System.Drawing.Size(221, 20);
			this.txtboxProxyPort.TabIndex = 5;
			this.txtboxProxyPort.WidgetStatus = LordeMex.BorderStatus.Normal;
			this.txtboxProxyPort.TextChanged += new System.EventHandler(PortChanged);
			this.txtboxProxyPort.KeyPress += new System.Windows.Forms.KeyPressEventHandler(ValidatePortInput);
			this.lblProxyPort.AutoSize = true;
			this.lblProxyPort.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
			this.lblProxyPort.Enabled = false;
			this.lblProxyPort.Font = new System.Drawing.Font("Verdana", 8f);
			this.lblProxyPort.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
			this.lblProxyPort.Location = new System.Drawing.Point(19, 84);
			this.lblProxyPort.Name = "lblProxyPort";
			this.lblProxyPort.Size = new System.Drawing.Size(72, 13);
			this.lblProxyPort.TabIndex = 2;
			this.lblProxyPort.Text = "Proxy Port:";
			this.lblProxyPort.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblProxyAddress.AutoSize = true;
			this.lblProxyAddress.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
			this.lblProxyAddress.Enabled = false;
			this.lblProxyAddress.Font = new System.Drawing.Font("Verdana", 8f);
			this.lblProxyAddress.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
			this.lblProxyAddress.Location = new System.Drawing.Point(19, 52);
			this.lblProxyAddress.Name = "lblProxyAddress";
			this.lblProxyAddress.Size = new System.Drawing.Size(95, 13);
			this.lblProxyAddress.TabIndex = 1;
			this.lblProxyAddress.Text = "Proxy Address:";
			this.lblProxyAddress.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.chkEnableProxy.Checked = false;
			this.chkEnableProxy.ChildTag = null;
			this.chkEnableProxy.Font = new System.Drawing.Font("Verdana", 8f);
			this.chkEnableProxy.LabelText = "Enable proxy";
			this.chkEnableProxy.Location = new System.Drawing.Point(19, 14);
			this.chkEnableProxy.Name = "chkEnableProxy";
			this.chkEnableProxy.ParentTag = null;
			this.chkEnableProxy.Size = new System.Drawing.Size(150, 20);
			this.chkEnableProxy.TabIndex = 0;
			this.chkEnableProxy.WidgetStatus = LordeMex.BorderStatus.Normal;
			this.chkEnableProxy.CheckChangedEvent += new System.EventHandler(CheckStatusChanged);
			this.txtboxProxyAddress.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.txtboxProxyAddress.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtboxProxyAddress.Enabled = false;
			this.txtboxProxyAddress.Font = new System.Drawing.Font("Verdana", 8f);
			this.txtboxProxyAddress.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
			this.txtboxProxyAddress.Location = new System.Drawing.Point(120, 50);
			this.txtboxProxyAddress.Name = "txtboxProxyAddress";
			this.txtboxProxyAddress.Size = new System.Drawing.Size(221, 20);
			this.txtboxProxyAddress.TabIndex = 4;
			this.txtboxProxyAddress.WidgetStatus = LordeMex.BorderStatus.Normal;
			this.txtboxProxyAddress.TextChanged += new System.EventHandler(AddressChanged);
			this.btnCheckConnection.BorderColor = System.Drawing.Color.Transparent;
			this.btnCheckConnection.FocusRectangleEnabled = true;
			this.btnCheckConnection.Font = new System.Drawing.Font("Verdana", 8f);
			this.btnCheckConnection.ImageBorderColor = System.Drawing.Color.Chocolate;
			this.btnCheckConnection.ImageBorderEnabled = true;
			this.btnCheckConnection.ImageDropShadow = true;
			this.btnCheckConnection.ImageFocused = null;
			this.btnCheckConnection.ImageInactive = null;
			this.btnCheckConnection.ImageMouseOver = null;
			this.btnCheckConnection.ImageNormal = null;
			this.btnCheckConnection.ImagePressed = null;
			this.btnCheckConnection.InnerBorderColor = System.Drawing.Color.LightGray;
			this.btnCheckConnection.InnerBorderColor_Focus = System.Drawing.Color.LightBlue;
			this.btnCheckConnection.InnerBorderColor_MouseOver = System.Drawing.Color.Gold;
			this.btnCheckConnection.Location = new System.Drawing.Point(221, 145);
			this.btnCheckConnection.Name = "btnCheckConnection";
			this.btnCheckConnection.OffsetPressedContent = true;
			this.btnCheckConnection.Pressed = false;
			this.btnCheckConnection.Size = new System.Drawing.Size(120, 23);
			this.btnCheckConnection.StretchImage = false;
			this.btnCheckConnection.TabIndex = 9;
			this.btnCheckConnection.Text = "Check connection";
			this.btnCheckConnection.TextDropShadow = false;
			this.btnCheckConnection.UseVisualStyleBackColor = true;
			this.btnCheckConnection.Click += new System.EventHandler(CheckConnectionClick);
			base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.White;
			base.Controls.Add(this.btnCheckConnection);
			base.Controls.Add(this.lblProxyWarning);
			base.Controls.Add(this.txtboxProxyAddress);
			base.Controls.Add(this.txtboxProxyPort);
			base.Controls.Add(this.lblProxyPort);
			base.Controls.Add(this.lblProxyAddress);
			base.Controls.Add(this.chkEnableProxy);
			base.Name = "ProxyPreferences";
			base.Size = new System.Drawing.Size(368, 205);
			base.ResumeLayout(false);
			base.PerformLayout();
		}
	}
}
