/*
 * Shows a borderless wait dialog while a caller-supplied action runs. When the form is first shown
 * it paints itself and hands the action to Threading.ThreadedExecution. Other code can change the
 * header, subheader and info lines through the text properties, each of which re-centres its
 * label. Stop is the only path that lets the form close, because OnClosing cancels every other
 * close request. The abort button starts hidden; once ShowAbortButton reveals it, a click only
 * raises AbortButtonClicked. Most members throw ObjectDisposedException once the form is disposed.
 */
using LordeMex;
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Utility;

namespace MultiOne.Forms
{
    public partial class WaitingForm : Form
    {
        /// <summary>
        /// The work to run while the form is displayed; it is invoked from OnShown.
        /// </summary>
        private readonly Action _actionHandler;
        /// <summary>
        /// Set only by Stop; OnClosing allows a close only while this is true.
        /// </summary>
        private bool _closingBySystem;

        #region Properties
        /// <summary>
        /// Each text property reads its label directly, but the setter goes through
        /// Threading.ExecuteAction with this form and then UpdateText, so the new text is also
        /// horizontally re-centred.
        /// </summary>
        internal string HeaderText
        {
            get
            {
                CheckDisposedStatus();
                return lblHeader.Text;
            }
            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(
                delegate
                {
                    UpdateText(lblHeader, value);
                }, this);
            }
        }

        internal string SubheaderTextLine1
        {
            get
            {
                CheckDisposedStatus();
                return lblSubheader1.Text;
            }
            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(
                delegate
                {
                    UpdateText(lblSubheader1, value);
                }, this);
            }
        }

        internal string SubheaderTextLine2
        {
            get
            {
                CheckDisposedStatus();
                return lblSubheader2.Text;
            }
            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(
                delegate
                {
                    UpdateText(lblSubheader2, value);
                }, this);
            }
        }

        internal string CustomTextLine1
        {
            get
            {
                CheckDisposedStatus();
                return lblCustomInfo1.Text;
            }
            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(
                delegate
                {
                    UpdateText(lblCustomInfo1, value);
                }, this);
            }
        }

        internal string CustomTextLine2
        {
            get
            {
                CheckDisposedStatus();
                return lblCustomInfo2.Text;
            }
            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(
                delegate
                {
                    UpdateText(lblCustomInfo2, value);
                }, this);
            }
        }
        #endregion

        #region Events
        /// <summary>
        /// Nothing else happens on abort: the form stays open until a subscriber calls Stop.
        /// </summary>
        internal event EventHandler AbortButtonClicked;
        #endregion

        /// <summary>
        /// The designer labels hold "Placeholder", so they are cleared here and the header gets the
        /// localized wait text.
        /// </summary>
        internal WaitingForm(Action actionHandler)
        {
            _actionHandler = actionHandler;
            InitializeComponent();
            BackColor = ColorScheme.GeneralColors.BackgroundColor4;
            ForeColor = ColorScheme.GeneralColors.TextColorBright;
            lblHeader.Text = WaitingFormStrings.PleaseWait;
            lblSubheader1.Text = string.Empty;
            lblSubheader2.Text = string.Empty;
            lblCustomInfo1.Text = string.Empty;
            lblCustomInfo2.Text = string.Empty;
        }

        internal void ShowAbortButton(bool showAbortButton)
        {
            CheckDisposedStatus();
            btnAbort.Visible = showAbortButton;
        }

        internal void ShowMessageBox(string text, string caption)
        {
            CheckDisposedStatus();
            Threading.ExecuteAction(
            delegate
            {
                ZentevikMessageBox.Show(this, text, caption);
            }, this);
        }

        /// <summary>
        /// dialogResult starts as None and holds whatever the delegate assigned by the time
        /// ExecuteAction returns.
        /// </summary>
        internal DialogResult ShowMessageBox(string text, string caption, MessageBoxButtons buttons)
        {
            CheckDisposedStatus();
            DialogResult dialogResult = DialogResult.None;
            Threading.ExecuteAction(
            delegate
            {
                dialogResult = ZentevikMessageBox.Show(this, text, caption, buttons);
            }, this);
            return dialogResult;
        }

        internal void Stop()
        {
            CheckDisposedStatus();
            // The flag must be set before Close so that OnClosing sees it and does not cancel.
            _closingBySystem = true;
            Threading.ExecuteAction(Close, this);
        }

        protected override void OnShown(EventArgs e)
        {
            // Paints the form before the action starts, so the dialog is drawn even if the action
            // keeps the UI busy.
            Update();
            Threading.ThreadedExecution(
            delegate
            {
                _actionHandler.Invoke();
            },
            "Waiting form action thread");
            base.OnShown(e);
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            // A close not started through Stop, such as Alt+F4, is refused.
            if (!_closingBySystem)
            {
                e.Cancel = true;
            }
            base.OnClosing(e);
        }

        #region Private Methods
        private void CheckDisposedStatus()
        {
            if (IsDisposed)
            {
                throw new ObjectDisposedException(GetType().Name);
            }
        }

        private void UpdateText(Label label, string text)
        {
            int textWidth = TextRenderer.MeasureText(text, label.Font).Width;
            // Centres the label on the form using integer division; for example, a width of 400
            // and a text width of 100 give Left = 200 - 50 = 150.
            label.Left = Width / 2 - textWidth / 2;
            label.Text = text;
            Invalidate();
        }

        private void AbortButtonClick(object sender, EventArgs e)
        {
            AbortButtonClicked?.Invoke(this, new EventArgs());
        }
        #endregion
    }
}
