/*
 * Attaches a status message as a tooltip to a control and every control nested inside it. Setting
 * StatusMessage stores the text and passes the refresh, along with the control, to
 * Threading.ExecuteActionAsync. A refresh with a blank message removes all tooltips instead.
 * Clicking the control re-applies the current message. After Dispose, reading or setting
 * StatusMessage throws ObjectDisposedException.
 */
using System;
using System.Windows.Forms;
using Utility;

namespace LordeMex
{
    public class ZentevikStatusDecorator : IDisposable
    {
        private readonly Control _control;
        private string _statusMessage;
        private bool _disposed;
        private readonly ToolTip _toolTip = new ToolTip();

        public ZentevikStatusDecorator(Control userControl)
        {
            _control = userControl;
            _control.Click += UserControlOnClick;
        }

        /// <summary>
        /// Both accessors check disposal first, so a disposed decorator fails here rather than
        /// touching the released tooltip.
        /// </summary>
        public string StatusMessage
        {
            get
            {
                CheckDisposedStatus();

                return _statusMessage;
            }
            set
            {
                CheckDisposedStatus();

                _statusMessage = value;

                Threading.ExecuteActionAsync(UpdateStatusMessage, _control);
            }
        }

        public void Dispose()
        {
            _control.Click -= UserControlOnClick;

            _toolTip.Dispose();

            _disposed = true;
        }

        private void CheckDisposedStatus()
        {
            if (_disposed)
            {
                throw new ObjectDisposedException(GetType().Name);
            }
        }

        private void UpdateStatusMessage()
        {
            // A null, empty or whitespace-only message counts as blank, so setting "  " clears
            // every tooltip.
            if (!string.IsNullOrWhiteSpace(_statusMessage))
            {
                SetToolTipRecursive(_control);
                return;
            }
            
            _toolTip.RemoveAll();
        }

        private void UserControlOnClick(object sender, EventArgs eventArgs)
        {
            // The tooltip is switched off while the message is re-applied and is switched back on
            // afterwards.
            _toolTip.Active = false;
            UpdateStatusMessage();
            _toolTip.Active = true;
        }

        /// <summary>
        /// Depth-first walk over the child tree. Controls added after a refresh get no tooltip
        /// until the next refresh.
        /// </summary>
        private void SetToolTipRecursive(Control control)
        {
            _toolTip.SetToolTip(control, _statusMessage);

            foreach (Control c in control.Controls)
            {
                SetToolTipRecursive(c);
            }
        }
    }
}
