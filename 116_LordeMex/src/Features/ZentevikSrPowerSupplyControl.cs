using System;

namespace LordeMex.Features
{
    /// <summary>
    /// Class used to show a generic custom layout for an SR power supply.
    /// </summary>
    public partial class ZentevikSrPowerSupplyControl : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// SR Power Supply control constructor.
        /// </summary>
        public ZentevikSrPowerSupplyControl()
        {
            InitializeComponent();
            ExecuteUpdates();
        }

        /// <summary>Represents the FeatureEnabledChanged event.</summary>
        public event EventHandler FeatureEnabledChanged;

        /// <summary>Represents whether the feature is enabled or not.</summary>
        public bool FeatureEnabled
        {
            set
            {
                CheckDisposedStatus();
                // The Checked setter may raise CheckChangedEvent, which already refreshes the
                // dynamic items and raises FeatureEnabledChanged. The extra refresh keeps the
                // enabled state correct even if no change event fires.
                Utility.Threading.ExecuteAction(() => { chkEnable.Checked = value; }, this);
                Utility.Threading.ExecuteAction(ExecuteUpdates, this);
            }
            get
            {
                CheckDisposedStatus();
                return chkEnable.Checked;
            }
        }

        private void CheckDisposedStatus()
        {
            if (IsDisposed)
            {
                throw new ObjectDisposedException(GetType().Name);
            }
        }

        private void ExecuteUpdates()
        {
            // Child controls placed in tlpDynamicItems are editable only while Enable is checked.
            tlpDynamicItems.Enabled = chkEnable.Checked;
        }

        private void EnabledCheckBoxCheckChangedEvent(object sender, EventArgs e)
        {
            // The refresh runs before listeners are notified, so handlers see the dynamic items
            // already in their new enabled state.
            Utility.Threading.ExecuteAction(ExecuteUpdates, this);

            FeatureEnabledChanged?.Invoke(this, new EventArgs());
        }
    }
}
