/*
 * Shows four caption labels, each beside a value label; the constructor fills the captions from
 * ZentevikPowerBoxStrings, and the four setters change only the value text. Each setter first
 * throws ObjectDisposedException if the control is disposed, then passes its label update as a
 * lambda to Utility.Threading.ExecuteAction together with this control.
 */
using System;
using System.Windows.Forms;

namespace LordeMex.Features
{
    public partial class ZentevikPowerBoxControl : UserControl
    {
        public ZentevikPowerBoxControl()
        {
            // InitializeComponent must run first so the label fields exist before their captions
            // are set; the value labels keep the designer text "..." until a setter runs.
            InitializeComponent();
            lbl10Nc.Text = Widgets.Features.ZentevikPowerBoxStrings.CommercialDesignation10Nc;
            lblSerialNumber.Text = Widgets.Features.ZentevikPowerBoxStrings.SerialNumber;
            lblLlc.Text = Widgets.Features.ZentevikPowerBoxStrings.CommercialDesignationLlc;
            lblSwVersion.Text = Widgets.Features.ZentevikPowerBoxStrings.SwVersion;
        }

        public void SetSerialNumber(string value)
        {
            CheckDisposedStatus();

            Utility.Threading.ExecuteAction(() =>
            {
                // Set the class private variable
                lblSerialNumberValue.Text = value;
            }, this);
        }

        public void SetCommercialDesignation10Nc(string value)
        {
            CheckDisposedStatus();

            Utility.Threading.ExecuteAction(() =>
            {
                // Set the class private variable
                lbl10NcValue.Text = value;
            }, this);
        }

        public void SetCommercialDesignationLlc(string value)
        {
            CheckDisposedStatus();

            Utility.Threading.ExecuteAction(() =>
            {
                // Set the class private variable
                lblLlcValue.Text = value;
            }, this);
        }
        public void SetSwVersion (string value)
        {
            CheckDisposedStatus();

            Utility.Threading.ExecuteAction(() =>
            {
                // Set the class private variable
                lblSwVersionValue.Text = value;
            }, this);
        }

        /// <summary>
        /// Shared guard for the setters: it checks IsDisposed before any label is touched and puts
        /// the concrete type's name in the exception.
        /// </summary>
        private void CheckDisposedStatus()
        {
            if (IsDisposed)
            {
                throw new ObjectDisposedException(GetType().Name);
            }
        }

    }
}
