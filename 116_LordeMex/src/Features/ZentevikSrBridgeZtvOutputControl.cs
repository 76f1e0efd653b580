/*
 * Lets a user pick a curve from a combo box and, when the entry keyed 0xFF is chosen, edit a table
 * of 19 points, each an input voltage paired with a dim level held in two numeric controls.
 * Callers first fill the combo box with InitializeZtvCurveSelectionComboBox and set the numeric
 * ranges with InitializeUserSpecifiedCurveDefaults, then read and write the selection, the points,
 * status borders and status messages through properties. Most setters hand their control writes to
 * Utility.Threading.ExecuteAction, and ExecuteUpdates recomputes enabled and visible state after
 * selection or permission changes. Control events become the ZtvCurveSelectionChanged and
 * UserSpecifiedCurveChanged events, both muted while SuspendEvents is in effect.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace LordeMex.Features
{
    public partial class ZentevikSrBridgeZtvOutputControl : UserControl
    {
        #region Constants

        /// <summary>
        /// Selection key that makes ExecuteUpdates show the user specified curve group; only a
        /// combo box entry whose byte key is exactly this value reveals it.
        /// </summary>
        private const byte USER_SPECIFIED_CURVE = 0xFF;

        #endregion // Constants

        #region Member Variables

        /// <summary>
        /// Wraps the combo box so a status message can be attached to it;
        /// ZtvCurveSelectionStatusMessage reads and writes through this object.
        /// </summary>
        private readonly ZentevikStatusDecorator _ztvCurveSelectionDecorator;
        /// <summary>
        /// Wraps the group box in the same way; UserSpecifiedCurveStatusMessage reads and writes
        /// its message here.
        /// </summary>
        private readonly ZentevikStatusDecorator _ztvUserSpecifiedCurveDecorator;

        /// <summary>
        /// While true, both raise methods return without invoking their event; events that arise
        /// meanwhile are dropped, not queued, and ResumeEvents does not replay them. Enabled state
        /// and visibility still update.
        /// </summary>
        private bool _suspendEvents;

        /// <summary>
        /// Last status passed to the UserSpecifiedCurveStatus setter, which skips the UI write when
        /// the new value equals it. It starts at the enum's default value, so a first assignment of
        /// that value does nothing, while the getter reads the group box itself.
        /// </summary>
        private BorderStatus _uscStatus;

        /// <summary>
        /// Last message passed to the UserSpecifiedCurveStatusMessage setter; it starts null, so
        /// assigning null first is skipped.
        /// </summary>
        private string _uscStatusMessage;

        /// <summary>
        /// Last voltage (Key) and dim level (Value) written through UserSpecifiedCurve0; fields 1
        /// to 18 do the same for their rows. The setter compares against this copy rather than the
        /// controls, so values typed by the user are not reflected here, while the getter reads the
        /// controls.
        /// </summary>
        private KeyValuePair<double, int> _userSpecifiedCurve0;
        private KeyValuePair<double, int> _userSpecifiedCurve1;
        private KeyValuePair<double, int> _userSpecifiedCurve2;
        private KeyValuePair<double, int> _userSpecifiedCurve3;
        private KeyValuePair<double, int> _userSpecifiedCurve4;
        private KeyValuePair<double, int> _userSpecifiedCurve5;
        private KeyValuePair<double, int> _userSpecifiedCurve6;
        private KeyValuePair<double, int> _userSpecifiedCurve7;
        private KeyValuePair<double, int> _userSpecifiedCurve8;
        private KeyValuePair<double, int> _userSpecifiedCurve9;
        private KeyValuePair<double, int> _userSpecifiedCurve10;
        private KeyValuePair<double, int> _userSpecifiedCurve11;
        private KeyValuePair<double, int> _userSpecifiedCurve12;
        private KeyValuePair<double, int> _userSpecifiedCurve13;
        private KeyValuePair<double, int> _userSpecifiedCurve14;
        private KeyValuePair<double, int> _userSpecifiedCurve15;
        private KeyValuePair<double, int> _userSpecifiedCurve16;
        private KeyValuePair<double, int> _userSpecifiedCurve17;
        private KeyValuePair<double, int> _userSpecifiedCurve18;

        /// <summary>
        /// Starts true, so the combo box and the group box are enabled until a caller sets
        /// ConfiguringAllowed to false.
        /// </summary>
        private bool _configuringAllowed = true;

        #endregion // Member Variables

        #region Constructor

        public ZentevikSrBridgeZtvOutputControl()
        {
            // Must run first: the decorators below wrap the combo box and group box that this
            // creates.
            InitializeComponent();

            _ztvCurveSelectionDecorator = new ZentevikStatusDecorator(cboZtvCurveSelection);
            _ztvUserSpecifiedCurveDecorator = new ZentevikStatusDecorator(grpUserSpecifiedCurve);

            // With no data source yet the combo box has no selected value, so this hides the curve
            // group until an entry keyed 0xFF is selected.
            ExecuteUpdates();
        }

        #endregion

        #region Events
        /// <summary>
        /// Raised after ExecuteUpdates has applied the new enabled and visible state, so handlers
        /// see the group already shown or hidden for the new selection.
        /// </summary>
        public event EventHandler ZtvCurveSelectionChanged;

        /// <summary>
        /// The argument carries the Name of the numeric control that changed, such as
        /// "nudInputVoltage3", not the name of the UserSpecifiedCurve property.
        /// </summary>
        public event EventHandler<PropertyEventArgs> UserSpecifiedCurveChanged;

        #endregion // Events

        #region Properties

        /// <summary>
        /// The getter throws IndexOutOfRangeException when nothing is selected; the setter falls
        /// back to the first entry when the byte is not in the list.
        /// </summary>
        public byte ZtvCurveSelection
        {
            get
            {
                CheckDisposedStatus();

                return GetZtvCurveSelectionComboBoxValue();
            }

            set
            {
                CheckDisposedStatus();

                Utility.Threading.ExecuteAction(() => SetZtvCurveSelectionComboBoxValue(value), this);

                // Queued explicitly so enabled and visible state are refreshed even when the
                // already selected value is set again and no selection change occurs.
                Utility.Threading.ExecuteAction(ExecuteUpdates, this);
            }
        }

        public BorderStatus ZtvCurveSelectionStatus
        {
            get
            {
                CheckDisposedStatus();

                return cboZtvCurveSelection.WidgetStatus;
            }

            set
            {
                CheckDisposedStatus();

                // Unlike UserSpecifiedCurveStatus, this writes the widget directly, with no change
                // check and no ExecuteAction.
                cboZtvCurveSelection.WidgetStatus = value;
            }
        }

        public string ZtvCurveSelectionStatusMessage
        {
            get
            {
                CheckDisposedStatus();

                return _ztvCurveSelectionDecorator.StatusMessage;
            }
            set
            {
                CheckDisposedStatus();

                _ztvCurveSelectionDecorator.StatusMessage = value;
            }
        }

        public BorderStatus UserSpecifiedCurveStatus
        {
            get
            {
                CheckDisposedStatus();

                return grpUserSpecifiedCurve.WidgetStatus;
            }

            set
            {
                CheckDisposedStatus();

                // When the value differs from the cached one, the cache is updated at once and
                // only the widget write is handed to ExecuteAction.
                if (_uscStatus != value)
                {
                    _uscStatus = value;

                    Utility.Threading.ExecuteAction(() =>
                    {
                        grpUserSpecifiedCurve.WidgetStatus = value;
                    }, this);
                }
            }
        }

        public string UserSpecifiedCurveStatusMessage
        {
            get
            {
                CheckDisposedStatus();

                return _ztvUserSpecifiedCurveDecorator.StatusMessage;
            }
            set
            {
                CheckDisposedStatus();

                if (_uscStatusMessage != value)
                {
                    _uscStatusMessage = value;

                    Utility.Threading.ExecuteAction(() =>
                    {
                        _ztvUserSpecifiedCurveDecorator.StatusMessage = value;
                    }, this);
                }
            }
        }

        /// <summary>
        /// Key is the input voltage and Value the dim level, read from the row's two controls;
        /// Convert.ToInt32 rounds the decimal dim level to the nearest integer with halves to even,
        /// so 40.5 gives 40.
        /// </summary>
        public KeyValuePair<double, int> UserSpecifiedCurve0
        {
            get
            {
                CheckDisposedStatus();

                return new KeyValuePair<double, int>(Convert.ToDouble(nudInputVoltage0.Value), Convert.ToInt32(nudDimlevel0.Value));
            }

            set
            {
                CheckDisposedStatus();

                // Passes this row's cache field and its two controls; the setters of rows 1 to 18
                // follow the same pattern with their own fields and controls.
                SetUserSpecifiedCurve(value, ref _userSpecifiedCurve0, nudInputVoltage0, nudDimlevel0);
            }
        }

        public KeyValuePair<double, int> UserSpecifiedCurve1
        {
            get
            {
                CheckDisposedStatus();

                return new KeyValuePair<double, int>(Convert.ToDouble(nudInputVoltage1.Value), Convert.ToInt32(nudDimlevel1.Value));
            }

            set
            {
                CheckDisposedStatus();

                SetUserSpecifiedCurve(value, ref _userSpecifiedCurve1, nudInputVoltage1, nudDimlevel1);
            }
        }

        public KeyValuePair<double, int> UserSpecifiedCurve2
        {
            get
            {
                CheckDisposedStatus();

                return new KeyValuePair<double, int>(Convert.ToDouble(nudInputVoltage2.Value), Convert.ToInt32(nudDimlevel2.Value));
            }

            set
            {
                CheckDisposedStatus();

                SetUserSpecifiedCurve(value, ref _userSpecifiedCurve2, nudInputVoltage2, nudDimlevel2);
            }
        }

        public KeyValuePair<double, int> UserSpecifiedCurve3
        {
            get
            {
                CheckDisposedStatus();

                return new KeyValuePair<double, int>(Convert.ToDouble(nudInputVoltage3.Value), Convert.ToInt32(nudDimlevel3.Value));
            }

            set
            {
                CheckDisposedStatus();

                SetUserSpecifiedCurve(value, ref _userSpecifiedCurve3, nudInputVoltage3, nudDimlevel3);
            }
        }

        public KeyValuePair<double, int> UserSpecifiedCurve4
        {
            get
            {
                CheckDisposedStatus();

                return new KeyValuePair<double, int>(Convert.ToDouble(nudInputVoltage4.Value), Convert.ToInt32(nudDimlevel4.Value));
            }

            set
            {
                CheckDisposedStatus();

                SetUserSpecifiedCurve(value, ref _userSpecifiedCurve4, nudInputVoltage4, nudDimlevel4);
            }
        }

        public KeyValuePair<double, int> UserSpecifiedCurve5
        {
            get
            {
                CheckDisposedStatus();

                return new KeyValuePair<double, int>(Convert.ToDouble(nudInputVoltage5.Value), Convert.ToInt32(nudDimlevel5.Value));
            }

            set
            {
                CheckDisposedStatus();

                SetUserSpecifiedCurve(value, ref _userSpecifiedCurve5, nudInputVoltage5, nudDimlevel5);
            }
        }

        public KeyValuePair<double, int> UserSpecifiedCurve6
        {
            get
            {
                CheckDisposedStatus();

                return new KeyValuePair<double, int>(Convert.ToDouble(nudInputVoltage6.Value), Convert.ToInt32(nudDimlevel6.Value));
            }

            set
            {
                CheckDisposedStatus();

                SetUserSpecifiedCurve(value, ref _userSpecifiedCurve6, nudInputVoltage6, nudDimlevel6);
            }
        }

        public KeyValuePair<double, int> UserSpecifiedCurve7
        {
            get
            {
                CheckDisposedStatus();

                return new KeyValuePair<double, int>(Convert.ToDouble(nudInputVoltage7.Value), Convert.ToInt32(nudDimlevel7.Value));
            }

            set
            {
                CheckDisposedStatus();

                SetUserSpecifiedCurve(value, ref _userSpecifiedCurve7, nudInputVoltage7, nudDimlevel7);
            }
        }

        public KeyValuePair<double, int> UserSpecifiedCurve8
        {
            get
            {
                CheckDisposedStatus();

                return new KeyValuePair<double, int>(Convert.ToDouble(nudInputVoltage8.Value), Convert.ToInt32(nudDimlevel8.Value));
            }

            set
            {
                CheckDisposedStatus();

                SetUserSpecifiedCurve(value, ref _userSpecifiedCurve8, nudInputVoltage8, nudDimlevel8);
            }
        }

        public KeyValuePair<double, int> UserSpecifiedCurve9
        {
            get
            {
                CheckDisposedStatus();

                return new KeyValuePair<double, int>(Convert.ToDouble(nudInputVoltage9.Value), Convert.ToInt32(nudDimlevel9.Value));
            }

            set
            {
                CheckDisposedStatus();

                SetUserSpecifiedCurve(value, ref _userSpecifiedCurve9, nudInputVoltage9, nudDimlevel9);
            }
        }

        public KeyValuePair<double, int> UserSpecifiedCurve10
        {
            get
            {
                CheckDisposedStatus();

                return new KeyValuePair<double, int>(Convert.ToDouble(nudInputVoltage10.Value), Convert.ToInt32(nudDimlevel10.Value));
            }

            set
            {
                CheckDisposedStatus();

                SetUserSpecifiedCurve(value, ref _userSpecifiedCurve10, nudInputVoltage10, nudDimlevel10);
            }
        }

        public KeyValuePair<double, int> UserSpecifiedCurve11
        {
            get
            {
                CheckDisposedStatus();

                return new KeyValuePair<double, int>(Convert.ToDouble(nudInputVoltage11.Value), Convert.ToInt32(nudDimlevel11.Value));
            }

            set
            {
                CheckDisposedStatus();

                SetUserSpecifiedCurve(value, ref _userSpecifiedCurve11, nudInputVoltage11, nudDimlevel11);
            }
        }

        public KeyValuePair<double, int> UserSpecifiedCurve12
        {
            get
            {
                CheckDisposedStatus();

                return new KeyValuePair<double, int>(Convert.ToDouble(nudInputVoltage12.Value), Convert.ToInt32(nudDimlevel12.Value));
            }

            set
            {
                CheckDisposedStatus();

                SetUserSpecifiedCurve(value, ref _userSpecifiedCurve12, nudInputVoltage12, nudDimlevel12);
            }
        }

        public KeyValuePair<double, int> UserSpecifiedCurve13
        {
            get
            {
                CheckDisposedStatus();

                return new KeyValuePair<double, int>(Convert.ToDouble(nudInputVoltage13.Value), Convert.ToInt32(nudDimlevel13.Value));
            }

            set
            {
                CheckDisposedStatus();

                SetUserSpecifiedCurve(value, ref _userSpecifiedCurve13, nudInputVoltage13, nudDimlevel13);
            }
        }

        public KeyValuePair<double, int> UserSpecifiedCurve14
        {
            get
            {
                CheckDisposedStatus();

                return new KeyValuePair<double, int>(Convert.ToDouble(nudInputVoltage14.Value), Convert.ToInt32(nudDimlevel14.Value));
            }

            set
            {
                CheckDisposedStatus();

                SetUserSpecifiedCurve(value, ref _userSpecifiedCurve14, nudInputVoltage14, nudDimlevel14);
            }
        }

        public KeyValuePair<double, int> UserSpecifiedCurve15
        {
            get
            {
                CheckDisposedStatus();

                return new KeyValuePair<double, int>(Convert.ToDouble(nudInputVoltage15.Value), Convert.ToInt32(nudDimlevel15.Value));
            }

            set
            {
                CheckDisposedStatus();

                SetUserSpecifiedCurve(value, ref _userSpecifiedCurve15, nudInputVoltage15, nudDimlevel15);
            }
        }

        public KeyValuePair<double, int> UserSpecifiedCurve16
        {
            get
            {
                CheckDisposedStatus();

                return new KeyValuePair<double, int>(Convert.ToDouble(nudInputVoltage16.Value), Convert.ToInt32(nudDimlevel16.Value));
            }

            set
            {
                CheckDisposedStatus();

                SetUserSpecifiedCurve(value, ref _userSpecifiedCurve16, nudInputVoltage16, nudDimlevel16);
            }
        }

        public KeyValuePair<double, int> UserSpecifiedCurve17
        {
            get
            {
                CheckDisposedStatus();

                return new KeyValuePair<double, int>(Convert.ToDouble(nudInputVoltage17.Value), Convert.ToInt32(nudDimlevel17.Value));
            }

            set
            {
                CheckDisposedStatus();

                SetUserSpecifiedCurve(value, ref _userSpecifiedCurve17, nudInputVoltage17, nudDimlevel17);
            }
        }

        public KeyValuePair<double, int> UserSpecifiedCurve18
        {
            get
            {
                CheckDisposedStatus();

                return new KeyValuePair<double, int>(Convert.ToDouble(nudInputVoltage18.Value), Convert.ToInt32(nudDimlevel18.Value));
            }

            set
            {
                CheckDisposedStatus();

                SetUserSpecifiedCurve(value, ref _userSpecifiedCurve18, nudInputVoltage18, nudDimlevel18);
            }
        }

        /// <summary>
        /// Assigning a different value reruns ExecuteUpdates, which enables or disables both the
        /// combo box and the group box; assigning the current value does nothing.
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

                if (_configuringAllowed != value)
                {
                    _configuringAllowed = value;

                    Utility.Threading.ExecuteAction(ExecuteUpdates, this);
                }
            }
        }

        #endregion // Properties

        #region Methods

        /// <summary>
        /// Walks every descendant control and sets ranges by name: names containing "Dimlevel" get
        /// the dim level range, names containing "InputVoltage" get the voltage range with one
        /// decimal place and a 0.1 step. For example, voltage bounds 0 and 10 allow 0.0, 0.1 up to
        /// 10.0, which is 101 values.
        /// </summary>
        public void InitializeUserSpecifiedCurveDefaults(int minDimLevel, int maxDimLevel, int minInputVoltage, int maxInputVoltage)
        {
            LoopThroughAllControls(this, c =>
            {
                // An exact type check is used, so subclasses of ZentevikNumericUpDown are skipped.
                if (c.GetType() == typeof(ZentevikNumericUpDown))
                {
                    if (c.Name.Contains("Dimlevel"))
                    {
                        if (c is ZentevikNumericUpDown dlPNud)
                        {
                            dlPNud.Minimum = minDimLevel;

                            dlPNud.Maximum = maxDimLevel;
                        }
                    }
                    else if (c.Name.Contains("InputVoltage"))
                    {
                        if (c is ZentevikNumericUpDown ivPNud)
                        {
                            ivPNud.Minimum = minInputVoltage;

                            ivPNud.Maximum = maxInputVoltage;

                            ivPNud.DecimalPlaces = 1;

                            // The double 0.1 becomes the decimal 0.1, so each arrow press moves
                            // the voltage by one tenth.
                            ivPNud.Increment = new decimal(.1);
                        }
                    }
                }
            });
        }

        /// <summary>
        /// Only sets a flag that both raise methods check; calls do not nest, so one ResumeEvents
        /// undoes any number of SuspendEvents calls.
        /// </summary>
        public void SuspendEvents()
        {
            CheckDisposedStatus();

            _suspendEvents = true;
        }

        public void ResumeEvents()
        {
            CheckDisposedStatus();

            _suspendEvents = false;
        }

        /// <summary>
        /// Binds a list of KeyValuePair&lt;byte, string&gt; with Key as value and Value as display
        /// text, so SelectedValue is a boxed byte that the getter unboxes and ExecuteUpdates
        /// compares with 0xFF. An empty dictionary makes First throw InvalidOperationException.
        /// This must run before the ZtvCurveSelection setter, which casts DataSource to this list
        /// type.
        /// </summary>
        public void InitializeZtvCurveSelectionComboBox(Dictionary<byte, string> curves)
        {
            cboZtvCurveSelection.DataSource = curves.ToList();

            cboZtvCurveSelection.ValueMember = "Key";

            cboZtvCurveSelection.DisplayMember = "Value";

            // Selects the first key in the dictionary's enumeration order; if the selected index
            // changes, the change passes through ZtvCurveSelectionChangedEvent, so call
            // SuspendEvents first to keep it from reaching subscribers.
            cboZtvCurveSelection.SelectedValue = curves.First().Key;
        }

        /// <summary>
        /// SelectedIndex is -1 when nothing is selected, for example before the combo box has been
        /// filled; then an exception is thrown rather than a default byte returned.
        /// </summary>
        protected byte GetZtvCurveSelectionComboBoxValue()
        {
            if (cboZtvCurveSelection.SelectedIndex > -1)
            {
                return (byte)cboZtvCurveSelection.SelectedValue;
            }

            throw new IndexOutOfRangeException("No item was selected");
        }

        /// <summary>
        /// Example: with keys 0x00 and 0xFF, passing 0x05 selects 0x00 and hides the group, while
        /// passing 0xFF shows it. Without a data source the cast yields null and Any throws
        /// ArgumentNullException.
        /// </summary>
        protected void SetZtvCurveSelectionComboBoxValue(byte value)
        {
            if (((List<KeyValuePair<byte, string>>)cboZtvCurveSelection.DataSource).Any(x => x.Key == value))
            {
                cboZtvCurveSelection.SelectedValue = value;
            }
            else
            {
                cboZtvCurveSelection.SelectedValue = ((List<KeyValuePair<byte, string>>)cboZtvCurveSelection.DataSource).First().Key;
            }
        }

        /// <summary>
        /// The decorators are disposed before base.Dispose disposes the child controls they wrap.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            _ztvCurveSelectionDecorator.Dispose();

            _ztvUserSpecifiedCurveDecorator.Dispose();

            base.Dispose(disposing);
        }

        #endregion

        #region Private Helpers

        /// <summary>
        /// Depth-first, each control is passed before its own children and the parent itself is
        /// never passed; here the walk reaches the numeric controls through controlLayoutPanel, the
        /// group box and uscLayoutPanel.
        /// </summary>
        private static void LoopThroughAllControls(Control parent, Action<Control> action)
        {
            foreach (Control child in parent.Controls)
            {
                action(child);

                LoopThroughAllControls(child, action);
            }
        }

        /// <summary>
        /// Every public property calls this before touching controls, so use after disposal fails
        /// with ObjectDisposedException naming the runtime type.
        /// </summary>
        private void CheckDisposedStatus()
        {
            if (IsDisposed)
            {
                throw new ObjectDisposedException(GetType().Name);
            }
        }

        /// <summary>
        /// Reads the ConfiguringAllowed property, so this also throws once disposed. Equals is true
        /// only for a boxed byte 0xFF, since equality on a boxed value also compares its type, and
        /// the null check covers a combo box with no selection.
        /// </summary>
        private void ExecuteUpdates()
        {
            cboZtvCurveSelection.Enabled = ConfiguringAllowed;
            grpUserSpecifiedCurve.Enabled = ConfiguringAllowed;
            grpUserSpecifiedCurve.Visible = cboZtvCurveSelection.SelectedValue != null
                                            && cboZtvCurveSelection.SelectedValue.Equals(USER_SPECIFIED_CURVE);
        }

        /// <summary>
        /// Example: cache (0, 0) and new value (2.5, 40): the voltage differs, so the cache becomes
        /// (2.5, 0) and the voltage control is set to 2.5; then 40 differs from 0, so the cache
        /// becomes (2.5, 40) and the dim level control is set to 40.
        /// </summary>
        private void SetUserSpecifiedCurve(KeyValuePair<double,int> valueToSet, ref KeyValuePair<double, int> variableToStore, ZentevikNumericUpDown nudInputVoltage, ZentevikNumericUpDown nudDimLevel)
        {
            // double.Epsilon is the smallest positive double, so any nonzero difference counts as
            // a change; the cache is updated at once while the control write is deferred.
            if (Math.Abs(variableToStore.Key - valueToSet.Key) > double.Epsilon)
            {
                variableToStore = new KeyValuePair<double, int>(valueToSet.Key, variableToStore.Value);

                Utility.Threading.ExecuteAction(() =>
                {
                    nudInputVoltage.Value = Convert.ToDecimal(valueToSet.Key);
                }, this);
            }

            // Compared exactly, so voltage and dim level are written independently and an
            // unchanged half causes no control write.
            if (variableToStore.Value != valueToSet.Value)
            {
                variableToStore = new KeyValuePair<double, int>(variableToStore.Key, valueToSet.Value);

                Utility.Threading.ExecuteAction(() =>
                {
                    nudDimLevel.Value = Convert.ToDecimal(valueToSet.Value);
                }, this);
            }
        }
        #endregion // Private Helpers
        #region Event Handlers

        /// <summary>
        /// Runs for user and programmatic selection changes alike, and ExecuteUpdates still runs
        /// while events are suspended.
        /// </summary>
        private void ZtvCurveSelectionChangedEvent(object sender, EventArgs e)
        {
            ExecuteUpdates();

            InvokeZtvCurveSelectionChanged();
        }

        /// <summary>
        /// All 38 numeric controls share this handler; the sender's Name identifies the row and
        /// column, and any sender that is not a ZentevikNumericUpDown is ignored.
        /// </summary>
        private void UserSpecifiedCurveValueChanged(object sender, EventArgs e)
        {
            if (!(sender is ZentevikNumericUpDown valueChangedControl))
            {
                return;
            }

            InvokeUserSpecifiedCurveChangedEvent(new PropertyEventArgs(valueChangedControl.Name));
        }

        #endregion // Event Handlers

        #region Callbacks

        private void InvokeUserSpecifiedCurveChangedEvent(PropertyEventArgs e)
        {
            if (_suspendEvents)
            {
                return;
            }

            // With no subscribers the null-conditional call does nothing.
            UserSpecifiedCurveChanged?.Invoke(this, e);
        }

        private void InvokeZtvCurveSelectionChanged()
        {
            if (_suspendEvents)
            {
                return;
            }

            // A fresh EventArgs is passed on each raise; with no subscribers nothing happens.
            ZtvCurveSelectionChanged?.Invoke(this, new EventArgs());
        }

        #endregion

    }
}
