/*
 * Shows the general preference options as a panel of checkboxes, a combo box for connection
 * settings behaviour and a reset button, and exposes each option as a bool or
 * ShowConnectionSettings property. Getters read the child control state directly, while setters
 * first check disposal and then hand the assignment to Threading.ExecuteAction together with this
 * control. Each child control's change event is wired in InitializeComponent to a private handler
 * that re-raises a matching event of this control, so a host can listen per option without
 * touching the child controls. The constructor must build the controls before the combo box is
 * bound to its list of choices.
 */
using LordeMex;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Utility;

namespace MultiOne.Forms.UserPreferences.PreferencesControls
{
    /// <summary>
    /// Provides an interface to view and manage preferences that are
    /// considered to be "general" preferences.
    /// </summary>
    internal class GeneralPreferences : UserControl
    {
        internal GeneralPreferences()
        {
            // InitializeComponent creates cboShowConnectionSettings, so it has to run first, or
            // the next call would dereference a null field. Because the binding happens inside the
            // constructor, no outside handler can be attached yet, so any SelectedIndexChanged
            // raised while the list is bound reaches no subscriber.
            InitializeComponent();
            InitializeConnectionSettingsComboBox();
        }

        /// <summary>
        /// Raised when the reset button has been clicked.
        /// </summary>
        internal event EventHandler OnResetButtonClicked;

        /// <summary>
        /// Raised when the show mode selector option changes.
        /// </summary>
        internal event EventHandler ShowModeSelectorChanged;

        /// <summary>
        /// Raised when the scan automatically option changes.
        /// </summary>
        internal event EventHandler ScanAutomaticallyChanged;

        /// <summary>
        /// Raised when the write and verify option changes.
        /// </summary>
        internal event EventHandler WriteAndVerifyChanged;

        /// <summary>
        /// Raised when the play sound after feature read option changes.
        /// </summary>
        internal event EventHandler PlaySoundAfterFeatureReadChanged;

        /// <summary>
        /// Raised when the play sound after feature is written option changes.
        /// </summary>
        internal event EventHandler PlaySoundAfterFeatureWrittenChanged;

        /// <summary>
        /// Raised when the prevent sleep mode option changes.
        /// </summary>
        internal event EventHandler PreventSleepModeChanged;

        /// <summary>
        /// Raised when the connection settings to show option changes.
        /// </summary>
        internal event EventHandler ShowConnectionSettingsWindowChanged;

        /// <summary>
        /// Raised when start maximized on startup option changes.
        /// </summary>
        internal event EventHandler StartMaximizedChanged;


        /// <summary>
        /// Gets / sets if the mode selector should be shown on startup.
        /// </summary>
        internal bool ShowModeSelector
        {
            get
            {
                // Every accessor calls CheckDisposedStatus first, so reading or writing after
                // disposal throws ObjectDisposedException instead of reaching a disposed child
                // control.
                CheckDisposedStatus();
                return chkShowModeSelector.Checked;
            }
            set
            {
                CheckDisposedStatus();
                // The assignment is wrapped in a delegate and passed with this control to
                // Threading.ExecuteAction; all the other setters follow the same pattern, while
                // the getters read the control without it.
                Threading.ExecuteAction(delegate
                {
                    chkShowModeSelector.Checked = value;
                }, this);
            }
        }

        /// <summary>
        /// Gets / sets if the scanning should be started automatically on startup.
        /// </summary>
        internal bool ScanAutomatically
        {
            get
            {
                CheckDisposedStatus();
                return chkScanAutomatically.Checked;
            }
            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(delegate
                {
                    chkScanAutomatically.Checked = value;
                }, this);
            }
        }

        /// <summary>
        /// Gets / sets if write and verify is enabled.
        /// </summary>
        internal bool WriteAndVerify
        {
            get
            {
                CheckDisposedStatus();
                return chkWriteAndVerify.Checked;
            }
            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(delegate
                {
                    chkWriteAndVerify.Checked = value;
                }, this);
            }
        }

        /// <summary>
        /// Gets / sets if sound next to features / diagnostics / energy meter read is enabled.
        /// </summary>
        internal bool PlaySoundAfterFeatureRead
        {
            get
            {
                CheckDisposedStatus();
                return chkPlaySoundAfterFeatureRead.Checked;
            }
            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(delegate
                {
                    chkPlaySoundAfterFeatureRead.Checked = value;
                }, this);
            }
        }

        /// <summary>
        /// Gets / sets if sound next to write is enabled.
        /// </summary>
        internal bool PlaySoundAfterFeatureWritten
        {
            get
            {
                CheckDisposedStatus();
                return chkPlaySoundAfterFeatureWritten.Checked;
            }
            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(delegate
                {
                    chkPlaySoundAfterFeatureWritten.Checked = value;
                }, this);
            }
        }

        /// <summary>
        /// Gets / sets if sleep mode should be prevented.
        /// </summary>
        internal bool PreventSleepMode
        {
            get
            {
                CheckDisposedStatus();
                return chkPreventSleepMode.Checked;
            }
            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(delegate
                {
                    chkPreventSleepMode.Checked = value;
                }, this);
            }
        }
        
        /// <summary>
        /// Gets / sets the connection settings window behaviour.
        /// </summary>
        internal ShowConnectionSettings ShowConnectionSettingsWindow
        {
            get
            {
                CheckDisposedStatus();
                // Because ValueMember is "Key", SelectedValue yields the boxed int Key of the
                // selected pair, and the cast turns that stored integer back into the enum value
                // added in InitializeConnectionSettingsComboBox.
                return (ShowConnectionSettings)cboShowConnectionSettings.SelectedValue;
            }
            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(delegate
                {
                    // Selection here is by list position, not by Key, so each enum value's integer
                    // must equal its position in the list built by
                    // InitializeConnectionSettingsComboBox: NoInterface is added first at index 0,
                    // Always second at index 1 and Never third at index 2. A value below -1 or at
                    // or above the item count makes SelectedIndex throw
                    // ArgumentOutOfRangeException.
                    cboShowConnectionSettings.SelectedIndex = (int)value;
                }, this);
            }
        }

        /// <summary>
        /// Gets / sets start maximized on startup.
        /// </summary>
        internal bool StartMaximized
        {
            get
            {
                CheckDisposedStatus();
                return chkStartMaximized.Checked;
            }
            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(delegate
                {
                    chkStartMaximized.Checked = value;
                }, this);
            }
        }

        /// <summary>
        /// Each of these handlers is attached in InitializeComponent to one child control and
        /// re-raises the matching event with this control as sender and a fresh EventArgs; the
        /// null-conditional invoke makes it a no-op when nobody has subscribed.
        /// </summary>
        private void CheckboxShowModeSelectorChanged(object sender, EventArgs e)
        {
            ShowModeSelectorChanged?.Invoke(this, new EventArgs());
        }

        private void CheckboxScanAutomaticallyChanged(object sender, EventArgs e)
        {
            ScanAutomaticallyChanged?.Invoke(this, new EventArgs());
        }

        private void CheckboxPlaySoundAfterFeatureReadChanged(object sender, EventArgs e)
        {
            PlaySoundAfterFeatureReadChanged?.Invoke(this, new EventArgs());
        }

        private void CheckboxPlaySoundAfterFeatureWrittenChanged(object sender, EventArgs e)
        {
            PlaySoundAfterFeatureWrittenChanged?.Invoke(this, new EventArgs());
        }

        private void CheckboxWriteAndVerifyChanged(object sender, EventArgs e)
        {
            WriteAndVerifyChanged?.Invoke(this, new EventArgs());
        }

        private void CheckboxPreventSleepModeChanged(object sender, EventArgs e)
        {
            PreventSleepModeChanged?.Invoke(this, new EventArgs());
        }

        /// <summary>
        /// Wired to the combo box's SelectedIndexChanged rather than a checkbox event, so it also
        /// fires when the ShowConnectionSettingsWindow setter changes the selected index.
        /// </summary>
        private void ShowConnectionSettingsIndexChanged(object sender, EventArgs e)
        {
            ShowConnectionSettingsWindowChanged?.Invoke(this, new EventArgs());
        }

        private void CheckboxStartMaximizedChanged(object sender, EventArgs e)
        {
            StartMaximizedChanged?.Invoke(this, new EventArgs());
        }

        /// <summary>
        /// Guard used by every property accessor; the exception message uses the runtime type name,
        /// so a derived control would report its own name.
        /// </summary>
        private void CheckDisposedStatus()
        {
            if (IsDisposed)
            {
                throw new ObjectDisposedException(GetType().Name);
            }
        }

        /// <summary>
        /// Builds the three choices as Key/Value pairs, the Key being the enum's integer and the
        /// Value the display text from Strings. ValueMember and DisplayMember are set before
        /// DataSource so the combo box shows Value and reports Key as soon as it is bound. The
        /// order of the Add calls is what the ShowConnectionSettingsWindow setter relies on when it
        /// selects by index.
        /// </summary>
        private void InitializeConnectionSettingsComboBox()
        {
            List<KeyValuePair<int, string>> dataSource = new List<KeyValuePair<int, string>>();

            dataSource.Add(new KeyValuePair<int, string>((int)ShowConnectionSettings.NoInterface, Strings.ConnectionSettingNoInterface));
            dataSource.Add(new KeyValuePair<int, string>((int)ShowConnectionSettings.Always, Strings.ConnectionSettingsAlways));
            dataSource.Add(new KeyValuePair<int, string>((int)ShowConnectionSettings.Never, Strings.ConnectionSettingsNever));

            cboShowConnectionSettings.ValueMember = "Key";
            cboShowConnectionSettings.DisplayMember = "Value";
            cboShowConnectionSettings.DataSource = dataSource;
        }

        private void ResetButtonClick(object sender, EventArgs e)
        {
            // Subscribers run before the message box appears, so whatever reset they perform is
            // finished by the time the user reads the confirmation; an exception thrown by a
            // handler would stop the message from being shown.
            OnResetButtonClicked?.Invoke(this, new EventArgs());

            ZentevikMessageBox.Show(this, Strings.PreferencesResetClickMessageBoxMessage, Strings.PreferencesResetClickMessageBoxTitle);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.chkPreventSleepMode = new LordeMex.ZentevikCheckBox();
            this.chkPlaySoundAfterFeatureRead = new LordeMex.ZentevikCheckBox();
            this.chkPlaySoundAfterFeatureWritten = new LordeMex.ZentevikCheckBox();
            LordeMex.ZentevikLabel lblWriteAndVerifyExplanation = new LordeMex.ZentevikLabel();
            this.chkWriteAndVerify = new LordeMex.ZentevikCheckBox();
            this.chkScanAutomatically = new LordeMex.ZentevikCheckBox();
            this.chkShowModeSelector = new LordeMex.ZentevikCheckBox();
            this.cboShowConnectionSettings = new System.Windows.Forms.ComboBox();
            LordeMex.ZentevikLabel lblShowConnectionSettings = new LordeMex.ZentevikLabel();
            this.resetButton = new LordeMex.ZentevikButton();
            this.chkStartMaximized = new LordeMex.ZentevikCheckBox();
            this.SuspendLayout();

            // 
            // lblWriteAndVerifyExplanation
            // 
            lblWriteAndVerifyExplanation.BackColor = System.Drawing.Color.White;
            lblWriteAndVerifyExplanation.Font = new System.Drawing.Font("Verdana", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            lblWriteAndVerifyExplanation.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            lblWriteAndVerifyExplanation.Location = new System.Drawing.Point(3, 180);
            lblWriteAndVerifyExplanation.Name = "lblWriteAndVerifyExplanation";
            lblWriteAndVerifyExplanation.Size = new System.Drawing.Size(416, 27);
            lblWriteAndVerifyExplanation.TabIndex = 23;
            lblWriteAndVerifyExplanation.Text = "When write && verify is enabled an additional verification step will be carried ou" +
    "t after writing a feature configuration to a device.";
            lblWriteAndVerifyExplanation.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;


            // 
            // lblShowConnectionSettings
            // 
            lblShowConnectionSettings.AutoSize = true;
            lblShowConnectionSettings.BackColor = System.Drawing.Color.White;
            lblShowConnectionSettings.Font = new System.Drawing.Font("Verdana", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            lblShowConnectionSettings.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            lblShowConnectionSettings.Location = new System.Drawing.Point(3, 221);
            lblShowConnectionSettings.Name = "lblShowConnectionSettings";
            lblShowConnectionSettings.Size = new System.Drawing.Size(151, 13);
            lblShowConnectionSettings.TabIndex = 28;
            lblShowConnectionSettings.Text = "Show connection settings";
            lblShowConnectionSettings.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

            // 
            // chkPreventSleepMode
            // 
            this.chkPreventSleepMode.Checked = false;
            this.chkPreventSleepMode.ChildTag = null;
            this.chkPreventSleepMode.Font = new System.Drawing.Font("Verdana", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkPreventSleepMode.LabelText = "Prevent sleep mode";
            this.chkPreventSleepMode.Location = new System.Drawing.Point(3, 132);
            this.chkPreventSleepMode.Name = "chkPreventSleepMode";
            this.chkPreventSleepMode.ParentTag = null;
            this.chkPreventSleepMode.Size = new System.Drawing.Size(259, 20);
            this.chkPreventSleepMode.TabIndex = 5;
            this.chkPreventSleepMode.WidgetStatus = LordeMex.BorderStatus.Default;
            this.chkPreventSleepMode.CheckChangedEvent += new System.EventHandler(this.CheckboxPreventSleepModeChanged);
            // 
            // chkPlaySoundAfterFeatureRead
            // 
            this.chkPlaySoundAfterFeatureRead.Checked = false;
            this.chkPlaySoundAfterFeatureRead.ChildTag = null;
            this.chkPlaySoundAfterFeatureRead.Font = new System.Drawing.Font("Verdana", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkPlaySoundAfterFeatureRead.LabelText = "Play sounds when features, diagnostics or energy meter are read";
            this.chkPlaySoundAfterFeatureRead.Location = new System.Drawing.Point(3, 106);
            this.chkPlaySoundAfterFeatureRead.Name = "chkPlaySoundAfterFeatureRead";
            this.chkPlaySoundAfterFeatureRead.ParentTag = null;
            this.chkPlaySoundAfterFeatureRead.Size = new System.Drawing.Size(388, 20);
            this.chkPlaySoundAfterFeatureRead.TabIndex = 4;
            this.chkPlaySoundAfterFeatureRead.WidgetStatus = LordeMex.BorderStatus.Default;
            this.chkPlaySoundAfterFeatureRead.CheckChangedEvent += new System.EventHandler(this.CheckboxPlaySoundAfterFeatureReadChanged);
            // 
            // chkPlaySoundAfterFeatureWritten
            // 
            this.chkPlaySoundAfterFeatureWritten.Checked = false;
            this.chkPlaySoundAfterFeatureWritten.ChildTag = null;
            this.chkPlaySoundAfterFeatureWritten.Font = new System.Drawing.Font("Verdana", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkPlaySoundAfterFeatureWritten.LabelText = "Play sounds when features are configured";
            this.chkPlaySoundAfterFeatureWritten.Location = new System.Drawing.Point(3, 80);
            this.chkPlaySoundAfterFeatureWritten.Name = "chkPlaySoundAfterFeatureWritten";
            this.chkPlaySoundAfterFeatureWritten.ParentTag = null;
            this.chkPlaySoundAfterFeatureWritten.Size = new System.Drawing.Size(259, 20);
            this.chkPlaySoundAfterFeatureWritten.TabIndex = 3;
            this.chkPlaySoundAfterFeatureWritten.WidgetStatus = LordeMex.BorderStatus.Default;
            this.chkPlaySoundAfterFeatureWritten.CheckChangedEvent += new System.EventHandler(this.CheckboxPlaySoundAfterFeatureWrittenChanged);
            // 
            // chkWriteAndVerify
            // 
            this.chkWriteAndVerify.Checked = false;
            this.chkWriteAndVerify.ChildTag = null;
            this.chkWriteAndVerify.Font = new System.Drawing.Font("Verdana", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkWriteAndVerify.LabelText = "Write & verify";
            this.chkWriteAndVerify.Location = new System.Drawing.Point(3, 157);
            this.chkWriteAndVerify.Name = "chkWriteAndVerify";
            this.chkWriteAndVerify.ParentTag = null;
            this.chkWriteAndVerify.Size = new System.Drawing.Size(259, 20);
            this.chkWriteAndVerify.TabIndex = 6;
            this.chkWriteAndVerify.WidgetStatus = LordeMex.BorderStatus.Default;
            this.chkWriteAndVerify.CheckChangedEvent += new System.EventHandler(this.CheckboxWriteAndVerifyChanged);
            // 
            // chkScanAutomatically
            // 
            this.chkScanAutomatically.Checked = false;
            this.chkScanAutomatically.ChildTag = null;
            this.chkScanAutomatically.Font = new System.Drawing.Font("Verdana", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkScanAutomatically.LabelText = "Scan network automatically on startup";
            this.chkScanAutomatically.Location = new System.Drawing.Point(3, 28);
            this.chkScanAutomatically.Name = "chkScanAutomatically";
            this.chkScanAutomatically.ParentTag = null;
            this.chkScanAutomatically.Size = new System.Drawing.Size(259, 20);
            this.chkScanAutomatically.TabIndex = 2;
            this.chkScanAutomatically.WidgetStatus = LordeMex.BorderStatus.Default;
            this.chkScanAutomatically.CheckChangedEvent += new System.EventHandler(this.CheckboxScanAutomaticallyChanged);
            // 
            // chkShowModeSelector
            // 
            this.chkShowModeSelector.Checked = false;
            this.chkShowModeSelector.ChildTag = null;
            this.chkShowModeSelector.Font = new System.Drawing.Font("Verdana", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkShowModeSelector.LabelText = "Show application mode selector on startup";
            this.chkShowModeSelector.Location = new System.Drawing.Point(3, 3);
            this.chkShowModeSelector.Name = "chkShowModeSelector";
            this.chkShowModeSelector.ParentTag = null;
            this.chkShowModeSelector.Size = new System.Drawing.Size(273, 20);
            this.chkShowModeSelector.TabIndex = 1;
            this.chkShowModeSelector.WidgetStatus = LordeMex.BorderStatus.Default;
            this.chkShowModeSelector.CheckChangedEvent += new System.EventHandler(this.CheckboxShowModeSelectorChanged);
            // 
            // cboShowConnectionSettings
            // 
            this.cboShowConnectionSettings.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboShowConnectionSettings.Font = new System.Drawing.Font("Verdana", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cboShowConnectionSettings.FormattingEnabled = true;
            this.cboShowConnectionSettings.Location = new System.Drawing.Point(159, 218);
            this.cboShowConnectionSettings.Name = "cboShowConnectionSettings";
            this.cboShowConnectionSettings.Size = new System.Drawing.Size(260, 21);
            this.cboShowConnectionSettings.TabIndex = 7;
            this.cboShowConnectionSettings.SelectedIndexChanged += new System.EventHandler(this.ShowConnectionSettingsIndexChanged);
            // 
            // resetButton
            // 
            this.resetButton.BorderColor = System.Drawing.Color.Transparent;
            this.resetButton.FocusRectangleEnabled = true;
            this.resetButton.Font = new System.Drawing.Font("Verdana", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.resetButton.ImageBorderColor = System.Drawing.Color.Chocolate;
            this.resetButton.ImageBorderEnabled = true;
            this.resetButton.ImageDropShadow = true;
            this.resetButton.ImageFocused = null;
            this.resetButton.ImageInactive = null;
            this.resetButton.ImageMouseOver = null;
            this.resetButton.ImageNormal = null;
            this.resetButton.ImagePressed = null;
            this.resetButton.InnerBorderColor = System.Drawing.Color.LightGray;
            this.resetButton.InnerBorderColor_Focus = System.Drawing.Color.LightBlue;
            this.resetButton.InnerBorderColor_MouseOver = System.Drawing.Color.Gold;
            this.resetButton.Location = new System.Drawing.Point(6, 253);
            this.resetButton.Name = "resetButton";
            this.resetButton.OffsetPressedContent = true;
            this.resetButton.Pressed = false;
            this.resetButton.Size = new System.Drawing.Size(150, 23);
            this.resetButton.StretchImage = false;
            this.resetButton.TabIndex = 8;
            this.resetButton.Text = "Re-enable all warnings";
            this.resetButton.TextDropShadow = false;
            this.resetButton.UseVisualStyleBackColor = true;
            this.resetButton.Click += new System.EventHandler(this.ResetButtonClick);
            // 
            // chkStartMaximized
            // 
            this.chkStartMaximized.Checked = false;
            this.chkStartMaximized.ChildTag = null;
            this.chkStartMaximized.Font = new System.Drawing.Font("Verdana", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkStartMaximized.LabelText = "Start maximized on startup";
            this.chkStartMaximized.Location = new System.Drawing.Point(3, 54);
            this.chkStartMaximized.Name = "chkStartMaximized";
            this.chkStartMaximized.ParentTag = null;
            this.chkStartMaximized.Size = new System.Drawing.Size(259, 20);
            this.chkStartMaximized.TabIndex = 29;
            this.chkStartMaximized.WidgetStatus = LordeMex.BorderStatus.Default;
            this.chkStartMaximized.CheckChangedEvent += new System.EventHandler(this.CheckboxStartMaximizedChanged);
            // 
            // GeneralPreferences
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.chkStartMaximized);
            this.Controls.Add(this.resetButton);
            this.Controls.Add(lblShowConnectionSettings);
            this.Controls.Add(this.cboShowConnectionSettings);
            this.Controls.Add(this.chkPreventSleepMode);
            this.Controls.Add(this.chkPlaySoundAfterFeatureRead);
            this.Controls.Add(this.chkPlaySoundAfterFeatureWritten);
            this.Controls.Add(lblWriteAndVerifyExplanation);
            this.Controls.Add(this.chkWriteAndVerify);
            this.Controls.Add(this.chkScanAutomatically);
            this.Controls.Add(this.chkShowModeSelector);
            this.Name = "GeneralPreferences";
            this.Size = new System.Drawing.Size(432, 282);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        /// <summary>
        /// Designer-created child controls that the properties above read and write; the two labels
        /// are locals inside InitializeComponent and have no field, so nothing outside that method
        /// can reach them.
        /// </summary>
        private LordeMex.ZentevikCheckBox chkPreventSleepMode;
        private LordeMex.ZentevikCheckBox chkPlaySoundAfterFeatureRead;
        private LordeMex.ZentevikCheckBox chkPlaySoundAfterFeatureWritten;
        private LordeMex.ZentevikCheckBox chkWriteAndVerify;
        private LordeMex.ZentevikCheckBox chkScanAutomatically;
        private LordeMex.ZentevikCheckBox chkShowModeSelector;
        private System.Windows.Forms.ComboBox cboShowConnectionSettings;
        private ZentevikButton resetButton;
        private ZentevikCheckBox chkStartMaximized;
        #endregion
    }
}
