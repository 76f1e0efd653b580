using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace LordeMex.Features
{
    /// <summary>
    ///     "Custom control"
    /// </summary>
    public partial class ZentevikOsGlbControl : UserControl
    {
        /*
         * Decorators
         */

        private readonly ZentevikStatusDecorator _decoratorEnableOccupancySharing;
        /// <summary>
        /// Each decorator attaches a status message to one widget and is disposed along with this
        /// control.
        /// </summary>
        private readonly ZentevikStatusDecorator _decoratorGroupLightBehavior;

        /*
         * General fields
         */

        private bool _configuringAllowed = true;
        /// <summary>
        /// While this is true, the Changed* events are not raised.
        /// </summary>
        private bool _suspendEvents;

        /// <summary>
        /// The decorators wrap designer-created widgets, so they must be built after
        /// InitializeComponent.
        /// </summary>
        public ZentevikOsGlbControl()
        {
            InitializeComponent();

            /*
             * Initialize Decorators.
             */

            _decoratorEnableOccupancySharing = new ZentevikStatusDecorator( chkEnableOccupancySharing );
            _decoratorGroupLightBehavior = new ZentevikStatusDecorator( cboGroupLightBehavior );

            /*
             * Set general updatables.
             */

            ExecuteUpdates();
        }

        /*****************************************************
         * Events
         *****************************************************/

        public event EventHandler ChangedOccupancySharingEnabled;

        public event EventHandler ChangedGroupLightBehavior;

        /*****************************************************
         * Public properties
         *****************************************************/

        /// <summary>
        ///     Gets or sets a value indicating whether occupancy sharing is enabled.
        /// </summary>
        public bool OccupancySharingEnabled
        {
            get
            {
                CheckDisposedStatus();

                return chkEnableOccupancySharing.Checked;
            }
            set
            {
                CheckDisposedStatus();

                // Skipping an unchanged value avoids a thread switch and a CheckChangedEvent that
                // would only repeat the current state.
                if( chkEnableOccupancySharing.Checked != value )
                {
                    Utility.Threading.ExecuteAction( () => chkEnableOccupancySharing.Checked = value, this );
                }
            }
        }

        /// <summary>
        ///     Gets or sets the status of the enable occupancy sharing checkbox.
        /// </summary>
        public BorderStatus OccupancySharingEnabledStatus
        {
            get
            {
                CheckDisposedStatus();

                return chkEnableOccupancySharing.WidgetStatus;
            }
            set
            {
                CheckDisposedStatus();

                if( chkEnableOccupancySharing.WidgetStatus != value )
                {
                    Utility.Threading.ExecuteAction( () => chkEnableOccupancySharing.WidgetStatus = value, this );
                }
            }
        }

        /// <summary>
        ///     Gets or sets the status message for enable occupancy sharing checkbox.
        /// </summary>
        public string OccupancySharingEnabledStatusMessage
        {
            get
            {
                CheckDisposedStatus();

                return _decoratorEnableOccupancySharing.StatusMessage;
            }
            set
            {
                CheckDisposedStatus();

                if( _decoratorEnableOccupancySharing.StatusMessage != value )
                {
                    Utility.Threading.ExecuteAction( () => _decoratorEnableOccupancySharing.StatusMessage = value, this );
                }
            }
        }

        /// <summary>
        ///     Gets or sets the selected group light behavior.
        /// </summary>
        public byte GroupLightBehavior
        {
            get
            {
                CheckDisposedStatus();

                if( cboGroupLightBehavior.SelectedIndex > -1 )
                {
                    // SelectedValue holds the boxed byte Key because ValueMember is "Key", so this
                    // cast unboxes straight to byte.
                    return (byte) cboGroupLightBehavior.SelectedValue;
                }

                // With no selection the getter throws rather than returning 0, so 0 is never
                // mistaken for a real value.
                throw new IndexOutOfRangeException( "No item was selected" );
            }
            set
            {
                CheckDisposedStatus();

                // This setter does not compare with the current value first, so every assignment
                // is marshalled, even an unchanged one.
                Utility.Threading.ExecuteAction( () => cboGroupLightBehavior.SelectedValue = value, this );
            }
        }

        /// <summary>
        ///     Gets or sets the status of the group light behavior combo box.
        /// </summary>
        public BorderStatus GroupLightBehaviorStatus
        {
            get
            {
                CheckDisposedStatus();

                return cboGroupLightBehavior.WidgetStatus;
            }
            set
            {
                CheckDisposedStatus();

                if( cboGroupLightBehavior.WidgetStatus != value )
                {
                    Utility.Threading.ExecuteAction( () => cboGroupLightBehavior.WidgetStatus = value, this );
                }
            }
        }

        /// <summary>
        ///     Gets or sets the status message for the group light behavior combo box.
        /// </summary>
        public string GroupLightBehaviorStatusMessage
        {
            get
            {
                CheckDisposedStatus();

                return _decoratorGroupLightBehavior.StatusMessage;
            }
            set
            {
                CheckDisposedStatus();

                if( _decoratorGroupLightBehavior.StatusMessage != value )
                {
                    Utility.Threading.ExecuteAction( () => _decoratorGroupLightBehavior.StatusMessage = value, this );
                }
            }
        }

        /// <summary>
        ///     Gets or sets a indicating whether configuring is allowed.
        /// </summary>
        public bool ConfiguringAllowed
        {
            get
            {
                CheckDisposedStatus();

                return _configuringAllowed;
            }
            set
            {
                CheckDisposedStatus();

                if( _configuringAllowed != value )
                {
                    // The field is updated before the marshalled calls so that ExecuteUpdates
                    // reads the new value through ConfiguringAllowed.
                    _configuringAllowed = value;
                    // Both the panel and each widget are switched, so a widget is enabled only
                    // when both allow it.
                    Utility.Threading.ExecuteAction( () => tlpMain.Enabled = value, this );
                    Utility.Threading.ExecuteAction( ExecuteUpdates, this );
                }
            }
        }
        /*****************************************************
         * Public functions
         *****************************************************/

        /// <summary>
        ///     Suspends the triggering of the Changing* events.
        /// </summary>
        public void SuspendEvents()
        {
            CheckDisposedStatus();

            // This is a plain flag, not a counter. One ResumeEvents call ends every nested
            // SuspendEvents call.
            _suspendEvents = true;
        }

        /// <summary>
        ///     Resumes the triggering of the Changing* events.
        /// </summary>
        public void ResumeEvents()
        {
            CheckDisposedStatus();

            _suspendEvents = false;
        }

        /**
         * Initializes the combo boxes.
         */
        public void InitializeComboBoxes( Dictionary<byte, string> groupLightBehaviors )
        {
            // ValueMember and DisplayMember are set before DataSource so the list binds to the
            // KeyValuePair Key and Value from the start.
            cboGroupLightBehavior.ValueMember = "Key";
            cboGroupLightBehavior.DisplayMember = "Value";
            cboGroupLightBehavior.DataSource = groupLightBehaviors.ToList();
            // Throws if the dictionary is empty. Setting DataSource and then SelectedValue both
            // raise SelectedIndexChanged, so ChangedGroupLightBehavior fires during setup unless
            // SuspendEvents was called first.
            cboGroupLightBehavior.SelectedValue = groupLightBehaviors.First().Key;
        }

        /*****************************************************
         * Override functions
         *****************************************************/

        /// <summary>
        ///     Dispose overrided.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            /*
             * Dispose decorators.
             */

            _decoratorEnableOccupancySharing.Dispose();
            _decoratorGroupLightBehavior.Dispose();

            /*
             * Call the base functions.
             */

            base.Dispose( disposing );
        }

        /*****************************************************
         * Private functions
         *****************************************************/

        /// <summary>
        ///     Checks the disposed status of the component and throws an error, when the component is already disposed.
        /// </summary>
        private void CheckDisposedStatus()
        {
            if( IsDisposed )
            {
                // The message carries the concrete type name, so it stays correct for derived
                // controls.
                throw new ObjectDisposedException( GetType().Name );
            }
        }

        /// <summary>
        ///     Executes all updates related to configuring functions, for example enables/disables widgets.
        /// </summary>
        private void ExecuteUpdates()
        {
            // Reading the property instead of the field also runs the disposed check, so this
            // throws once the control is disposed.
            chkEnableOccupancySharing.Enabled = ConfiguringAllowed;
            cboGroupLightBehavior.Enabled = ConfiguringAllowed;
        }

        /// <summary>
        /// Fire event for ChangedOccupancySharingEnabled.
        /// </summary>
        private void OnOccupancySharingEnabledChanged()
        {
            // Suspension only silences the public events. The widget value itself still changes.
            if( _suspendEvents )
            {
                return;
            }

            ChangedOccupancySharingEnabled?.Invoke( this, EventArgs.Empty );
        }

        /// <summary>
        /// Fire event for ChangedGroupLightBehavior.
        /// </summary>
        private void OnGroupLightBehaviorChanged()
        {
            if( _suspendEvents )
            {
                return;
            }

            ChangedGroupLightBehavior?.Invoke( this, EventArgs.Empty );
        }

        /*****************************************************
         * Events
         *****************************************************/

        private void OccupancySharingEnabledValueChanged( object sender, EventArgs e )
        {
            // This is hooked to CheckChangedEvent in the designer, so it also runs when the
            // OccupancySharingEnabled setter changes the box in code.
            OnOccupancySharingEnabledChanged();
        }

        private void GroupLightBehaviorValueChanged( object sender, EventArgs e )
        {
            // This is hooked to SelectedIndexChanged, so binding a new DataSource also raises it.
            OnGroupLightBehaviorChanged();
        }
    }
}
