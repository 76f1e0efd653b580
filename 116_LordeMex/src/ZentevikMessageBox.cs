using System;
using System.Drawing;
using System.Windows.Forms;
using Languages.Resources;

namespace LordeMex
{
	/// <summary>
	/// Themed replacement for MessageBox. The constructor is private, so callers go through the
	/// static Show overloads; each one creates, shows and disposes a single instance.
	/// </summary>
	public class ZentevikMessageBox : Form
	{
		#region Private members
		private const int MARGIN_BOTTOM = 100;
		private const int MARGIN_LEFT_RIGHT = 16;
		private const int MARGIN_TOP = 12;

		private ZentevikLabel lblText;
		private ZentevikButton btnButton3;
		private ZentevikButton btnButton2;
		private ZentevikButton btnButton1;
		private ZentevikCheckBox chkDontShowAgain;
		private PictureBox pbxIcon;
		private System.Windows.Forms.FlowLayoutPanel flpInformation;
		private System.Windows.Forms.FlowLayoutPanel flpText;
		#endregion Private members

		#region Constructors
		/// <summary>
		/// The buttons sit left to right as btnButton1, btnButton2, btnButton3 (x = 18, 98, 178).
		/// Hiding always starts from btnButton1, so the visible buttons stay packed against the
		/// right edge.
		/// </summary>
		private ZentevikMessageBox(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, bool displayDontShowAgain)
		{
			InitializeComponent();

			// Update the colors on load
			this.Load += (sender, args) =>
				{
					// Until Load fires, Text still holds the designer's placeholder caption.
					Text = caption;
					BackColor = ColorScheme.GeneralColors.BackgroundColor1;
				};

			lblText.Text = text;

			// AcceptButton answers Enter and CancelButton answers Esc. Closing through the title
			// bar gives DialogResult.Cancel whatever buttons are shown.
			switch (buttons)
			{
				case MessageBoxButtons.AbortRetryIgnore:
					btnButton1.Text = ComponentStrings.Generic_Button_Abort;
					btnButton1.DialogResult = DialogResult.Abort;
					btnButton2.Text = ComponentStrings.Generic_Button_Retry;
					btnButton2.DialogResult = DialogResult.Retry;
					btnButton3.Text = ComponentStrings.Generic_Button_Ignore;
					btnButton3.DialogResult = DialogResult.Ignore;
					
					// Enter chooses Retry and Esc chooses Abort.
					AcceptButton = btnButton2;
					CancelButton = btnButton1;
					break;

				case MessageBoxButtons.OKCancel:
					btnButton1.Visible = false;
					btnButton2.Text = ComponentStrings.Generic_Button_Ok;
					btnButton2.DialogResult = DialogResult.OK;
					btnButton3.Text = ComponentStrings.Generic_Button_Cancel;
					btnButton3.DialogResult = DialogResult.Cancel;

					AcceptButton = btnButton2;
					CancelButton = btnButton3;
					break;

				case MessageBoxButtons.OK:
					btnButton1.Visible = false;
					btnButton2.Visible = false;

					btnButton3.Text = ComponentStrings.Generic_Button_Ok;
					btnButton3.DialogResult = DialogResult.OK;

					// One button serves both keys, so Enter and Esc both give OK.
					AcceptButton = btnButton3;
					CancelButton = btnButton3;
					break;

				case MessageBoxButtons.RetryCancel:
					btnButton1.Visible = false;
					btnButton2.Text = ComponentStrings.Generic_Button_Retry;
					btnButton2.DialogResult = DialogResult.Retry;
					btnButton3.Text = ComponentStrings.Generic_Button_Cancel;
					btnButton3.DialogResult = DialogResult.Cancel;

					AcceptButton = btnButton2;
					CancelButton = btnButton3;
					break;

				case MessageBoxButtons.YesNo:
					btnButton1.Visible = false;
					btnButton2.Text = ComponentStrings.Generic_Button_Yes;
					btnButton2.DialogResult = DialogResult.Yes;
					btnButton3.Text = ComponentStrings.Generic_Button_No;
					btnButton3.DialogResult = DialogResult.No;

					AcceptButton = btnButton2;
					CancelButton = btnButton3;
					break;

				case MessageBoxButtons.YesNoCancel:
					btnButton1.Text = ComponentStrings.Generic_Button_Yes;
					btnButton1.DialogResult = DialogResult.Yes;
					btnButton2.Text = ComponentStrings.Generic_Button_No;
					btnButton2.DialogResult = DialogResult.No;
					btnButton3.Text = ComponentStrings.Generic_Button_Cancel;
					btnButton3.DialogResult = DialogResult.Cancel;

					// Here Enter chooses Yes, the leftmost button, not the middle one.
					AcceptButton = btnButton1;
					CancelButton = btnButton3;
					break;
			}

			// Update the icon and size
			var icn = GenerateIcon(icon);
			// MessageBoxIcon.None, and any value GenerateIcon does not map, give no icon. A width
			// of 0 keeps the icon out of the width sum in OnShown.
			if (icn == null)
			{
				pbxIcon.Width = 0;
				pbxIcon.Visible = false;
			}
			else
			{
				// 36 matches the designer size of pbxIcon; the icon itself is 32 by 32.
				pbxIcon.Width = 36;
				pbxIcon.Visible = true;
				pbxIcon.Image = icn.ToBitmap();
			}

			chkDontShowAgain.Visible = displayDontShowAgain;

			// Resize the message box to the text when it is shown.
			this.Shown += OnShown;
		}
		#endregion Constructors

		#region Public methods
		/// <summary>
		/// Must be read before the instance is disposed, because afterwards CheckDisposedStatus
		/// throws. This is why the Show overloads read it inside their using block.
		/// </summary>
		public bool DontShowAgain
		{
			get
			{
				CheckDisposedStatus();

				return chkDontShowAgain.Checked;
			}
		}

		/// <summary>Show a message box.</summary>
		/// <param name="owner">The message box owner.</param>
		/// <param name="text">The text to display.</param>
		/// <param name="caption">The caption to display.</param>
		/// <param name="buttons">One of the <see cref="System.Windows.Forms.MessageBoxButtons"/> values that specifies which buttons to display.</param>
		/// <param name="icon">One of the <see cref="System.Windows.Forms.MessageBoxIcon"/> values that specifies which icon to display.</param>
		/// <returns>One of the <see cref="System.Windows.Forms.DialogResult"/> values.</returns>
		public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, bool displayDontShowAgain, out bool dontShowAgain)
		{
			using (ZentevikMessageBox zentevikMessageBox = new ZentevikMessageBox(text, caption, buttons, icon, displayDontShowAgain))
			{
				// With an owner the box is centred on that owner. The overloads without an owner
				// centre it on the screen.
				zentevikMessageBox.StartPosition = FormStartPosition.CenterParent;
				zentevikMessageBox.ShowDialog(owner);
				dontShowAgain = zentevikMessageBox.DontShowAgain;

				return zentevikMessageBox.DialogResult;
			}
		}

		/// <summary>Show a message box.</summary>
		/// <param name="owner">The message box owner.</param>
		/// <param name="text">The text to display.</param>
		/// <param name="caption">The caption to display.</param>
		/// <param name="buttons">One of the <see cref="System.Windows.Forms.MessageBoxButtons"/> values that specifies which buttons to display.</param>
		/// <returns>One of the <see cref="System.Windows.Forms.DialogResult"/> values.</returns>
		public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, bool displayDontShowAgain, out bool dontShowAgain)
		{
			using (ZentevikMessageBox zentevikMessageBox = new ZentevikMessageBox(text, caption, buttons, MessageBoxIcon.None, displayDontShowAgain))
			{
				zentevikMessageBox.StartPosition = FormStartPosition.CenterParent;
				zentevikMessageBox.ShowDialog(owner);
				dontShowAgain = zentevikMessageBox.DontShowAgain;
				
				return zentevikMessageBox.DialogResult;
			}
		}

		/// <summary>Show a message box.</summary>
		/// <param name="owner">The message box owner.</param>
		/// <param name="text">The text to display.</param>
		/// <param name="caption">The caption to display.</param>
		/// <param name="buttons">One of the <see cref="System.Windows.Forms.MessageBoxButtons"/> values that specifies which buttons to display.</param>
		/// <param name="icon">One of the <see cref="System.Windows.Forms.MessageBoxIcon"/> values that specifies which icon to display.</param>
		/// <returns>One of the <see cref="System.Windows.Forms.DialogResult"/> values.</returns>
		public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
		{
			// Overloads without displayDontShowAgain keep the checkbox hidden and never read it.
			using (ZentevikMessageBox zentevikMessageBox = new ZentevikMessageBox(text, caption, buttons, icon, false))
			{
				zentevikMessageBox.StartPosition = FormStartPosition.CenterParent;
				zentevikMessageBox.ShowDialog(owner);

				return zentevikMessageBox.DialogResult;
			}
		}

		/// <summary>Show a message box.</summary>
		/// <param name="owner">The message box owner.</param>
		/// <param name="text">The text to display.</param>
		/// <param name="caption">The caption to display.</param>
		/// <param name="buttons">One of the <see cref="System.Windows.Forms.MessageBoxButtons"/> values that specifies which buttons to display.</param>
		/// <returns>One of the <see cref="System.Windows.Forms.DialogResult"/> values.</returns>
		public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons)
		{
			// Goes through the icon-less overload with the checkbox hidden, and its value is
			// discarded.
			return Show(owner, text, caption, buttons, false, out _);
		}

		/// <summary>Show a message box.</summary>
		/// <param name="owner">The message box owner.</param>
		/// <param name="text">The text to display.</param>
		/// <param name="caption">The caption to display.</param>
		/// <returns>One of the <see cref="System.Windows.Forms.DialogResult"/> values.</returns>
		public static DialogResult Show(IWin32Window owner, string text, string caption)
		{
			return Show(owner, text, caption, MessageBoxButtons.OK);
		}

		/// <summary>Show a message box.</summary>
		/// <param name="owner">The message box owner.</param>
		/// <param name="text">The text to display.</param>
		/// <returns>One of the <see cref="System.Windows.Forms.DialogResult"/> values.</returns>
		public static DialogResult Show(IWin32Window owner, string text)
		{
			return Show(owner, text, string.Empty, MessageBoxButtons.OK);
		}

		/// <summary>Show a message box.</summary>
		/// <param name="text">The text to display.</param>
		/// <param name="caption">The caption to display.</param>
		/// <param name="buttons">One of the <see cref="System.Windows.Forms.MessageBoxButtons"/> values that specifies which buttons to display.</param>
		/// <param name="icon">One of the <see cref="System.Windows.Forms.MessageBoxIcon"/> values that specifies which icon to display.</param>
		/// <returns>One of the <see cref="System.Windows.Forms.DialogResult"/> values.</returns>
		public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, bool displayDontShowAgain, out bool dontShowAgain)
		{
			using (ZentevikMessageBox zentevikMessageBox = new ZentevikMessageBox(text, caption, buttons, icon, displayDontShowAgain))
			{
				zentevikMessageBox.StartPosition = FormStartPosition.CenterScreen;
				zentevikMessageBox.ShowDialog();
				dontShowAgain = zentevikMessageBox.DontShowAgain;

				return zentevikMessageBox.DialogResult;
			}
		}

		/// <summary>Show a message box.</summary>
		/// <param name="text">The text to display.</param>
		/// <param name="caption">The caption to display.</param>
		/// <param name="buttons">One of the <see cref="System.Windows.Forms.MessageBoxButtons"/> values that specifies which buttons to display.</param>
		/// <param name="displayDontShowAgain">Check if an additional "Don't show again" is displayed (if necessary)</param>
		/// <param name="dontShowAgain">Outputs if the "Don't show again" checkbox has been checked.</param>
		/// <returns>One of the <see cref="System.Windows.Forms.DialogResult"/> values.</returns>
		public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, bool displayDontShowAgain, out bool dontShowAgain)
		{
			using (ZentevikMessageBox zentevikMessageBox = new ZentevikMessageBox(text, caption, buttons, MessageBoxIcon.None, displayDontShowAgain))
			{
				zentevikMessageBox.StartPosition = FormStartPosition.CenterScreen;
				zentevikMessageBox.ShowDialog();
				dontShowAgain = zentevikMessageBox.DontShowAgain;

				return zentevikMessageBox.DialogResult;
			}
		}

		/// <summary>Show a message box.</summary>
		/// <param name="text">The text to display.</param>
		/// <param name="caption">The caption to display.</param>
		/// <param name="buttons">One of the <see cref="System.Windows.Forms.MessageBoxButtons"/> values that specifies which buttons to display.</param>
		/// <param name="icon">One of the <see cref="System.Windows.Forms.MessageBoxIcon"/> values that specifies which icon to display.</param>
		/// <returns>One of the <see cref="System.Windows.Forms.DialogResult"/> values.</returns>
		public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
		{
			using (ZentevikMessageBox zentevikMessageBox = new ZentevikMessageBox(text, caption, buttons, icon, false))
			{
				zentevikMessageBox.StartPosition = FormStartPosition.CenterScreen;
				zentevikMessageBox.ShowDialog();

				return zentevikMessageBox.DialogResult;
			}
		}

		/// <summary>Show a message box.</summary>
		/// <param name="text">The text to display.</param>
		/// <param name="caption">The caption to display.</param>
		/// <param name="buttons">One of the <see cref="System.Windows.Forms.MessageBoxButtons"/> values that specifies which buttons to display.</param>
		/// <returns>One of the <see cref="System.Windows.Forms.DialogResult"/> values.</returns>
		public static DialogResult Show(string text, string caption, MessageBoxButtons buttons)
		{
			using (ZentevikMessageBox zentevikMessageBox = new ZentevikMessageBox(text, caption, buttons, MessageBoxIcon.None, false))
			{
				zentevikMessageBox.StartPosition = FormStartPosition.CenterScreen;
				zentevikMessageBox.ShowDialog();

				return zentevikMessageBox.DialogResult;
			}
		}

		/// <summary>Show a message box.</summary>
		/// <param name="text">The text to display.</param>
		/// <param name="caption">The caption to display.</param>
		/// <returns>One of the <see cref="System.Windows.Forms.DialogResult"/> values.</returns>
		public static DialogResult Show(string text, string caption)
		{
			return Show(text, caption, MessageBoxButtons.OK);
		}

		/// <summary>Show a message box.</summary>
		/// <param name="text">The text to display.</param>
		/// <returns>One of the <see cref="System.Windows.Forms.DialogResult"/> values.</returns>
		public static DialogResult Show(string text)
		{
			return Show(text, string.Empty, MessageBoxButtons.OK);
		}

		/// <summary>When overridden in a derived class, releases the unmanaged resources used by the <see cref="T:System.Windows.Forms.Control"/> and optionally releases the managed resources.</summary>
		/// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
		protected override void Dispose(bool disposing)
		{
			foreach (Control control in Controls)
			{
				control.Dispose();
			}

			base.Dispose(disposing);
		}
		#endregion Public methods

		#region Private methods
		/// <summary>Checks the instance disposed.</summary>
		private void CheckDisposedStatus()
		{
			if (IsDisposed)
			{
				throw new ObjectDisposedException(GetType().Name);
			}
		}

		/// <summary>Called when [shown].</summary>
		/// <param name="sender">The sender.</param>
		/// <param name="eventArgs">The <see cref="EventArgs"/> instance containing the event data.</param>
		private void OnShown(object sender, EventArgs eventArgs)
		{
			// Size is the outer size: label width plus icon width plus 16 on each side, by label
			// height plus 12 plus 100. For example, a 98 x 13 label with an icon gives 98 + 36 +
			// 32 = 166 by 13 + 12 + 100 = 125, and MinimumSize then raises the width to 270. The
			// label wraps at 500, so with an icon the width tops out at 568. Only the label counts
			// toward the height, so the checkbox and the button row have to fit inside
			// MARGIN_BOTTOM.
			Size = new System.Drawing.Size(lblText.Width + pbxIcon.Width + (MARGIN_LEFT_RIGHT * 2), lblText.Height + MARGIN_TOP + MARGIN_BOTTOM);
		}

		/// <summary>Generates the icon.</summary>
		/// <param name="icon">The icon.</param>
		/// <returns>The generated icon.</returns>
		private System.Drawing.Icon GenerateIcon(MessageBoxIcon icon)
		{
			// Error and Stop share the value of Hand, Information shares that of Asterisk, and
			// Warning that of Exclamation. These four cases therefore cover every icon in the enum
			// apart from None.
			System.Drawing.Icon ico = null;

			switch (icon)
			{
				case MessageBoxIcon.Hand:
					// Each icon is requested at 32 by 32 to fit the 36 pixel picture box.
					ico = new System.Drawing.Icon(SystemIcons.Error, 32, 32);
					break;

				case MessageBoxIcon.Asterisk:
					ico = new System.Drawing.Icon(SystemIcons.Information, 32, 32);
					break;

				case MessageBoxIcon.Question:
					ico = new System.Drawing.Icon(SystemIcons.Question, 32, 32);
					break;

				case MessageBoxIcon.Exclamation:
					ico = new System.Drawing.Icon(SystemIcons.Warning, 32, 32);
					break;
			}

			return ico;
		}

		/// <summary>
		/// flpText flows top-down, so the checkbox always sits under the label. lblText.MaximumSize
		/// of 500 by 0 wraps long text at 500 pixels with no height limit.
		/// </summary>
		private void InitializeComponent()
		{
			this.pbxIcon = new System.Windows.Forms.PictureBox();
			this.flpInformation = new System.Windows.Forms.FlowLayoutPanel();
			this.flpText = new System.Windows.Forms.FlowLayoutPanel();
			this.lblText = new LordeMex.ZentevikLabel();
			this.chkDontShowAgain = new LordeMex.ZentevikCheckBox();
			this.btnButton1 = new LordeMex.ZentevikButton();
			this.btnButton3 = new LordeMex.ZentevikButton();
			this.btnButton2 = new LordeMex.ZentevikButton();
			((System.ComponentModel.ISupportInitialize)(this.pbxIcon)).BeginInit();
			this.flpInformation.SuspendLayout();
			this.flpText.SuspendLayout();
			this.SuspendLayout();
			// 
			// pbxIcon
			// 
			this.pbxIcon.Location = new System.Drawing.Point(3, 3);
			this.pbxIcon.Name = "pbxIcon";
			this.pbxIcon.Size = new System.Drawing.Size(36, 36);
			this.pbxIcon.TabIndex = 4;
			this.pbxIcon.TabStop = false;
			// 
			// flpInformation
			// 
			this.flpInformation.AutoSize = true;
			this.flpInformation.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.flpInformation.Controls.Add(this.pbxIcon);
			this.flpInformation.Controls.Add(this.flpText);
			this.flpInformation.Location = new System.Drawing.Point(9, 9);
			this.flpInformation.Margin = new System.Windows.Forms.Padding(0);
			this.flpInformation.Name = "flpInformation";
			this.flpInformation.Size = new System.Drawing.Size(242, 42);
			this.flpInformation.TabIndex = 5;
			// 
			// flpText
			// 
			this.flpText.AutoSize = true;
			this.flpText.Controls.Add(this.lblText);
			this.flpText.Controls.Add(this.chkDontShowAgain);
			this.flpText.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
			this.flpText.Location = new System.Drawing.Point(42, 0);
			this.flpText.Margin = new System.Windows.Forms.Padding(0);
			this.flpText.Name = "flpText";
			this.flpText.Size = new System.Drawing.Size(200, 37);
			this.flpText.TabIndex = 5;
			// 
			// lblText
			// 
			this.lblText.AutoSize = true;
			this.lblText.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
			this.lblText.Font = new System.Drawing.Font("Verdana", 8F);
			this.lblText.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
			this.lblText.Location = new System.Drawing.Point(0, 0);
			this.lblText.Margin = new System.Windows.Forms.Padding(0);
			this.lblText.MaximumSize = new System.Drawing.Size(500, 0);
			this.lblText.Name = "lblText";
			this.lblText.Size = new System.Drawing.Size(98, 13);
			this.lblText.TabIndex = 0;
			this.lblText.Text = "PlaceholderText";
			this.lblText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// chkDontShowAgain
			// 
			this.chkDontShowAgain.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.chkDontShowAgain.Checked = false;
			this.chkDontShowAgain.ChildTag = null;
			this.chkDontShowAgain.Font = new System.Drawing.Font("Verdana", 8F);
			this.chkDontShowAgain.LabelText = "Don\'t show this message again";
			this.chkDontShowAgain.Location = new System.Drawing.Point(0, 16);
			this.chkDontShowAgain.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
			this.chkDontShowAgain.Name = "chkDontShowAgain";
			this.chkDontShowAgain.ParentTag = null;
			this.chkDontShowAgain.Size = new System.Drawing.Size(200, 18);
			this.chkDontShowAgain.TabIndex = 0;
			this.chkDontShowAgain.WidgetStatus = LordeMex.BorderStatus.Valid;
			// 
			// btnButton1
			// 
			this.btnButton1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnButton1.BorderColor = System.Drawing.Color.Transparent;
			this.btnButton1.FocusRectangleEnabled = true;
			this.btnButton1.Font = new System.Drawing.Font("Verdana", 8F);
			this.btnButton1.ImageBorderColor = System.Drawing.Color.Chocolate;
			this.btnButton1.ImageBorderEnabled = true;
			this.btnButton1.ImageDropShadow = true;
			this.btnButton1.ImageFocused = null;
			this.btnButton1.ImageInactive = null;
			this.btnButton1.ImageMouseOver = null;
			this.btnButton1.ImageNormal = null;
			this.btnButton1.ImagePressed = null;
			this.btnButton1.InnerBorderColor = System.Drawing.Color.LightGray;
			this.btnButton1.InnerBorderColor_Focus = System.Drawing.Color.LightBlue;
			this.btnButton1.InnerBorderColor_MouseOver = System.Drawing.Color.Gold;
			this.btnButton1.Location = new System.Drawing.Point(18, 60);
			this.btnButton1.Name = "btnButton1";
			this.btnButton1.OffsetPressedContent = true;
			this.btnButton1.Pressed = false;
			this.btnButton1.Size = new System.Drawing.Size(74, 23);
			this.btnButton1.StretchImage = false;
			this.btnButton1.TabIndex = 1;
			this.btnButton1.Text = "Button1";
			this.btnButton1.TextDropShadow = false;
			this.btnButton1.UseVisualStyleBackColor = true;
			// 
			// btnButton3
			// 
			this.btnButton3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnButton3.BorderColor = System.Drawing.Color.Transparent;
			this.btnButton3.FocusRectangleEnabled = true;
			this.btnButton3.Font = new System.Drawing.Font("Verdana", 8F);
			this.btnButton3.ImageBorderColor = System.Drawing.Color.Chocolate;
			this.btnButton3.ImageBorderEnabled = true;
			this.btnButton3.ImageDropShadow = true;
			this.btnButton3.ImageFocused = null;
			this.btnButton3.ImageInactive = null;
			this.btnButton3.ImageMouseOver = null;
			this.btnButton3.ImageNormal = null;
			this.btnButton3.ImagePressed = null;
			this.btnButton3.InnerBorderColor = System.Drawing.Color.LightGray;
			this.btnButton3.InnerBorderColor_Focus = System.Drawing.Color.LightBlue;
			this.btnButton3.InnerBorderColor_MouseOver = System.Drawing.Color.Gold;
			this.btnButton3.Location = new System.Drawing.Point(178, 60);
			this.btnButton3.Name = "btnButton3";
			this.btnButton3.OffsetPressedContent = true;
			this.btnButton3.Pressed = false;
			this.btnButton3.Size = new System.Drawing.Size(74, 23);
			this.btnButton3.StretchImage = false;
			this.btnButton3.TabIndex = 3;
			this.btnButton3.Text = "Button3";
			this.btnButton3.TextDropShadow = false;
			this.btnButton3.UseVisualStyleBackColor = true;
			// 
			// btnButton2
			// 
			this.btnButton2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnButton2.BorderColor = System.Drawing.Color.Transparent;
			this.btnButton2.FocusRectangleEnabled = true;
			this.btnButton2.Font = new System.Drawing.Font("Verdana", 8F);
			this.btnButton2.ImageBorderColor = System.Drawing.Color.Chocolate;
			this.btnButton2.ImageBorderEnabled = true;
			this.btnButton2.ImageDropShadow = true;
			this.btnButton2.ImageFocused = null;
			this.btnButton2.ImageInactive = null;
			this.btnButton2.ImageMouseOver = null;
			this.btnButton2.ImageNormal = null;
			this.btnButton2.ImagePressed = null;
			this.btnButton2.InnerBorderColor = System.Drawing.Color.LightGray;
			this.btnButton2.InnerBorderColor_Focus = System.Drawing.Color.LightBlue;
			this.btnButton2.InnerBorderColor_MouseOver = System.Drawing.Color.Gold;
			this.btnButton2.Location = new System.Drawing.Point(98, 60);
			this.btnButton2.Name = "btnButton2";
			this.btnButton2.OffsetPressedContent = true;
			this.btnButton2.Pressed = false;
			this.btnButton2.Size = new System.Drawing.Size(74, 23);
			this.btnButton2.StretchImage = false;
			this.btnButton2.TabIndex = 2;
			this.btnButton2.Text = "Button2";
			this.btnButton2.TextDropShadow = false;
			this.btnButton2.UseVisualStyleBackColor = true;
			// 
			// ZentevikMessageBox
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(264, 92);
			this.Controls.Add(this.flpInformation);
			this.Controls.Add(this.btnButton1);
			this.Controls.Add(this.btnButton3);
			this.Controls.Add(this.btnButton2);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(270, 110);
			this.Name = "ZentevikMessageBox";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "PlaceholderCaption";
			this.TopMost = true;
			((System.ComponentModel.ISupportInitialize)(this.pbxIcon)).EndInit();
			this.flpInformation.ResumeLayout(false);
			this.flpInformation.PerformLayout();
			this.flpText.ResumeLayout(false);
			this.flpText.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion Private methods
	}
}
