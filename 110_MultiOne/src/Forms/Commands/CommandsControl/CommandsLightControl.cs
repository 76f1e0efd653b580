/*
 * A user control that turns its buttons and its sync check box into events of its own and keeps a
 * light-level slider and a text box showing the same number. Each button click and each check
 * change raises the matching event, with this control as sender. A slider change writes the value
 * into the text box and then raises LightLevelValueChanged. A typed value reaches the slider only
 * when the text box validates, after it has been clamped to the slider's range. The LightLevel
 * property reads the slider and writes both controls.
 */
using System;
using System.Windows.Forms;

using System.Globalization;

namespace MultiOne.Forms.Commands.CommandsControl
{
    internal partial class CommandsLightControl : UserControl
    {
        internal CommandsLightControl()
        {
            InitializeComponent();
        }

        internal event EventHandler SyncActualLevelChanged;

        internal event EventHandler<EventArgs> OnButtonClicked;

        internal event EventHandler<EventArgs> OffButtonClicked;

        internal event EventHandler<EventArgs> UpButtonClicked;

        internal event EventHandler<EventArgs> DownButtonClicked;

        internal event EventHandler<EventArgs> MaxButtonClicked;

        internal event EventHandler<EventArgs> MinButtonClicked;

        internal event EventHandler<EventArgs> ActualLevelButtonClicked;

        internal event EventHandler LightLevelValueChanged;

        /// <summary>
        /// Reads come from the slider. Writes are compared against the text box, so if the text box
        /// already shows the value, nothing is written. For example, setting 100 while the text
        /// reads "100" changes nothing, even if the slider holds another value.
        /// </summary>
        internal int LightLevel
        {
            get { CheckDisposedStatus(); return this.lightLevelSlider.Value; }

            set
            {
                CheckDisposedStatus();

                if (this.lightLevelTextBox.Text != value.ToString(CultureInfo.InvariantCulture))
                {
                    this.lightLevelSlider.Value = value;
                    this.lightLevelTextBox.Text = value.ToString(CultureInfo.InvariantCulture);
                }
            }
        }

        internal bool SyncActualLevel
        {
            get
            {
                CheckDisposedStatus();
                return this.chkSync.Checked;
            }
            set
            {
                CheckDisposedStatus();
                this.chkSync.Checked = value;
            }
        }

        /// <summary>
        /// Throws ObjectDisposedException, named with the runtime type, so properties fail loudly
        /// instead of touching disposed child controls.
        /// </summary>
        private void CheckDisposedStatus()
        {
            if (this.IsDisposed)
            {
                throw new ObjectDisposedException(this.GetType().Name);
            }
        }

        private void KeyPressed(object sender, KeyPressEventArgs e)
        {
            // Enter forces validation, so LightLevelTextBoxValidating pushes the typed value to
            // the slider without the user having to leave the box. The '\r' itself is then
            // swallowed by the check below.
            if (e.KeyChar == '\r')
            {
                this.Validate();
            }

            // Only digits and backspace (char 8) get through. Together with MaxLength 3, the box
            // holds at most three digits.
            if (Char.IsDigit(e.KeyChar) || e.KeyChar == (char)8)
            {
                e.Handled = false;
            }
            else
            {
                e.Handled = true;
            }
        }

        private void UpButtonClick(object sender, EventArgs e)
        {
            if (this.UpButtonClicked != null) { this.UpButtonClicked(this, new EventArgs()); }
        }

        private void MaxButtonClick(object sender, EventArgs e)
        {
            if (this.MaxButtonClicked != null) { this.MaxButtonClicked(this, new EventArgs()); }
        }
        private void MinButtonClick(object sender, EventArgs e)
        {
            if (this.MinButtonClicked != null) { this.MinButtonClicked(this, new EventArgs()); }
        }

        private void DownButtonClick(object sender, EventArgs e)
        {
            if (this.DownButtonClicked != null) { this.DownButtonClicked(this, new EventArgs()); }
        }

        private void ActualLevelButtonClick(object sender, EventArgs e)
        {
            if (this.ActualLevelButtonClicked != null) { this.ActualLevelButtonClicked(this, new EventArgs()); }
        }

        private void SyncCheckChanged(object sender, EventArgs e)
        {
            if (this.SyncActualLevelChanged != null) { this.SyncActualLevelChanged(this, new EventArgs()); }
        }

        private void LightLevelTextBoxValidating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Empty text is turned into "0", so the box never stays blank after validation.
            if (this.lightLevelTextBox.Text.Length == 0)
            {
                this.lightLevelTextBox.Text = "0";
            }

            int lightLevel;
            // If parsing fails, lightLevel stays 0. The value is then clamped into the slider's
            // range; with the designer's Maximum of 254, "999" becomes 254.
            int.TryParse(this.lightLevelTextBox.Text, out lightLevel);

            lightLevel = Math.Max(this.lightLevelSlider.Minimum, lightLevel);
            lightLevel = Math.Min(this.lightLevelSlider.Maximum, lightLevel);

            this.lightLevelSlider.Value = lightLevel;
        }

        private void LampOnButtonClick(object sender, EventArgs e)
        {
            if (this.OnButtonClicked != null) { this.OnButtonClicked(this, new EventArgs()); }
        }

        private void LampOffButtonClick(object sender, EventArgs e)
        {
            if (this.OffButtonClicked != null) { this.OffButtonClicked(this, new EventArgs()); }
        }

        private void LightLevelSliderValueChanged(object sender, EventArgs e)
        {
            // The text box is updated before the event is raised, so handlers see the text and the
            // slider in step.
            this.lightLevelTextBox.Text = this.lightLevelSlider.Value.ToString(CultureInfo.CurrentCulture);

            if (this.LightLevelValueChanged != null) { this.LightLevelValueChanged(this, new EventArgs()); }
        }
    }
}
