/*
 * Shows five read-only caption/value pairs in the two-column table that the designer part builds.
 * The constructor fills the captions from a strings class, and the value labels start as "...".
 * Each of the five setters first throws if the control is disposed, then passes a single Text
 * assignment and this control to Utility.Threading.ExecuteAction.
 */
using LordeMex;
using System;
using System.Windows.Forms;
using Widgets.Features;

namespace LordeMex.Features
{
    public partial class ZentevikComBoxReadOnlyControl : UserControl
    {
        public ZentevikComBoxReadOnlyControl()
        {
            // Must run first: it creates every label, so setting Text before it would dereference
            // null fields.
            InitializeComponent();

            // Replaces the designer placeholder captions, such as "lbl10Nc", with the texts from
            // the strings class.
            lbl10Nc.Text = ZentevikComBoxReadOnlyStrings.CommercialDesignation10Nc;
            lblCtcId.Text = ZentevikComBoxReadOnlyStrings.CtcId;
            lblLlc.Text = ZentevikComBoxReadOnlyStrings.CommercialDesignationLlc;
            lblSwVersion.Text = ZentevikComBoxReadOnlyStrings.SwVersion;
            lblModemHwSwVersion.Text = ZentevikComBoxReadOnlyStrings.ModemHwSwVersion;
        }

        public void SetCtcId(string value)
        {
            // Checked before the action is handed off, so a disposed control fails at the call
            // itself.
            this.CheckDisposedStatus();

            Utility.Threading.ExecuteAction(() =>
            {
                this.lblCtcIdValue.Text = value;
            }, this);
        }

        public void SetCommercialDesignation10Nc(string value)
        {
            this.CheckDisposedStatus();

            Utility.Threading.ExecuteAction(() =>
            {
                this.lbl10NcValue.Text = value;
            }, this);
        }

        public void SetCommercialDesignationLlc(string value)
        {
            this.CheckDisposedStatus();

            Utility.Threading.ExecuteAction(() =>
            {
                this.lblLlcValue.Text = value;
            }, this);
        }

        public void SetSwVersion(string value)
        {
            this.CheckDisposedStatus();

            Utility.Threading.ExecuteAction(() =>
            {
                this.lblSwVersionValue.Text = value;
            }, this);
        }

        public void SetModemHwSwVersion(string value)
        {
            this.CheckDisposedStatus();

            Utility.Threading.ExecuteAction(() =>
            {
                this.lblModemHwSwVersionValue.Text = value;
            }, this);
        }

        /// <summary>
        /// Shared guard for all five setters; the exception carries the runtime type name.
        /// </summary>
        void CheckDisposedStatus()
        {
            if (this.IsDisposed)
            {
                throw new ObjectDisposedException(this.GetType().Name);
            }
        }
    }
}
