using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Utility;

namespace LordeMex.Features
{
    /// <summary>
    /// UserControl class for the implementation of Zentevik GUI widgets for the FCC/RED 
    /// feature.
    /// </summary>
    public partial class ZentevikFccRedControl : UserControl
    {
        /// <summary>
        /// There is one decorator per input that has a status, and the labels have none. They are
        /// readonly because they are created once and disposed with the control.
        /// </summary>
        private readonly ZentevikStatusDecorator _decoratorChkStateEnabled;
        private readonly ZentevikStatusDecorator _decoratorCboTestId;
        private readonly ZentevikStatusDecorator _decoratorCboInterface;
        private readonly ZentevikStatusDecorator _decoratorCboChannel;
        private readonly ZentevikStatusDecorator _decoratorSlrLightLevel;

        /// <summary>
        /// Only the five public Changed events check this flag. The child controls still change and
        /// still raise their own events, and status and message setters are unaffected.
        /// </summary>
        private bool _holdEvents;
        private List<int> _testMaskIds;
        private Dictionary<int, string> _wirelessInterfaces;
        private Dictionary<int, string> _channels;

        #region Events

        /// <summary>
        /// These events carry no data. Handlers read the matching property, such as TestId after
        /// ChangedTestId.
        /// </summary>
        public event EventHandler ChangedStateEnabled;
        public event EventHandler ChangedTestId;
        public event EventHandler ChangedInterface;
        public event EventHandler ChangedChannel;
        public event EventHandler ChangedLightLevel;

        #endregion // Events

        #region Constructor/Destructor

        /// <summary>
        /// Standard initialization constructor.
        /// </summary>
        public ZentevikFccRedControl()
        {
            // The designer controls must exist before ConfigureControls and the decorators touch
            // them. The decorators wrap these exact instances.
            InitializeComponent();
            ConfigureControls();

            // The collections start empty rather than null, so the getters return a usable
            // collection before any caller assigns one. Nothing is bound to the combo boxes until
            // a setter runs.
            _testMaskIds = new List<int>();
            _wirelessInterfaces = new Dictionary<int, string>();
            _channels = new Dictionary<int, string>();

            // Each decorator is tied to one input and holds that input's status message. The
            // border status itself lives on the widget's WidgetStatus.
            _decoratorChkStateEnabled = new ZentevikStatusDecorator(chkStateEnabled);
            _decoratorCboTestId = new ZentevikStatusDecorator(cboTestId);
            _decoratorCboInterface = new ZentevikStatusDecorator(cboInterface);
            _decoratorCboChannel = new ZentevikStatusDecorator(cboChannel);
            _decoratorSlrLightLevel = new ZentevikStatusDecorator(slrLightLevel);
        }

        /// <summary>
        /// Release any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.components?.Dispose();
            }

            // The decorators are created in the constructor and owned by this control, so they are
            // released here along with the child controls.
            _decoratorCboTestId.Dispose();
            _decoratorCboChannel.Dispose();
            _decoratorCboInterface.Dispose();
            _decoratorChkStateEnabled.Dispose();
            _decoratorSlrLightLevel.Dispose();

            base.Dispose(disposing);
        }

        #endregion // Constructor/Destructor

        #region Properties

        /// <summary>
        /// List of test masks that will fill the drop down.
        /// </summary>
        public List<int> TestMaskIds
        {
            get
            {
                // Every public member checks this first, so any access after disposal throws
                // ObjectDisposedException instead of touching released controls.
                CheckDisposedStatus();
                return _testMaskIds;
            }

            set
            {
                CheckDisposedStatus();
                // Only a different list instance triggers a rebind. Changing the current list in
                // place, or assigning the same instance again, leaves the drop-down showing the
                // old contents.
                if (!ReferenceEquals(_testMaskIds, value))
                {
                    _testMaskIds = value;
                    // The control update goes through Threading.ExecuteAction so the setter can be
                    // called from a non-UI thread. The field itself is assigned on the calling
                    // thread first.
                    Threading.ExecuteAction(() =>
                    {
                        cboTestId.DataSource = _testMaskIds;
                    }, this);
                }
            }
        }

        /// <summary>
        /// List of wireless interfaces that will fill the drop down.
        /// </summary>
        public Dictionary<int, string> WirelessInterfaces
        {
            get
            {
                CheckDisposedStatus();
                return _wirelessInterfaces;
            }

            set
            {
                CheckDisposedStatus();
                if (!ReferenceEquals(_wirelessInterfaces, value))
                {
                    _wirelessInterfaces = value;
                    Threading.ExecuteAction(() =>
                    {
                        // The dictionary is wrapped in a BindingSource so each item is a
                        // KeyValuePair. With DisplayMember "Value" and ValueMember "Key" from
                        // ConfigureControls, the user sees the name and SelectedValue holds the
                        // int key. For example, {3, "Wi-Fi"} displays "Wi-Fi" and Interface
                        // returns 3.
                        cboInterface.DataSource = new BindingSource(_wirelessInterfaces, null);
                    }, this);
                }
            }
        }

        /// <summary>
        /// List of wireless channels that will fill the drop down.
        /// </summary>
        public Dictionary<int, string> Channels
        {
            get
            {
                CheckDisposedStatus();
                return _channels;
            }

            set
            {
                CheckDisposedStatus();
                if (!ReferenceEquals(_channels, value))
                {
                    _channels = value;
                    Threading.ExecuteAction(() =>
                    {
                        cboChannel.DataSource = new BindingSource(_channels, null);
                    }, this);
                }
            }
        }

        /// <summary>
        /// Value representing whether or not the tester is enabled.
        /// </summary>
        public bool StateEnabled
        {
            get
            {
                CheckDisposedStatus();
                // Getters read the child controls directly without going through ExecuteAction.
                return chkStateEnabled.Checked;
            }
            set
            {
                CheckDisposedStatus();
                // The state setter does not compare with the current value. Whether the check box
                // raises CheckChangedEvent for an unchanged value depends on ZentevikCheckBox.
                Threading.ExecuteAction(() =>
                {
                    chkStateEnabled.Checked = value;
                }, this);
            }
        }

        /// <summary>
        /// Property to represent the Status of the tester check box.
        /// </summary>
        public BorderStatus StateEnabledStatus
        {
            get
            {
                CheckDisposedStatus();
                return chkStateEnabled.WidgetStatus;
            }
            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(() =>
                {
                    chkStateEnabled.WidgetStatus = value;
                }, this);
            }
        }

        /// <summary>
        /// Property to represent the tester status message of the tester enabled check box.
        /// </summary>
        public string StateEnabledMessage
        {
            get
            {
                CheckDisposedStatus();
                return _decoratorChkStateEnabled.StatusMessage;
            }
            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(() =>
                {
                    _decoratorChkStateEnabled.StatusMessage = value;
                }, this);
            }
        }

        /// <summary>
        /// Value representing the test mask.
        /// </summary>
        public int TestId
        {
            get
            {
                CheckDisposedStatus();
                // -1 stands for "nothing selected", such as an empty or unbound list. Callers must
                // treat -1 as no test id, not as a real id.
                if (cboTestId.SelectedValue == null)
                {
                    return -1;
                }
                // With no ValueMember, SelectedValue is the int item itself, and it is
                // round-tripped through ToString. A value of 12 in the list reads back as 12.
                return int.Parse(cboTestId.SelectedValue.ToString());
            }
            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(() =>
                {
                    // The index is looked up in the cached list because cboTestId is bound to a
                    // plain List<int> with no ValueMember. If the id is not in the list, IndexOf
                    // gives -1, which clears the selection instead of throwing.
                    cboTestId.SelectedIndex = _testMaskIds.IndexOf(value);
                }, this);
            }
        }

        /// <summary>
        /// Property to represent the Status of the test mask input.
        /// </summary>
        public BorderStatus TestIdStatus
        {
            get
            {
                CheckDisposedStatus();
                return cboTestId.WidgetStatus;
            }
            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(() =>
                {
                    cboTestId.WidgetStatus = value;
                }, this);
            }
        }

        /// <summary>
        /// Property to represent the status message of the test mask value.
        /// </summary>
        public string TestIdMessage
        {
            get
            {
                CheckDisposedStatus();
                return _decoratorCboTestId.StatusMessage;
            }
            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(() =>
                {
                    _decoratorCboTestId.StatusMessage = value;
                }, this);
            }
        }

        /// <summary>
        /// Value representing the current wireless interface.
        /// </summary>
        public int Interface
        {
            get
            {
                CheckDisposedStatus();

                // Returns -1 when no interface is selected, matching TestId and Channel. A
                // dictionary key of -1 would be indistinguishable from no selection.
                if (cboInterface.SelectedValue == null)
                {
                    return -1;
                }

                // SelectedValue is the dictionary key because ValueMember is "Key".
                return int.Parse(cboInterface.SelectedValue.ToString());
            }
            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(() =>
                {
                    // The value is matched against dictionary keys, not display names or list
                    // positions.
                    cboInterface.SelectedValue = value;
                }, this);
            }
        }

        /// <summary>
        /// Property to represent the Status of the interface input.
        /// </summary>
        public BorderStatus InterfaceStatus
        {
            get
            {
                CheckDisposedStatus();
                return cboInterface.WidgetStatus;
            }
            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(() =>
                {
                    cboInterface.WidgetStatus = value;
                }, this);
            }
        }

        /// <summary>
        /// Property to represent the status message of the interface value.
        /// </summary>
        public string InterfaceMessage
        {
            get
            {
                CheckDisposedStatus();
                return _decoratorCboInterface.StatusMessage;
            }
            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(() =>
                {
                    _decoratorCboInterface.StatusMessage = value;
                }, this);
            }
        }

        /// <summary>
        /// Value representing the current wireless channel.
        /// </summary>
        public int Channel
        {
            get
            {
                CheckDisposedStatus();
                // Returns -1 when no channel is selected, using the same convention as TestId and
                // Interface.
                if (cboChannel.SelectedValue == null)
                {
                    return -1;
                }
                return int.Parse(cboChannel.SelectedValue.ToString());
            }
            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(() =>
                {
                    cboChannel.SelectedValue = value;
                }, this);
            }
        }

        /// <summary>
        /// Property to represent the Status of the channel input.
        /// </summary>
        public BorderStatus ChannelStatus
        {
            get
            {
                CheckDisposedStatus();
                return cboChannel.WidgetStatus;
            }
            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(() =>
                {
                    cboChannel.WidgetStatus = value;
                }, this);
            }
        }

        /// <summary>
        /// Property to represent the status message of the channel value.
        /// </summary>
        public string ChannelMessage
        {
            get
            {
                CheckDisposedStatus();
                return _decoratorCboChannel.StatusMessage;
            }
            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(() =>
                {
                    _decoratorCboChannel.StatusMessage = value;
                }, this);
            }
        }

        /// <summary>
        /// Value representing the current light level.
        /// </summary>
        public int LightLevel
        {
            get
            {
                CheckDisposedStatus();
                return slrLightLevel.Value;
            }
            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(() =>
                {
                    // The value is passed straight to the slider. Keeping it within LightLevelMin
                    // and LightLevelMax is left to ZentevikSlider.
                    slrLightLevel.Value = value;
                }, this);
            }
        }

        /// <summary>
        /// Property to represent the Status of the light level input.
        /// </summary>
        public BorderStatus LightLevelStatus
        {
            get
            {
                CheckDisposedStatus();
                return slrLightLevel.WidgetStatus;
            }
            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(() =>
                {
                    slrLightLevel.WidgetStatus = value;
                }, this);
            }
        }

        /// <summary>
        /// Property to represent the status message of the light level value.
        /// </summary>
        public string LightLevelMessage
        {
            get
            {
                CheckDisposedStatus();
                return _decoratorSlrLightLevel.StatusMessage;
            }
            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(() =>
                {
                    _decoratorSlrLightLevel.StatusMessage = value;
                }, this);
            }
        }

        /// <summary>
        /// Get or set value for minimum light level
        /// </summary>
        public int LightLevelMin
        {
            get
            {
                CheckDisposedStatus();
                return slrLightLevel.Minimum;
            }
            set
            {
                CheckDisposedStatus();
                // Minimum and Maximum are each forwarded on their own. When both change, the order
                // of the two calls matters if the slider rejects a minimum above its current
                // maximum.
                Threading.ExecuteAction(() =>
                {
                    slrLightLevel.Minimum = value;
                }, this);
            }
        }

        /// <summary>
        /// Get or set value for maximum light level
        /// </summary>
        public int LightLevelMax
        {
            get
            {
                CheckDisposedStatus();
                return slrLightLevel.Maximum;
            }
            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(() =>
                {
                    slrLightLevel.Maximum = value;
                }, this);
            }
        }

        #endregion // Properties

        #region Public Methods

        /// <summary>
        /// This method will suspend all child control events from being fired; used to 
        /// assist with threading.
        /// </summary>
        public void SuspendEvents()
        {
            CheckDisposedStatus();
            // Setting the flag is not marshalled to the UI thread. Suspend and resume around a
            // batch of setter calls so the programmatic changes do not echo back as user changes.
            _holdEvents = true;
        }

        /// <summary>
        /// This method will resume all child control events; used to assist with 
        /// threading.
        /// </summary>
        public void ResumeEvents()
        {
            CheckDisposedStatus();
            _holdEvents = false;
        }

        #endregion // Public Methods

        #region Protected and Private Methods

        /// <summary>
        /// On changed state enabled event.
        /// </summary>
        private void OnChangedStateEnabled()
        {
            // Events raised while suspended are dropped, not queued. ResumeEvents does not replay
            // them, so a caller that needs the final state must read the properties after
            // resuming.
            if (_holdEvents)
            {
                return;
            }
            ChangedStateEnabled?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// On changed test id event.
        /// </summary>
        private void OnChangedTestId()
        {
            if (_holdEvents)
            {
                return;
            }
            ChangedTestId?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// On changed interface event.
        /// </summary>
        private void OnChangedInterface()
        {
            if (_holdEvents)
            {
                return;
            }
            ChangedInterface?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// On changed channel event.
        /// </summary>
        private void OnChangedChannel()
        {
            if (_holdEvents)
            {
                return;
            }
            ChangedChannel?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// On changed light level event.
        /// </summary>
        private void OnChangedLightLevel()
        {
            if (_holdEvents)
            {
                return;
            }
            ChangedLightLevel?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Check to see if the control has been disposed.
        /// </summary>
        private void CheckDisposedStatus()
        {
            // IsDisposed comes from Control and becomes true once Dispose has run.
            if (IsDisposed)
            {
                throw new ObjectDisposedException(GetType().Name);
            }
        }

        #endregion // Protected and Private Methods

        #region Control Change Events

        /// <summary>
        /// Event handler for the state enabled changed event.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void StateEnabledChangedEvent(object sender, EventArgs e)
        {
            OnChangedStateEnabled();
        }

        /// <summary>
        /// Event handler for the test id changed event.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TestIdChangedEvent(object sender, EventArgs e)
        {
            OnChangedTestId();
        }

        /// <summary>
        /// Event handler for the interface changed event.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void InterfaceChangedEvent(object sender, EventArgs e)
        {
            OnChangedInterface();
        }

        /// <summary>
        /// Event handler for the channel changed event.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ChannelChangedEvent(object sender, EventArgs e)
        {
            OnChangedChannel();
        }

        /// <summary>
        /// Event handler for the light level changed event.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LightLevelChangedEvent(object sender, EventArgs e)
        {
            OnChangedLightLevel();
        }

        #endregion // Control Change Events
        /// <summary>
        /// Method that configures internal controls.
        /// </summary>
        private void ConfigureControls()
        {
            // These members must be set before any DataSource is assigned, so the constructor
            // calls this before the dictionary setters can run. Otherwise the combo boxes would
            // display and return whole KeyValuePair items.
            cboInterface.DisplayMember = "Value";
            cboInterface.ValueMember = "Key";
            cboChannel.DisplayMember = "Value";
            cboChannel.ValueMember = "Key";
        }
    }
}
