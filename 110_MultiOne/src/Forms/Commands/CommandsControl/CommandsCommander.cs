using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

using LordeMex;

using Utility;

namespace MultiOne.Forms.Commands.CommandsControl
{
    /// <summary>
    /// UserControl which offers controls to send commands to a controlgear of a gateway.
    /// </summary>
    internal class CommandsCommander : UserControl
    {
        #region Control declarations

        private IContainer components;
        private ZentevikGroupBox commanderGroupBox;
        private TableLayoutPanel tableLayoutPanel4;
        private ComboBox cmdTypes;
        private ComboBox cmdCommands;
        private ZentevikTextBox tbData;
        private ZentevikLabel lblDataText;
        private ZentevikButton btnSend;
        private ZentevikLabel lblResultText;
        private ZentevikLabel lblResult;
        private ZentevikLabel lblNoticeDaliEd2;

        #endregion

        #region Variables

        // Temporarily disable event handling
        private bool _suspendEventHandling;

        #endregion

        #region Constructors
        /// <summary>
        /// Constructor of the CommandsCommander.
        /// </summary>
        internal CommandsCommander()
        {
            InitializeComponent();
        }

        #endregion

        #region Events

        /// <summary>
        /// Occurs when the send button is clicked.
        /// </summary>
        internal event EventHandler OnSendButtonClicked;

        /// <summary>
        /// Occurs when the selected index of the commandtype combobox is changed.
        /// </summary>
        internal event EventHandler OnSelectedIndexChanged;

        /// <summary>
        /// Occurs when the selected index of the commands combobox is changed.
        /// </summary>
        internal event EventHandler OnSelectedCommandsIndexChanged;

        /// <summary>
        /// Occurs when the data value has been validated.
        /// </summary>
        internal event EventHandler ValuesChanged;

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the Data Textbox text.
        /// </summary>
        internal string DataTextBoxText
        {
            get
            {
                CheckDisposedStatus();
                return tbData.Text;
            }
            set
            {
                CheckDisposedStatus();
                tbData.Text = value;
            }
        }

        /// <summary>
        /// Gets the value of the selected item of the combobox commands.
        /// </summary>
        internal int CmdComboBoxSelectedValue
        {
            get
            {
                CheckDisposedStatus();
                // Convert.ToInt32 returns 0 for a null SelectedValue, so with no selection this
                // reads as 0 rather than throwing.
                return Convert.ToInt32(cmdCommands.SelectedValue);
            }
        }

        /// <summary>
        /// Gets or sets the selected index of the command types combobox.
        /// </summary>
        internal int CmdType
        {
            get
            {
                CheckDisposedStatus();
                // This is -1 while nothing is selected.
                return cmdTypes.SelectedIndex;
            }
            set
            {
                CheckDisposedStatus();
                // Accepts -1 up to Count - 1. Any other index makes the ComboBox throw
                // ArgumentOutOfRangeException.
                cmdTypes.SelectedIndex = value;
            }
        }

        /// <summary>
        /// Gets or sets the selected index of the commands combobox.
        /// </summary>
        internal int CmdCommands
        {
            get
            {
                CheckDisposedStatus();
                return cmdCommands.SelectedIndex;
            }
            set
            {
                CheckDisposedStatus();
                cmdCommands.SelectedIndex = value;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Initializes the combined commandlist of all commandtypes
        /// </summary>
        /// <param name="types">a string-list of commandtypes</param>
        /// <param name="commands">a bindingsource of the combined commandlist</param>
        internal void InitCommandList(List<string> types, BindingSource commands)
        {
            CheckDisposedStatus();
            // SelectedIndexChanged fires while the DataSource is being bound, so the flag keeps
            // those changes from reaching the public events. It is cleared only after the last
            // assignment.
            _suspendEventHandling = true;
            cmdTypes.DataSource = types;
            // Display and value members are set before DataSource, so binding starts with them in
            // place. Items must expose Name and ID properties.
            cmdCommands.DisplayMember = "Name";
            cmdCommands.ValueMember = "ID";
            cmdCommands.DataSource = commands;
            _suspendEventHandling = false;
        }

        /// <summary>
        /// Updates the UI after the send button is clicked.
        /// </summary>
        /// <param name="success">The result of the send command.</param>
        /// <param name="value">The result value of the send command.</param>
        /// <param name="messageResult">The error string when the task is failed.</param>
        internal void UpdateUi(bool success, int value, string messageResult)
        {
            CheckDisposedStatus();
            // Only the colour depends on success. The text is always the caller's message.
            lblResult.ForeColor = success ? ColorScheme.ZentevikLabelColors.SuccessStatus : ColorScheme.ZentevikLabelColors.ErrorStatus;
            lblResult.Text = messageResult;
            // The value returned by the command replaces what the user typed. It is written in
            // invariant culture so it parses back the same way.
            tbData.Text = value.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Set a commandlist filtered by commandtype
        /// </summary>
        /// <param name="commands">a bindingsource of the filtered command list</param>
        internal void SetFilteredDaliCommands(BindingSource commands)
        {
            CheckDisposedStatus();
            // As in InitCommandList, the rebinding below must not raise
            // OnSelectedCommandsIndexChanged.
            _suspendEventHandling = true;
            // The old source is detached first, and both members are set again before the new
            // source is bound.
            cmdCommands.DataSource = null;
            cmdCommands.DisplayMember = "Name";
            cmdCommands.ValueMember = "ID";
            cmdCommands.DataSource = commands;
            _suspendEventHandling = false;
        }

        /// <summary>
        /// Show error message box
        /// </summary>
        /// <param name="text">The text of Message Box</param>
        /// <param name="caption">The caption of Message Box</param>
        internal void ShowErrorMessageBox(string text, string caption)
        {
            CheckDisposedStatus();
            lblResult.ForeColor = ColorScheme.GeneralColors.TextColor;
            // The label shows the failure text in the neutral colour before the modal box opens,
            // so it is visible while the box is up.
            lblResult.Text = CommandsStrings.Failure;
            ZentevikMessageBox.Show(this, text, caption);
        }

        /// <summary>
        /// Change the result label from Busy to Success
        /// </summary>
        internal void ChangeResultLabel()
        {
            CheckDisposedStatus();
            lblResult.ForeColor = ColorScheme.GeneralColors.TextColor;
            lblResult.Text = Strings.Busy;
            lblResult.ForeColor = ColorScheme.ZentevikLabelColors.SuccessStatus;
            lblResult.Text = CommandsStrings.Success;
        }
        #endregion

        #region Protected Methods

        /// <summary>
        /// Invokes the ValuesChanged event.
        /// </summary>
        protected void InvokeValuesChanged()
        {
            ValuesChanged?.Invoke(this, new EventArgs());
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components stays null unless it is assigned, hence the null check before disposing
            // it.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Private methods
        /// <summary>
        /// Checks if the object has already been disposed.
        /// </summary>
        private void CheckDisposedStatus()
        {
            // Every member that touches child controls calls this first, so use after disposal
            // raises ObjectDisposedException instead of acting on disposed controls.
            if (IsDisposed)
            {
                throw new ObjectDisposedException(GetType().Name);
            }
        }

        /// <summary>
        /// Creates and lays out the child controls.
        /// </summary>
        private void InitializeComponent()
        {
            commanderGroupBox = new ZentevikGroupBox();
            tableLayoutPanel4 = new TableLayoutPanel();
            cmdTypes = new ComboBox();
            cmdCommands = new ComboBox();
            lblNoticeDaliEd2 = new ZentevikLabel();
            btnSend = new ZentevikButton();
            lblDataText = new ZentevikLabel();
            tbData = new ZentevikTextBox();
            lblResultText = new ZentevikLabel();
            lblResult = new ZentevikLabel();
            commanderGroupBox.SuspendLayout();
            tableLayoutPanel4.SuspendLayout();
            SuspendLayout();
            //
            // commanderGroupBox
            //
            commanderGroupBox.AutoSize = true;
            commanderGroupBox.BackColor = Color.FromArgb(255, 255, 255);
            commanderGroupBox.Controls.Add(tableLayoutPanel4);
            commanderGroupBox.Font = new Font("Verdana", 8F, FontStyle.Bold);
            commanderGroupBox.Location = new Point(0, 0);
            commanderGroupBox.Margin = new Padding(0);
            commanderGroupBox.Name = "commanderGroupBox";
            commanderGroupBox.Padding = new Padding(0);
            commanderGroupBox.Size = new Size(580, 96);
            commanderGroupBox.TabIndex = 13;
            commanderGroupBox.TabStop = false;
            commanderGroupBox.Text = "Commander";
            commanderGroupBox.WidgetStatus = BorderStatus.Normal;
            //
            // tableLayoutPanel4
            //
            tableLayoutPanel4.ColumnCount = 6;
            tableLayoutPanel4.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 170F));
            tableLayoutPanel4.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 155F));
            tableLayoutPanel4.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 64F));
            tableLayoutPanel4.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 85F));
            tableLayoutPanel4.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 101F));
            tableLayoutPanel4.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel4.Controls.Add(cmdTypes, 0, 0);
            tableLayoutPanel4.Controls.Add(cmdCommands, 1, 0);
            tableLayoutPanel4.Controls.Add(lblNoticeDaliEd2, 1, 1);
            tableLayoutPanel4.Controls.Add(btnSend, 4, 0);
            tableLayoutPanel4.Controls.Add(lblDataText, 2, 0);
            tableLayoutPanel4.Controls.Add(tbData, 3, 0);
            tableLayoutPanel4.Controls.Add(lblResultText, 2, 1);
            tableLayoutPanel4.Controls.Add(lblResult, 3, 1);
            tableLayoutPanel4.Location = new Point(3, 16);
            tableLayoutPanel4.Name = "tableLayoutPanel4";
            tableLayoutPanel4.RowCount = 2;
            tableLayoutPanel4.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanel4.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanel4.Size = new Size(569, 61);
            tableLayoutPanel4.TabIndex = 3;
            //
            // cmdTypes
            //
            cmdTypes.DropDownStyle = ComboBoxStyle.DropDownList;
            cmdTypes.FormattingEnabled = true;
            cmdTypes.Items.AddRange(new object[] { "All" });
            cmdTypes.Location = new Point(3, 3);
            cmdTypes.Name = "cmdTypes";
            cmdTypes.Size = new Size(161, 21);
            cmdTypes.TabIndex = 3;
            cmdTypes.SelectedIndexChanged += CmdTypeComboBoxSelectedIndexChanged;
            //
            // cmdCommands
            //
            cmdCommands.DropDownStyle = ComboBoxStyle.DropDownList;
            cmdCommands.DropDownWidth = 380;
            cmdCommands.FormattingEnabled = true;
            cmdCommands.Location = new Point(173, 3);
            cmdCommands.Name = "cmdCommands";
            cmdCommands.Size = new Size(149, 21);
            cmdCommands.TabIndex = 4;
            cmdCommands.SelectedIndexChanged += CmdCommandsComboBoxSelectedIndexChanged;
            //
            // lblNoticeDaliEd2
            //
            lblNoticeDaliEd2.Anchor = AnchorStyles.Left;
            lblNoticeDaliEd2.AutoSize = true;
            lblNoticeDaliEd2.BackColor = Color.FromArgb(255, 255, 255);
            lblNoticeDaliEd2.Font = new Font("Verdana", 8F);
            lblNoticeDaliEd2.ForeColor = Color.FromArgb(75, 75, 75);
            lblNoticeDaliEd2.Location = new Point(173, 39);
            lblNoticeDaliEd2.Name = "lblNoticeDaliEd2";
            lblNoticeDaliEd2.Size = new Size(133, 13);
            lblNoticeDaliEd2.TabIndex = 9;
            lblNoticeDaliEd2.Text = "*DALI Ed2 commands";
            lblNoticeDaliEd2.TextAlign = ContentAlignment.MiddleLeft;
            //
            // btnSend
            //
            btnSend.BackColor = Color.FromArgb(234, 236, 255);
            btnSend.BorderColor = Color.Transparent;
            btnSend.Dock = DockStyle.Left;
            btnSend.FocusRectangleEnabled = true;
            btnSend.Font = new Font("Verdana", 8F);
            btnSend.ForeColor = Color.FromArgb(32, 54, 124);
            btnSend.ImageBorderColor = Color.DarkBlue;
            btnSend.ImageBorderEnabled = true;
            btnSend.ImageDropShadow = true;
            btnSend.ImageFocused = null;
            btnSend.ImageInactive = null;
            btnSend.ImageMouseOver = null;
            btnSend.ImageNormal = null;
            btnSend.ImagePressed = null;
            btnSend.InnerBorderColor = Color.LightGray;
            btnSend.InnerBorderColor_Focus = Color.LightBlue;
            btnSend.InnerBorderColor_MouseOver = Color.Gold;
            btnSend.Location = new Point(477, 3);
            btnSend.Name = "btnSend";
            btnSend.OffsetPressedContent = true;
            btnSend.Pressed = false;
            btnSend.Size = new Size(64, 24);
            btnSend.StretchImage = false;
            btnSend.TabIndex = 8;
            btnSend.Text = "Send";
            btnSend.TextDropShadow = false;
            btnSend.UseVisualStyleBackColor = true;
            btnSend.Click += SendButtonClicked;
            //
            // lblDataText
            //
            lblDataText.Anchor = AnchorStyles.Left;
            lblDataText.AutoSize = true;
            lblDataText.BackColor = Color.FromArgb(255, 255, 255);
            lblDataText.Font = new Font("Verdana", 8F);
            lblDataText.ForeColor = Color.FromArgb(75, 75, 75);
            lblDataText.Location = new Point(328, 8);
            lblDataText.Name = "lblDataText";
            lblDataText.Size = new Size(39, 13);
            lblDataText.TabIndex = 5;
            lblDataText.Text = "Data:";
            lblDataText.TextAlign = ContentAlignment.MiddleLeft;
            //
            // tbData
            //
            tbData.BackColor = Color.FromArgb(255, 255, 255);
            tbData.BorderStyle = BorderStyle.FixedSingle;
            tbData.Font = new Font("Verdana", 8F);
            tbData.ForeColor = Color.FromArgb(75, 75, 75);
            tbData.Location = new Point(392, 3);
            tbData.MaxLength = 3;
            tbData.Name = "tbData";
            tbData.Size = new Size(79, 18);
            tbData.TabIndex = 4;
            tbData.Text = "0";
            tbData.WidgetStatus = BorderStatus.Normal;
            tbData.KeyPress += KeyPressed;
            tbData.Validating += TextBoxValidating;
            tbData.Validated += TextBoxValidated;
            //
            // lblResultText
            //
            lblResultText.Anchor = AnchorStyles.Left;
            lblResultText.AutoSize = true;
            lblResultText.BackColor = Color.FromArgb(255, 255, 255);
            lblResultText.Font = new Font("Verdana", 8F);
            lblResultText.ForeColor = Color.FromArgb(75, 75, 75);
            lblResultText.Location = new Point(328, 39);
            lblResultText.Name = "lblResultText";
            lblResultText.Size = new Size(47, 13);
            lblResultText.TabIndex = 0;
            lblResultText.Text = "Result:";
            lblResultText.TextAlign = ContentAlignment.MiddleLeft;
            //
            // lblResult
            //
            lblResult.Anchor = AnchorStyles.Left;
            lblResult.AutoSize = true;
            lblResult.BackColor = Color.FromArgb(255, 255, 255);
            lblResult.Font = new Font("Verdana", 8F);
            lblResult.ForeColor = Color.FromArgb(75, 75, 75);
            lblResult.Location = new Point(392, 39);
            lblResult.Name = "lblResult";
            lblResult.Size = new Size(49, 13);
            lblResult.TabIndex = 1;
            lblResult.Text = "[result]";
            lblResult.TextAlign = ContentAlignment.MiddleLeft;
            //
            // CommandsCommander
            //
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            AutoSize = true;
            Controls.Add(commanderGroupBox);
            Margin = new Padding(0);
            Name = "CommandsCommander";
            Size = new Size(581, 99);
            commanderGroupBox.ResumeLayout(false);
            tableLayoutPanel4.ResumeLayout(false);
            tableLayoutPanel4.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        #region GUI Events

        /// <summary>
        /// Event handler for the validating event of a textbox.
        /// Forces the data to be an integer between 0 and 255.
        /// </summary>
        /// <param name="sender">The object that fired the event.</param>
        /// <param name="e">The event arguments of the event handler.</param>
        private void TextBoxValidating(object sender, CancelEventArgs e)
        {
            TextBox textBox = (TextBox)sender;

            // Empty input becomes "0", which then parses and passes through the clamp unchanged.
            if (textBox.Text.Length == 0)
            {
                textBox.Text = "0";
            }

            // Pasted text skips the KeyPress filter, so anything non-numeric is reset to "0" here.
            // e.Cancel is never set, so focus is always allowed to leave.
            if (!int.TryParse(textBox.Text, out int value))
            {
                // not an integer
                textBox.Text = "0";
            }
            else
            {
                // Clamps into 0..255. For example, "300" becomes "255", and a leading-zero entry
                // such as "007" becomes "7".
                value = Math.Max(0, value);
                value = Math.Min(0xFF, value);
                textBox.Text = value.ToString(CultureInfo.InvariantCulture);
            }
        }

        /// <summary>
        /// Event to determine if the [ENTER] has been pressed in the data textfield
        /// and to allow only digits and backspace.
        /// </summary>
        /// <param name="sender">Always the control (who fired the event).</param>
        /// <param name="e">The arguments of the event.</param>
        private void KeyPressed(object sender, KeyPressEventArgs e)
        {
            // Enter runs validation on the focused box in place, so the value is clamped and
            // ValuesChanged is raised without leaving the field.
            if (e.KeyChar == '\r')
            {
                Validate();
            }

            // Only digits and backspace reach the box. Enter also falls into the else branch, so
            // it is consumed and never inserted. char.IsDigit accepts any Unicode decimal digit,
            // and a digit that int.TryParse rejects is reset to "0" on validation.
            if (char.IsDigit(e.KeyChar) || (e.KeyChar == '\b'))
            {
                e.Handled = false;
            }
            else
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Occurs when the Send button clicked.
        /// </summary>
        /// <param name="sender">Always the button (who fired the event).</param>
        /// <param name="e">The arguments of the event, typically empty.</param>
        private void SendButtonClicked(object sender, EventArgs e)
        {
            OnSendButtonClicked?.Invoke(this, new EventArgs());
        }

        /// <summary>
        /// Occurs when the SelectedIndexChanged of the cmdTypes coboBox is changed.
        /// </summary>
        /// <param name="sender">Always the control (who fired the event).</param>
        /// <param name="e">The arguments of the event, typically empty.</param>
        private void CmdTypeComboBoxSelectedIndexChanged(object sender, EventArgs e)
        {
            // Forwarded only for user changes. Changes made while rebinding are swallowed by the
            // flag.
            if (OnSelectedIndexChanged != null && !_suspendEventHandling)
            {
                OnSelectedIndexChanged.Invoke(this, new EventArgs());
            }
        }

        /// <summary>
        /// Occurs when the SelectedIndexChanged of the cmdCommands comboBox is changed
        /// </summary>
        /// <param name="sender">Always the control (who fired the event).</param>
        /// <param name="e">The arguments of the event, typically empty.</param>
        private void CmdCommandsComboBoxSelectedIndexChanged(object sender, EventArgs e)
        {
            if (OnSelectedCommandsIndexChanged != null && !_suspendEventHandling)
            {
                OnSelectedCommandsIndexChanged.Invoke(this, new EventArgs());
            }
        }

        /// <summary>
        /// Occurs when the TextBox Validated (thus the text changed).
        /// </summary>
        /// <param name="sender">Always the control (who fired the event).</param>
        /// <param name="e">The arguments of the event, typically empty.</param>
        private void TextBoxValidated(object sender, EventArgs e)
        {
            // This runs after TextBoxValidating, so tbData.Text already holds the clamped 0..255
            // value when ValuesChanged is raised.
            Threading.ExecuteAction(() => DataTextBoxText = tbData.Text, this);
            InvokeValuesChanged();
        }
        #endregion
    }
}
