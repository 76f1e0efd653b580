/*
 * A small editor for three DTR values, each shown in a digit-only text box with its own Set and
 * Get buttons. Keystrokes are filtered, and on validation each box is rewritten as a whole number
 * clamped to 0–255. After any box validates, all three values are written back through their
 * properties and ValuesChanged is raised. Get clicks are passed on as events unchanged. Set clicks
 * first range-check the value, then either raise their event or show a message.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using LordeMex;


namespace MultiOne.Forms.Commands.CommandsControl
{
    internal partial class CommandsDtrConfiguration : UserControl
    {
        #region Constructor

        internal CommandsDtrConfiguration()
        {
            InitializeComponent();
        }

        #endregion
        #region Events

        internal event EventHandler OnDtr0GetButtonClicked;
        internal event EventHandler OnDtr1GetButtonClicked;
        internal event EventHandler OnDtr2GetButtonClicked;

        internal event EventHandler OnDtr0SetButtonClicked;
        internal event EventHandler OnDtr1SetButtonClicked;
        internal event EventHandler OnDtr2SetButtonClicked;

        /// <summary>
        /// Raised from TextBoxValidated, so it fires after validation of any of the three boxes,
        /// not only when a value differs.
        /// </summary>
        internal event EventHandler ValuesChanged;

        #endregion

        #region Public Properties

        /// <summary>
        /// The getter parses the box text with Convert.ToInt32, so empty or non-numeric text
        /// throws. The setter writes invariant-culture digits.
        /// </summary>
        internal int Dtr0Value
        {
            get
            {
                CheckDisposedStatus();
                return Convert.ToInt32(tbDtr0.Text);
            }
            set
            {
                CheckDisposedStatus();
                tbDtr0.Text = value.ToString(CultureInfo.InvariantCulture);
            }
        }

        internal int Dtr1Value
        {
            get
            {
                CheckDisposedStatus();
                return Convert.ToInt32(tbDtr1.Text);
            }
            set
            {
                CheckDisposedStatus();
                tbDtr1.Text = value.ToString(CultureInfo.InvariantCulture);
            }
        }

        internal int Dtr2Value
        {
            get
            {
                CheckDisposedStatus();
                return Convert.ToInt32(tbDtr2.Text);
            }
            set
            {
                CheckDisposedStatus();
                tbDtr2.Text = value.ToString(CultureInfo.InvariantCulture);
            }
        }
        #endregion

        #region Protected Methods

        protected void InvokeValuesChanged()
        {
            ValuesChanged?.Invoke(this, new EventArgs());
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Every property accessor calls this first, so use after disposal throws
        /// ObjectDisposedException named after the runtime type.
        /// </summary>
        private void CheckDisposedStatus()
        {
            if (IsDisposed)
            {
                throw new ObjectDisposedException(GetType().Name);
            }
        }

        /// <summary>
        /// Enter first calls Validate so the typed value is normalized at once. Only digits and
        /// backspace (0x8) then reach the box. Every other key, Enter included, is marked handled
        /// and dropped.
        /// </summary>
        private void KeyPressed(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                Validate();
            }

            if (Char.IsDigit(e.KeyChar) || e.KeyChar == 0x8)
            {
                e.Handled = false;
            }
            else
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Never sets e.Cancel, so focus always moves on; the box is corrected in place instead.
        /// Empty or unparsable text becomes "0". Otherwise the value is clamped, e.g. "300" → "255"
        /// and "007" → "7".
        /// </summary>
        private void TextBoxValidating(object sender, CancelEventArgs e)
        {
            TextBox tb = (TextBox)sender;
            if (tb.Text.Length == 0)
            {
                tb.Text = @"0";
            }
            int val;
            if (int.TryParse(tb.Text, out val) == false)
            {
                tb.Text = @"0";
                return;
            }

            val = Math.Max(0, val);
            val = Math.Min(255, val);
            tb.Text = val.ToString(CultureInfo.InvariantCulture);

        }
        /// <summary>
        /// The three Get handlers only re-raise their event with this control as sender; reading
        /// the value is left to the subscriber.
        /// </summary>
        private void Dtr0GetButtonClicked(object sender, EventArgs e)
        {
            if (OnDtr0GetButtonClicked != null)
                OnDtr0GetButtonClicked(this, new EventArgs());
        }
        private void Dtr1GetButtonClicked(object sender, EventArgs e)
        {
            if (OnDtr1GetButtonClicked != null)
                OnDtr1GetButtonClicked(this, new EventArgs());
        }
        private void Dtr2GetButtonClicked(object sender, EventArgs e)
        {
            if (OnDtr2GetButtonClicked != null)
                OnDtr2GetButtonClicked(this, new EventArgs());
        }

        /// <summary>
        /// Empty text is ignored without any message. Otherwise the value must lie in 0–255 before
        /// OnDtr0SetButtonClicked is raised; if not, an info box is shown. Dtr0Value is parsed
        /// again on each comparison.
        /// </summary>
        private void Dtr0SetButtonClicked(object sender, EventArgs e)
        {
            if (tbDtr0.Text.Length != 0)
            {
                if (Dtr0Value < 256 && Dtr0Value > -1)
                {
                    if (OnDtr0SetButtonClicked != null)
                        OnDtr0SetButtonClicked(this, new EventArgs());
                }
                else
                {
                    ZentevikMessageBox.Show(this, "DTR values need to be between 0 and 255", "Info");
                }
            }
        }
        private void Dtr1SetButtonClicked(object sender, EventArgs e)
        {
            if (tbDtr1.Text.Length != 0)
            {
                if (Dtr1Value < 256 && Dtr1Value > -1)
                {
                    if (OnDtr1SetButtonClicked != null)
                        OnDtr1SetButtonClicked(this, new EventArgs());
                }
                else
                {
                    ZentevikMessageBox.Show(this, "DTR values need to be between 0 and 255", "Info");
                }
            }
        }
        private void Dtr2SetButtonClicked(object sender, EventArgs e)
        {
            if (tbDtr2.Text.Length != 0)
            {
                if (Dtr2Value < 256 && Dtr2Value > -1)
                {
                    if (OnDtr2SetButtonClicked != null)
                        OnDtr2SetButtonClicked(this, new EventArgs());
                }
                else
                {
                    ZentevikMessageBox.Show(this, "DTR values need to be between 0 and 255", "Info");
                }
            }
        }

        /// <summary>
        /// Shared by all three boxes, so it re-parses and rewrites all of them, not just the
        /// sender. int.Parse throws if any box holds non-digit text. ValuesChanged follows the
        /// rewrite.
        /// </summary>
        private void TextBoxValidated(object sender, EventArgs e)
        {
            Dtr0Value = int.Parse(tbDtr0.Text);
            Dtr1Value = int.Parse(tbDtr1.Text);
            Dtr2Value = int.Parse(tbDtr2.Text);
            InvokeValuesChanged();
        }

        #endregion


    }
}
