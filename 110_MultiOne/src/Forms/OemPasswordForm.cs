/*
 * A modal dialog that collects a password from four numeric text boxes, plus an access level id
 * when built for read-out protection. The constructor records the type, builds the controls, then
 * sets the title and, for write protection, hides the access level row. Key presses admit only
 * digits and backspace, Validating rewrites each box through PasswordInputValidation with range 0
 * to 255, and OK parses every field into bytes before storing results and closing. Callers read
 * Password and AccessLevelId after the dialog closes but before disposing it.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using LordeMex;

namespace MultiOne.Forms
{
    internal class OemPasswordForm : Form
    {
        private readonly ZentevikTextBox[] _passwordFields;
        private readonly OemPasswordType _type;
        /// <summary>
        /// Stays null until OK succeeds, so a cancelled dialog leaves Password null.
        /// </summary>
        private byte[] _password;
        /// <summary>
        /// Stays 0 for write protection, because BtnOkClick assigns it only for read-out
        /// protection.
        /// </summary>
        private byte _accessLevelId;
        private ZentevikButton btnOk;
        private ZentevikButton btnCancel;
        private ZentevikTextBox tbPassword0;
        private ZentevikTextBox tbPassword1;
        private ZentevikTextBox tbPassword2;
        private ZentevikTextBox tbPassword3;
        private ZentevikTextBox tbAccessLevel;
        private ZentevikLabel lblPassword;
        private ZentevikLabel lblAccessLevel;

        public OemPasswordForm(OemPasswordType type)
        {
            _type = type;
            InitializeComponent();
            UpdateVisibility();
            // Array order sets byte order: tbPassword0 gives the first password byte. It must be
            // built after InitializeComponent, since the fields are null before that.
            _passwordFields = new[]
            {
                tbPassword0,
                tbPassword1,
                tbPassword2,
                tbPassword3
            };
        }

        public byte[] Password
        {
            get
            {
                CheckDisposedStatus();
                return _password;
            }
        }

        public byte AccessLevelId
        {
            get
            {
                CheckDisposedStatus();
                return _accessLevelId;
            }
        }
        
        /// <summary>
        /// Guards both result properties, so results must be read before the form is disposed.
        /// </summary>
        private void CheckDisposedStatus()
        {
            if (IsDisposed)
            {
                throw new ObjectDisposedException(GetType().Name);
            }
        }

        private void UpdateVisibility()
        {
            switch (_type)
            {
                case OemPasswordType.ReadOutProtection:
                    Text = OemPasswordStrings.ReadOutTitle;
                    break;
                case OemPasswordType.WriteProtection:
                    Text = OemPasswordStrings.WriteTitle;
                    break;
            }

            // for write protection, hide the access level and rearrange the layout
            if (_type != OemPasswordType.WriteProtection)
            {
                return;
            }
            tbAccessLevel.Visible = false;
            lblAccessLevel.Visible = false;
            // Moving up by 28 puts the password row where the hidden access row was: label Y 37
            // becomes 9 and boxes Y 35 become 7, matching lblAccessLevel and tbAccessLevel.
            lblPassword.Location = new Point(lblPassword.Location.X, lblPassword.Location.Y - 28);
            tbPassword0.Location = new Point(tbPassword0.Location.X, tbPassword0.Location.Y - 28);
            tbPassword1.Location = new Point(tbPassword1.Location.X, tbPassword1.Location.Y - 28);
            tbPassword2.Location = new Point(tbPassword2.Location.X, tbPassword2.Location.Y - 28);
            tbPassword3.Location = new Point(tbPassword3.Location.X, tbPassword3.Location.Y - 28);
            Size = new Size(266, 132);
        }

        private void TextBoxKeyPress(object sender, KeyPressEventArgs keyPressEventArguments)
        {
            // Marking other characters handled keeps them out of the box; 8 is backspace, kept so
            // entries can be erased.
            if (!char.IsNumber(keyPressEventArguments.KeyChar) && keyPressEventArguments.KeyChar != 8)
            {
                keyPressEventArguments.Handled = true;
            }
        }

        private void BtnOkClick(object sender, EventArgs eventArguments)
        {
            byte accessLevelId;
            byte[] password;

            // On failure a message box has already been shown and DialogResult stays unset, so the
            // dialog remains open for correction.
            if (!CheckTextFieldsValid(out accessLevelId, out password))
            {
                return;
            }
            if (_type == OemPasswordType.ReadOutProtection)
            {
                _accessLevelId = accessLevelId;
            }
            _password = password;

            // Setting DialogResult closes the modal dialog and reports OK to the caller.
            DialogResult = DialogResult.OK;
        }

        private void InputValueValidating(object sender, CancelEventArgs cancelEventArguments)
        {
            if (sender == null)
            { 
                return;
            }
            // The text is replaced by whatever ValidateInput returns for the 0 to 255 range when
            // focus leaves the box.
            string originalInput = ((TextBox)sender).Text;
            ((TextBox)sender).Text = PasswordInputValidation.ValidateInput(originalInput, 0, 255);
        }

        private bool CheckTextFieldsValid(out byte accessLevelId, out byte[] password)
        {
            accessLevelId = 0;
            password = null;

            // A bad access level returns before the password is parsed, so only one error message
            // appears.
            if (_type == OemPasswordType.ReadOutProtection)
            {
                List<string> accessLevelIdsAsStrings = new List<string> { tbAccessLevel.Text };
                List<byte> accessLevelIdsAsByteArray = new List<byte>();
                if (!PasswordInputValidation.TryParseStringsAsBytes(accessLevelIdsAsStrings, accessLevelIdsAsByteArray))
                {
                    ZentevikMessageBox.Show(Strings.CustomAccessLevelIncorrectAccessLevel);
                    return false;
                }

                // One input string was passed, so First takes its parsed byte.
                accessLevelId = accessLevelIdsAsByteArray.First();
            }

            List<string> passwordAsStrings = _passwordFields.Select(zentevikTextBox => zentevikTextBox.Text).ToList();
            List<byte> passwordAsByteList = new List<byte>();
            if (!PasswordInputValidation.TryParseStringsAsBytes(passwordAsStrings, passwordAsByteList))
            {
                ZentevikMessageBox.Show(Strings.CustomAccessLevelIncorrectPassword);
                return false;
            }

            password = passwordAsByteList.ToArray();

            return true;
        }

        /// <summary>
        /// AcceptButton makes Enter run BtnOkClick, while btnCancel's DialogResult closes the
        /// dialog as Cancel without touching _password.
        /// </summary>
        private void InitializeComponent()
        {
            btnOk = new ZentevikButton();
            btnCancel = new ZentevikButton();
            tbPassword0 = new ZentevikTextBox();
            tbPassword1 = new ZentevikTextBox();
            tbPassword2 = new ZentevikTextBox();
            tbPassword3 = new ZentevikTextBox();
            tbAccessLevel = new ZentevikTextBox();
            lblPassword = new ZentevikLabel();
            lblAccessLevel = new ZentevikLabel();
            SuspendLayout();
            // 
            // btnOk
            // 
            btnOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnOk.BorderColor = Color.Transparent;
            btnOk.FocusRectangleEnabled = true;
            btnOk.Font = new Font("Verdana", 8F);
            btnOk.Image = null;
            btnOk.ImageBorderColor = Color.Chocolate;
            btnOk.ImageBorderEnabled = true;
            btnOk.ImageDropShadow = true;
            btnOk.ImageFocused = null;
            btnOk.ImageInactive = null;
            btnOk.ImageMouseOver = null;
            btnOk.ImageNormal = null;
            btnOk.ImagePressed = null;
            btnOk.InnerBorderColor = Color.LightGray;
            btnOk.InnerBorderColor_Focus = Color.LightBlue;
            btnOk.InnerBorderColor_MouseOver = Color.Gold;
            btnOk.Location = new Point(82, 91);
            btnOk.Name = "btnOk";
            btnOk.OffsetPressedContent = true;
            btnOk.Pressed = false;
            btnOk.Size = new Size(75, 23);
            btnOk.StretchImage = false;
            btnOk.TabIndex = 6;
            btnOk.Text = "OK";
            btnOk.TextDropShadow = false;
            btnOk.UseVisualStyleBackColor = true;
            btnOk.Click += BtnOkClick;
            // 
            // btnCancel
            // 
            btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnCancel.BorderColor = Color.Transparent;
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.FocusRectangleEnabled = true;
            btnCancel.Font = new Font("Verdana", 8F);
            btnCancel.Image = null;
            btnCancel.ImageBorderColor = Color.Chocolate;
            btnCancel.ImageBorderEnabled = true;
            btnCancel.ImageDropShadow = true;
            btnCancel.ImageFocused = null;
            btnCancel.ImageInactive = null;
            btnCancel.ImageMouseOver = null;
            btnCancel.ImageNormal = null;
            btnCancel.ImagePressed = null;
            btnCancel.InnerBorderColor = Color.LightGray;
            btnCancel.InnerBorderColor_Focus = Color.LightBlue;
            btnCancel.InnerBorderColor_MouseOver = Color.Gold;
            btnCancel.Location = new Point(163, 91);
            btnCancel.Name = "btnCancel";
            btnCancel.OffsetPressedContent = true;
            btnCancel.Pressed = false;
            btnCancel.Size = new Size(75, 23);
            btnCancel.StretchImage = false;
            btnCancel.TabIndex = 7;
            btnCancel.Text = "Cancel";
            btnCancel.TextDropShadow = false;
            btnCancel.UseVisualStyleBackColor = true;
            // 
            // tbPassword0
            // 
            tbPassword0.BackColor = Color.FromArgb(255, 255, 255);
            tbPassword0.BorderStyle = BorderStyle.FixedSingle;
            tbPassword0.Font = new Font("Verdana", 8F);
            tbPassword0.ForeColor = Color.FromArgb(75, 75, 75);
            tbPassword0.Location = new Point(100, 35);
            tbPassword0.MaxLength = 3;
            tbPassword0.Name = "tbPassword0";
            tbPassword0.PasswordChar = '*';
            tbPassword0.Size = new Size(30, 20);
            tbPassword0.TabIndex = 2;
            tbPassword0.WidgetStatus = BorderStatus.Normal;
            tbPassword0.KeyPress += TextBoxKeyPress;
            tbPassword0.Validating += InputValueValidating;
            // 
            // tbPassword1
            // 
            tbPassword1.BackColor = Color.FromArgb(255, 255, 255);
            tbPassword1.BorderStyle = BorderStyle.FixedSingle;
            tbPassword1.Font = new Font("Verdana", 8F);
            tbPassword1.ForeColor = Color.FromArgb(75, 75, 75);
            tbPassword1.Location = new Point(136, 35);
            tbPassword1.MaxLength = 3;
            tbPassword1.Name = "tbPassword1";
            tbPassword1.PasswordChar = '*';
            tbPassword1.Size = new Size(30, 20);
            tbPassword1.TabIndex = 3;
            tbPassword1.WidgetStatus = BorderStatus.Normal;
            tbPassword1.KeyPress += TextBoxKeyPress;
            tbPassword1.Validating += InputValueValidating;
            // 
            // tbPassword2
            // 
            tbPassword2.BackColor = Color.FromArgb(255, 255, 255);
            tbPassword2.BorderStyle = BorderStyle.FixedSingle;
            tbPassword2.Font = new Font("Verdana", 8F);
            tbPassword2.ForeColor = Color.FromArgb(75, 75, 75);
            tbPassword2.Location = new Point(172, 35);
            tbPassword2.MaxLength = 3;
            tbPassword2.Name = "tbPassword2";
            tbPassword2.PasswordChar = '*';
            tbPassword2.Size = new Size(30, 20);
            tbPassword2.TabIndex = 4;
            tbPassword2.WidgetStatus = BorderStatus.Normal;
            tbPassword2.KeyPress += TextBoxKeyPress;
            tbPassword2.Validating += InputValueValidating;
            // 
            // tbPassword3
            // 
            tbPassword3.BackColor = Color.FromArgb(255, 255, 255);
            tbPassword3.BorderStyle = BorderStyle.FixedSingle;
            tbPassword3.Font = new Font("Verdana", 8F);
            tbPassword3.ForeColor = Color.FromArgb(75, 75, 75);
            tbPassword3.Location = new Point(208, 35);
            tbPassword3.MaxLength = 3;
            tbPassword3.Name = "tbPassword3";
            tbPassword3.PasswordChar = '*';
            tbPassword3.Size = new Size(30, 20);
            tbPassword3.TabIndex = 5;
            tbPassword3.WidgetStatus = BorderStatus.Normal;
            tbPassword3.KeyPress += TextBoxKeyPress;
            tbPassword3.Validating += InputValueValidating;
            // 
            // tbAccessLevel
            // 
            tbAccessLevel.BackColor = Color.FromArgb(255, 255, 255);
            tbAccessLevel.BorderStyle = BorderStyle.FixedSingle;
            tbAccessLevel.Font = new Font("Verdana", 8F);
            tbAccessLevel.ForeColor = Color.FromArgb(75, 75, 75);
            tbAccessLevel.Location = new Point(100, 7);
            tbAccessLevel.MaxLength = 3;
            tbAccessLevel.Name = "tbAccessLevel";
            tbAccessLevel.PasswordChar = '*';
            tbAccessLevel.Size = new Size(30, 20);
            tbAccessLevel.TabIndex = 1;
            tbAccessLevel.WidgetStatus = BorderStatus.Normal;
            tbAccessLevel.KeyPress += TextBoxKeyPress;
            tbAccessLevel.Validating += InputValueValidating;
            // 
            // lblPassword
            // 
            lblPassword.AutoSize = true;
            lblPassword.BackColor = Color.FromArgb(255, 255, 255);
            lblPassword.Font = new Font("Verdana", 8F);
            lblPassword.ForeColor = Color.FromArgb(75, 75, 75);
            lblPassword.Location = new Point(12, 37);
            lblPassword.Name = "lblPassword";
            lblPassword.Size = new Size(66, 13);
            lblPassword.TabIndex = 2;
            lblPassword.Text = "Password:";
            lblPassword.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblAccessLevel
            // 
            lblAccessLevel.AutoSize = true;
            lblAccessLevel.BackColor = Color.FromArgb(255, 255, 255);
            lblAccessLevel.Font = new Font("Verdana", 8F);
            lblAccessLevel.ForeColor = Color.FromArgb(75, 75, 75);
            lblAccessLevel.Location = new Point(12, 9);
            lblAccessLevel.Name = "lblAccessLevel";
            lblAccessLevel.Size = new Size(82, 13);
            lblAccessLevel.TabIndex = 11;
            lblAccessLevel.Text = "Access level:";
            lblAccessLevel.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // OemPasswordForm
            // 
            AcceptButton = btnOk;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.White;
            CancelButton = btnCancel;
            ClientSize = new Size(250, 126);
            Controls.Add(tbAccessLevel);
            Controls.Add(lblAccessLevel);
            Controls.Add(tbPassword3);
            Controls.Add(tbPassword2);
            Controls.Add(tbPassword1);
            Controls.Add(tbPassword0);
            Controls.Add(lblPassword);
            Controls.Add(btnCancel);
            Controls.Add(btnOk);
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            MaximizeBox = false;
            Name = "OemPasswordForm";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Enter password";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
