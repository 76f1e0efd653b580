/*
 * Wraps one "Enable" check box: FeatureEnabled reads and sets its check state, a check change
 * raises FeatureEnabledChanged, and EnablingAllowed decides whether the box can be used.
 */
namespace LordeMex.Features
{
    using System;
    using System.Windows.Forms;
    using Utility;

    public partial class ZentevikDtlLockControl: UserControl
    {
        bool _enablingAllowed;

        public ZentevikDtlLockControl()
        {
            InitializeComponent();
            // Unchecked again after InitializeComponent, so a new control reports FeatureEnabled
            // as false.
            enableCheckBoxDtlLock.Checked = false;
        }

        public event EventHandler FeatureEnabledChanged;

        public bool FeatureEnabled
        {
            get
            {
                CheckDisposedStatus();
                return enableCheckBoxDtlLock.Checked;
            }

            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(() => enableCheckBoxDtlLock.Checked = value, this);
            }
        }

        public bool EnablingAllowed
        {
            get
            {
                CheckDisposedStatus();

                return _enablingAllowed;
            }

            set
            {
                CheckDisposedStatus();

                // ExecuteUpdates is scheduled when the field or the check box differs from the
                // new value, since the field starts false while the check box starts enabled.
                if (_enablingAllowed != value || enableCheckBoxDtlLock.Enabled != value)
                {
                    _enablingAllowed = value;
                    // ExecuteUpdates reads the field when it runs, so it applies the latest stored
                    // value.
                    Threading.ExecuteAction(ExecuteUpdates, this);
                }
            }
        }

        /// <summary>
        /// Every public getter and setter calls this first and throws ObjectDisposedException after
        /// disposal.
        /// </summary>
        void CheckDisposedStatus()
        {
            if (IsDisposed)
            {
                throw new ObjectDisposedException(GetType().Name);
            }
        }

        void ExecuteUpdates()
        {
            enableCheckBoxDtlLock.Enabled = _enablingAllowed;
        }

        void EnableCheckBoxCheckChangedEvent(object sender, EventArgs e)
        {
            InvokeFeatureEnabledChanged  ();
        }

        void InvokeFeatureEnabledChanged()
        {
            // The sender is this control, not the check box, so handlers can read FeatureEnabled
            // from it.
            FeatureEnabledChanged?.Invoke(this, new EventArgs());
        }
    }
}
