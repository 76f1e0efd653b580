/*
 * Wraps the designer-built grid in a UserControl and exposes each setting as a typed property. The
 * grid holds three checkboxes, an occupancy-mode combo box, six sliders and an infinite-prolong
 * checkbox, and most settings also get a status, a status message and, for sliders, bounds. Every
 * public accessor first calls CheckDisposedStatus, and setters hand the widget assignment to
 * Threading.ExecuteAction together with this control. Widget change events reach private handlers,
 * which call On* methods that raise the public Changed events. Setters that change a value or
 * bound detach the relevant handler around their assignment, so their own updates are kept out of
 * those events. ConfiguringAllowed enables or disables the whole grid, and Dispose releases the
 * ten status decorators before the base control.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Utility;

namespace LordeMex.Features
{
    public partial class ZentevikFttOsDh : UserControl
    {
        /// <summary>
        /// One decorator per annotated widget. Each is built in the constructor around its widget,
        /// read and written by the matching *StatusMessage property, and disposed in Dispose. The
        /// infinite prolong checkbox has no decorator and no status message.
        /// </summary>
        private readonly ZentevikStatusDecorator _holdTimeStatusDecorator;
        private readonly ZentevikStatusDecorator _prolongTimeStatusDecorator;
        private readonly ZentevikStatusDecorator _backgroundLightLevelStatusDecorator;
        private readonly ZentevikStatusDecorator _graceFadingStatusDecorator;
        private readonly ZentevikStatusDecorator _occupancyStatusDecorator;
        private readonly ZentevikStatusDecorator _daylightBasedControlStatusDecorator;
        private readonly ZentevikStatusDecorator _ledIndicatorStatusDecorator;
        private readonly ZentevikStatusDecorator _occupancyModeStatusDecorator;
        private readonly ZentevikStatusDecorator _ecoOnLevelStatusDecorator;
        private readonly ZentevikStatusDecorator _fieldTaskLevelDecorator;
        /// <summary>
        /// Starts true, matching a grid that InitializeComponent leaves enabled. Only the
        /// ConfiguringAllowed setter changes it, and UpdateViewState copies it onto
        /// tableLayoutPanel.Enabled.
        /// </summary>
        private bool _configuringAllowed = true;

        /// <summary>
        /// ZentevikFttOsDh class constructor
        /// </summary>
        /// <param name="occupancyModes">Occupancy modes dictionary (key = id, value = name)</param>
        public ZentevikFttOsDh(Dictionary<byte, string> occupancyModes)
        {
            // Must run first: it creates the widgets that the combo setup and every decorator
            // below wrap, so any of those fields used earlier would still be null.
            InitializeComponent();
            // An empty occupancyModes dictionary makes First() inside this call throw, so the
            // constructor stops here and none of the decorators below get assigned.
            InitOccupancyModeComboBox(occupancyModes);
            // Each decorator receives the widget it annotates, and the pairing must match the
            // property that reads its message, e.g. _holdTimeStatusDecorator with slrHoldTime and
            // HoldTimeStatusMessage.
            _holdTimeStatusDecorator = new ZentevikStatusDecorator(slrHoldTime);
            _prolongTimeStatusDecorator = new ZentevikStatusDecorator(slrProlongTime);
            _backgroundLightLevelStatusDecorator = new ZentevikStatusDecorator(slrBackgroundLightLevel);
            _graceFadingStatusDecorator = new ZentevikStatusDecorator(slrGraceFading);
            _occupancyStatusDecorator = new ZentevikStatusDecorator(chkOccupancy);
            _daylightBasedControlStatusDecorator = new ZentevikStatusDecorator(chkDaylightBasedControl);
            _ledIndicatorStatusDecorator = new ZentevikStatusDecorator(chkLedIndicator);
            _occupancyModeStatusDecorator = new ZentevikStatusDecorator(cboOccupancyMode);
            _ecoOnLevelStatusDecorator = new ZentevikStatusDecorator(slrEcoOnLevel);
            _fieldTaskLevelDecorator = new ZentevikStatusDecorator(slrFieldTaskLevel);
        }

        /// <summary>
        /// Each event is raised with this control as sender and an empty EventArgs, so a subscriber
        /// reads the new value from the matching property. They are raised only through the private
        /// widget handlers, which the setters below detach during their own assignments.
        /// </summary>
        public event EventHandler OccupancyChanged;
        public event EventHandler DaylightBasedControlChanged;
        public event EventHandler LedIndicatorChanged;
        public event EventHandler OccupancyModeChanged;
        public event EventHandler FieldTaskLevelChanged;
        public event EventHandler EcoOnLevelChanged;
        public event EventHandler BackgroundLightLevelChanged;
        public event EventHandler HoldTimeChanged;
        public event EventHandler ProlongTimeChanged;
        public event EventHandler ProlongTimeInfiniteChanged;
        public event EventHandler GraceFadingChanged;

        /// <summary>
        /// Gets or sets occupancy
        /// </summary>
        public bool Occupancy
        {
            // Getters read the widget directly and do not go through Threading.ExecuteAction; only
            // setters hand their work to it.
            get
            {
                CheckDisposedStatus();
                return chkOccupancy.Checked;
            }
            set
            {
                CheckDisposedStatus();

                // Detaching before the assignment and reattaching afterwards keeps a
                // CheckChangedEvent raised during the assignment from reaching OccupancyChanged.
                // The DaylightBasedControl and LedIndicator setters repeat this pattern.
                SubscribeToOccupancyCheckedEvent(false);
                Threading.ExecuteAction(() => chkOccupancy.Checked = value, this);
                SubscribeToOccupancyCheckedEvent(true);
            }
        }

        /// <summary>
        /// Gets or sets occupancy status
        /// </summary>
        public BorderStatus OccupancyStatus
        {
            get
            {
                CheckDisposedStatus();
                return chkOccupancy.WidgetStatus;
            }
            set
            {
                CheckDisposedStatus();
                // Status setters only assign WidgetStatus and never detach a handler, since there
                // is no public event for a status change.
                Threading.ExecuteAction(() => chkOccupancy.WidgetStatus = value, this);
            }
        }

        /// <summary>
        /// Gets or sets occupancy status message
        /// </summary>
        public string OccupancyStatusMessage
        {
            get
            {
                CheckDisposedStatus();
                // The message is kept by the decorator created in the constructor, not by the
                // checkbox; every *StatusMessage property reads and writes its own decorator this
                // way.
                return _occupancyStatusDecorator.StatusMessage;
            }
            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(() => _occupancyStatusDecorator.StatusMessage = value, this);
            }
        }

        /// <summary>
        /// Gets or sets daylight based control
        /// </summary>
        public bool DaylightBasedControl
        {
            get
            {
                CheckDisposedStatus();
                return chkDaylightBasedControl.Checked;
            }
            set
            {
                CheckDisposedStatus();

                SubscribeToDaylightBasedControlCheckedEvent(false);
                Threading.ExecuteAction(() => chkDaylightBasedControl.Checked = value, this);
                SubscribeToDaylightBasedControlCheckedEvent(true);
            }
        }

        /// <summary>
        /// Gets or sets daylight based control status
        /// </summary>
        public BorderStatus DaylightBasedControlStatus
        {
            get
            {
                CheckDisposedStatus();
                return chkDaylightBasedControl.WidgetStatus;
            }
            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(() => chkDaylightBasedControl.WidgetStatus = value, this);
            }
        }

        /// <summary>
        /// Gets or sets daylight based control status message
        /// </summary>
        public string DaylightBasedControlStatusMessage
        {
            get
            {
                CheckDisposedStatus();
                return _daylightBasedControlStatusDecorator.StatusMessage;
            }
            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(() => _daylightBasedControlStatusDecorator.StatusMessage = value, this);
            }
        }

        /// <summary>
        /// Gets or sets LED indicator
        /// </summary>
        public bool LedIndicator
        {
            get
            {
                CheckDisposedStatus();
                return chkLedIndicator.Checked;
            }
            set
            {
                CheckDisposedStatus();

                SubscribeToLedIndicatorCheckedEvent(false);
                Threading.ExecuteAction(() => chkLedIndicator.Checked = value, this);
                SubscribeToLedIndicatorCheckedEvent(true);
            }
        }

        /// <summary>
        /// Gets or sets LED indicator status
        /// </summary>
        public BorderStatus LedIndicatorStatus
        {
            get
            {
                CheckDisposedStatus();
                return chkLedIndicator.WidgetStatus;
            }
            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(() => chkLedIndicator.WidgetStatus = value, this);
            }
        }

        /// <summary>
        /// Gets or sets LED indicator status message
        /// </summary>
        public string LedIndicatorStatusMessage
        {
            get
            {
                CheckDisposedStatus();
                return _ledIndicatorStatusDecorator.StatusMessage;
            }
            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(() => _ledIndicatorStatusDecorator.StatusMessage = value, this);
            }
        }

        /// <summary>
        /// Gets or sets occupancy mode
        /// </summary>
        public byte OccupancyMode
        {
            get
            {
                CheckDisposedStatus();
                // With ValueMember set to "Key", SelectedValue holds the boxed byte id of the
                // selected pair, and this cast unboxes it; if SelectedValue were null the cast
                // would throw rather than return 0.
                return (byte)cboOccupancyMode.SelectedValue;
            }
            set
            {
                CheckDisposedStatus();
                // Unlike the other value setters, the detach and reattach of the combo handler
                // happen inside SetOccupancyModeComboBoxValue, so the whole sequence runs inside
                // the action passed to Threading.ExecuteAction.
                Threading.ExecuteAction(() => SetOccupancyModeComboBoxValue(value), this);
            }
        }

        /// <summary>
        /// Gets or sets occupancy mode status
        /// </summary>
        public BorderStatus OccupancyModeStatus
        {
            get
            {
                CheckDisposedStatus();
                return cboOccupancyMode.WidgetStatus;
            }
            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(() => cboOccupancyMode.WidgetStatus = value, this);
            }
        }

        /// <summary>
        /// Gets or sets occupancy mode status message
        /// </summary>
        public string OccupancyModeStatusMessage
        {
            get
            {
                CheckDisposedStatus();
                return _occupancyModeStatusDecorator.StatusMessage;
            }
            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(() => _occupancyModeStatusDecorator.StatusMessage = value, this);
            }
        }

        /// <summary>
        /// Gets or sets field task level
        /// </summary>
        public int FieldTaskLevel
        {
            get
            {
                CheckDisposedStatus();
                return slrFieldTaskLevel.Value;
            }
            set
            {
                CheckDisposedStatus();
                // Returning when the value is unchanged skips the handler detach, the dispatch and
                // the reattach. EcoOnLevel and BackgroundLightLevel do the same, while the hold
                // time, prolong time and grace fading setters always assign.
                if (slrFieldTaskLevel.Value == value) { return; }

                SubscribeToFieldTaskLevelChangeEvent(false);
                Threading.ExecuteAction(() => slrFieldTaskLevel.Value = value, this);
                SubscribeToFieldTaskLevelChangeEvent(true);
            }
        }

        /// <summary>
        /// Gets or sets field task level status
        /// </summary>
        public BorderStatus FieldTaskLevelStatus
        {
            get
            {
                CheckDisposedStatus();
                return slrFieldTaskLevel.WidgetStatus;
            }
            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(() => slrFieldTaskLevel.WidgetStatus = value, this);
            }
        }

        /// <summary>
        /// Gets or sets field task level status message
        /// </summary>
        public string FieldTaskLevelStatusMessage
        {
            get
            {
                CheckDisposedStatus();
                return _fieldTaskLevelDecorator.StatusMessage;
            }
            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(() => _fieldTaskLevelDecorator.StatusMessage = value, this);
            }
        }

        /// <summary>
        /// Gets or sets field task level min value
        /// </summary>
        public int FieldTaskLevelMin
        {
            get
            {
                CheckDisposedStatus();
                return slrFieldTaskLevel.Minimum;
            }
            set
            {
                CheckDisposedStatus();

                // Bound setters use the same detach and reattach as the value setter, so a value
                // change the slider reports while the bound is assigned is not forwarded as
                // FieldTaskLevelChanged.
                SubscribeToFieldTaskLevelChangeEvent(false);
                Threading.ExecuteAction(() => slrFieldTaskLevel.Minimum = value, this);
                SubscribeToFieldTaskLevelChangeEvent(true);
            }
        }

        /// <summary>
        /// Gets or sets field task level max value
        /// </summary>
        public int FieldTaskLevelMax
        {
            get
            {
                CheckDisposedStatus();
                return slrFieldTaskLevel.Maximum;
            }
            set
            {
                CheckDisposedStatus();

                SubscribeToFieldTaskLevelChangeEvent(false);
                Threading.ExecuteAction(() => slrFieldTaskLevel.Maximum = value, this);
                SubscribeToFieldTaskLevelChangeEvent(true);
            }
        }

        /// <summary>
        /// Gets or sets field task level inner min value
        /// </summary>
        public int FieldTaskLevelInnerMin
        {
            get
            {
                CheckDisposedStatus();
                // InnerMinValue is a separate slider property from Minimum; this control only
                // passes it through and does not check it against Minimum or Maximum.
                return slrFieldTaskLevel.InnerMinValue;
            }
            set
            {
                CheckDisposedStatus();

                SubscribeToFieldTaskLevelChangeEvent(false);
                Threading.ExecuteAction(() => slrFieldTaskLevel.InnerMinValue = value, this);
                SubscribeToFieldTaskLevelChangeEvent(true);
            }
        }

        /// <summary>
        /// Gets or sets eco on level
        /// </summary>
        public byte EcoOnLevel
        {
            get
            {
                CheckDisposedStatus();
                // The slider holds an int, and in the default unchecked context this cast keeps
                // only the low eight bits. A slider value of 300 reads back as 44, while values
                // from 0 to 255 come back unchanged.
                return (byte)slrEcoOnLevel.Value;
            }
            set
            {
                CheckDisposedStatus();
                // The byte widens to int for the comparison; a set of 40 against a slider at 40
                // returns here before any handler is detached.
                if (slrEcoOnLevel.Value == value) { return; }

                SubscribeToEcoOnLevelChangeEvent(false);
                Threading.ExecuteAction(() => slrEcoOnLevel.Value = value, this);
                SubscribeToEcoOnLevelChangeEvent(true);
            }
        }

        /// <summary>
        /// Gets or sets eco on level status
        /// </summary>
        public BorderStatus EcoOnLevelStatus
        {
            get
            {
                CheckDisposedStatus();
                return slrEcoOnLevel.WidgetStatus;
            }
            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(() => slrEcoOnLevel.WidgetStatus = value, this);
            }
        }

        /// <summary>
        /// Gets or sets eco on level min value
        /// </summary>
        public int EcoOnLevelMin
        {
            get
            {
                CheckDisposedStatus();
                return slrEcoOnLevel.Minimum;
            }
            set
            {
                CheckDisposedStatus();

                SubscribeToEcoOnLevelChangeEvent(false);
                Threading.ExecuteAction(() => slrEcoOnLevel.Minimum = value, this);
                SubscribeToEcoOnLevelChangeEvent(true);
            }
        }

        /// <summary>
        /// Gets or sets eco on level max value
        /// </summary>
        public int EcoOnLevelMax
        {
            get
            {
                CheckDisposedStatus();
                return slrEcoOnLevel.Maximum;
            }
            set
            {
                CheckDisposedStatus();

                SubscribeToEcoOnLevelChangeEvent(false);
                Threading.ExecuteAction(() => slrEcoOnLevel.Maximum = value, this);
                SubscribeToEcoOnLevelChangeEvent(true);
            }
        }

        /// <summary>
        /// Gets or sets eco on level inner min value
        /// </summary>
        public int EcoOnLevelInnerMin
        {
            get
            {
                CheckDisposedStatus();
                return slrEcoOnLevel.InnerMinValue;
            }
            set
            {
                CheckDisposedStatus();

                SubscribeToEcoOnLevelChangeEvent(false);
                Threading.ExecuteAction(() => slrEcoOnLevel.InnerMinValue = value, this);
                SubscribeToEcoOnLevelChangeEvent(true);
            }
        }

        /// <summary>
        /// Gets or sets eco on level inner max value
        /// </summary>
        public int EcoOnLevelInnerMax
        {
            get
            {
                CheckDisposedStatus();
                // EcoOnLevel exposes both inner bounds, whereas FieldTaskLevel exposes only an
                // inner minimum and BackgroundLightLevel only an inner maximum.
                return slrEcoOnLevel.InnerMaxValue;
            }
            set
            {
                CheckDisposedStatus();

                SubscribeToEcoOnLevelChangeEvent(false);
                Threading.ExecuteAction(() => slrEcoOnLevel.InnerMaxValue = value, this);
                SubscribeToEcoOnLevelChangeEvent(true);
            }
        }

        /// <summary>
        /// Gets or sets eco on level status message
        /// </summary>
        public string EcoOnLevelStatusMessage
        {
            get
            {
                CheckDisposedStatus();
                return _ecoOnLevelStatusDecorator.StatusMessage;
            }
            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(() => _ecoOnLevelStatusDecorator.StatusMessage = value, this);
            }
        }

        /// <summary>
        /// Gets or sets background light level
        /// </summary>
        public int BackgroundLightLevel
        {
            get
            {
                CheckDisposedStatus();
                return slrBackgroundLightLevel.Value;
            }
            set
            {
                CheckDisposedStatus();
                if (slrBackgroundLightLevel.Value == value) { return; }

                SubscribeToBackgroundLightLevelChangeEvent(false);
                Threading.ExecuteAction(() => slrBackgroundLightLevel.Value = value, this);
                SubscribeToBackgroundLightLevelChangeEvent(true);
            }
        }

        /// <summary>
        /// Gets or sets background light level min value
        /// </summary>
        public int BackgroundLightLevelMin
        {
            get
            {
                CheckDisposedStatus();
                return slrBackgroundLightLevel.Minimum;
            }
            set
            {
                CheckDisposedStatus();

                SubscribeToBackgroundLightLevelChangeEvent(false);
                Threading.ExecuteAction(() => slrBackgroundLightLevel.Minimum = value, this);
                SubscribeToBackgroundLightLevelChangeEvent(true);
            }
        }

        /// <summary>
        /// Gets or sets BackgroundLightLevel max value
        /// </summary>
        public int BackgroundLightLevelMax
        {
            get
            {
                CheckDisposedStatus();
                return slrBackgroundLightLevel.Maximum;
            }
            set
            {
                CheckDisposedStatus();

                SubscribeToBackgroundLightLevelChangeEvent(false);
                Threading.ExecuteAction(() => slrBackgroundLightLevel.Maximum = value, this);
                SubscribeToBackgroundLightLevelChangeEvent(true);
            }
        }

        /// <summary>
        /// Gets or sets background light level inner max value
        /// </summary>
        public int BackGroundLightLevelInnerMax
        {
            get
            {
                CheckDisposedStatus();
                return slrBackgroundLightLevel.InnerMaxValue;
            }
            set
            {
                CheckDisposedStatus();

                SubscribeToBackgroundLightLevelChangeEvent(false);
                Threading.ExecuteAction(() => slrBackgroundLightLevel.InnerMaxValue = value, this);
                SubscribeToBackgroundLightLevelChangeEvent(true);
            }
        }

        /// <summary>
        /// Gets or sets background light level status
        /// </summary>
        public BorderStatus BackgroundLightLevelStatus
        {
            get
            {
                CheckDisposedStatus();
                return slrBackgroundLightLevel.WidgetStatus;
            }
            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(() => slrBackgroundLightLevel.WidgetStatus = value, this);
            }
        }

        /// <summary>
        /// Gets or sets background light level status message
        /// </summary>
        public string BackgroundLightLevelStatusMessage
        {
            get
            {
                CheckDisposedStatus();
                return _backgroundLightLevelStatusDecorator.StatusMessage;
            }
            set
            {
                CheckDisposedStatus();
                // As with every status message setter, only the decorator changes; the slider
                // value, bounds and change handler are left untouched.
                Threading.ExecuteAction(() => _backgroundLightLevelStatusDecorator.StatusMessage = value, this);
            }
        }

        /// <summary>
        /// Gets or sets slider - hold time multify factor
        /// </summary>
        public double HoldTimeMultiplyFactor
        {
            get
            {
                CheckDisposedStatus();
                // MultiplyFactorDecimal is the slider's own scaling property; its setter detaches
                // the hold time handler around the assignment, as the value and bound setters do.
                return slrHoldTime.MultiplyFactorDecimal;
            }
            set
            {
                CheckDisposedStatus();

                SubscribeToHoldTimeChangeEvent(false);
                Threading.ExecuteAction(() => slrHoldTime.MultiplyFactorDecimal = value, this);
                SubscribeToHoldTimeChangeEvent(true);
            }
        }


        /// <summary>
        /// Gets or sets hold time
        /// </summary>
        public int HoldTime
        {
            get
            {
                CheckDisposedStatus();
                return slrHoldTime.Value;
            }
            set
            {
                CheckDisposedStatus();

                // There is no equality check here, so setting the current value still detaches,
                // assigns and reattaches. SubscribeToHoldTimeChangeEvent only adds on true, so the
                // preceding call with false is what keeps a single attachment.
                SubscribeToHoldTimeChangeEvent(false);
                Threading.ExecuteAction(() => slrHoldTime.Value = value, this);
                SubscribeToHoldTimeChangeEvent(true);
            }
        }

        /// <summary>
        /// Gets or sets hold time min value
        /// </summary>
        public int HoldTimeMin
        {
            get
            {
                CheckDisposedStatus();
                return slrHoldTime.Minimum;
            }
            set
            {
                CheckDisposedStatus();

                SubscribeToHoldTimeChangeEvent(false);
                Threading.ExecuteAction(() => slrHoldTime.Minimum = value, this);
                SubscribeToHoldTimeChangeEvent(true);
            }
        }

        /// <summary>
        /// Gets or sets hold time max value
        /// </summary>
        public int HoldTimeMax
        {
            get
            {
                CheckDisposedStatus();
                return slrHoldTime.Maximum;
            }
            set
            {
                CheckDisposedStatus();

                SubscribeToHoldTimeChangeEvent(false);
                Threading.ExecuteAction(() => slrHoldTime.Maximum = value, this);
                SubscribeToHoldTimeChangeEvent(true);
            }
        }

        /// <summary>
        /// Gets or sets hold time status
        /// </summary>
        public BorderStatus HoldTimeStatus
        {
            get
            {
                CheckDisposedStatus();
                return slrHoldTime.WidgetStatus;
            }
            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(() => slrHoldTime.WidgetStatus = value, this);
            }
        }

        /// <summary>
        /// Gets or sets hold time status message
        /// </summary>
        public string HoldTimeStatusMessage
        {
            get
            {
                CheckDisposedStatus();
                return _holdTimeStatusDecorator.StatusMessage;
            }
            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(() => _holdTimeStatusDecorator.StatusMessage = value, this);
            }
        }

        /// <summary>
        /// Gets or sets slider - prolong time
        /// </summary>
        public int ProlongTime
        {
            get
            {
                CheckDisposedStatus();
                // The slider keeps its last value when infinite is checked, because only its
                // Enabled flag changes. A caller must read ProlongTimeInfinite to tell a finite
                // prolong time from an infinite one.
                return slrProlongTime.Value;
            }
            set
            {
                CheckDisposedStatus();

                SubscribeToProlongTimeChangeEvent(false);
                Threading.ExecuteAction(() => slrProlongTime.Value = value, this);
                SubscribeToProlongTimeChangeEvent(true);
            }
        }

        /// <summary>
        /// Gets or sets prolong time min value
        /// </summary>
        public int ProlongTimeMin
        {
            get
            {
                CheckDisposedStatus();
                return slrProlongTime.Minimum;
            }
            set
            {
                CheckDisposedStatus();

                SubscribeToProlongTimeChangeEvent(false);
                Threading.ExecuteAction(() => slrProlongTime.Minimum = value, this);
                SubscribeToProlongTimeChangeEvent(true);
            }
        }

        /// <summary>
        /// Gets or sets prolong time max value
        /// </summary>
        public int ProlongTimeMax
        {
            get
            {
                CheckDisposedStatus();
                return slrProlongTime.Maximum;
            }
            set
            {
                CheckDisposedStatus();

                SubscribeToProlongTimeChangeEvent(false);
                Threading.ExecuteAction(() => slrProlongTime.Maximum = value, this);
                SubscribeToProlongTimeChangeEvent(true);
            }
        }

        /// <summary>
        /// Gets or sets prolong time status
        /// </summary>
        public BorderStatus ProlongTimeStatus
        {
            get
            {
                CheckDisposedStatus();
                return slrProlongTime.WidgetStatus;
            }
            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(() => slrProlongTime.WidgetStatus = value, this);
            }
        }

        /// <summary>
        /// Gets or sets prolong time status message
        /// </summary>
        public string ProlongTimeStatusMessage
        {
            get
            {
                CheckDisposedStatus();
                return _prolongTimeStatusDecorator.StatusMessage;
            }
            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(() => _prolongTimeStatusDecorator.StatusMessage = value, this);
            }
        }

        /// <summary>
        /// Gets or sets prolong time infinite
        /// </summary>
        public bool ProlongTimeInfinite
        {
            get
            {
                CheckDisposedStatus();
                return chkProlongTimeInfinite.Checked;
            }
            set
            {
                CheckDisposedStatus();
                // Delegates to SetProlongTimeInfiniteCheckBox, which also enables or disables the
                // prolong slider. The checkbox handler is detached while Checked is assigned,
                // whereas a user click runs through ProlongTimeInfiniteCheckBoxCheckChangedEvent
                // and raises ProlongTimeInfiniteChanged.
                SetProlongTimeInfiniteCheckBox(value);
            }
        }

        /// <summary>
        /// Gets or sets slider - grace fading in seconds
        /// </summary>
        public int GraceFading
        {
            get
            {
                CheckDisposedStatus();
                return slrGraceFading.Value;
            }
            set
            {
                CheckDisposedStatus();

                SubscribeToGraceFadingChangeEvent(false);
                Threading.ExecuteAction(() => slrGraceFading.Value = value, this);
                SubscribeToGraceFadingChangeEvent(true);
            }
        }

        /// <summary>
        /// Gets or sets grace fading min value in seconds
        /// </summary>
        public int GraceFadingMin
        {
            get
            {
                CheckDisposedStatus();
                return slrGraceFading.Minimum;
            }
            set
            {
                CheckDisposedStatus();

                SubscribeToGraceFadingChangeEvent(false);
                Threading.ExecuteAction(() => slrGraceFading.Minimum = value, this);
                SubscribeToGraceFadingChangeEvent(true);
            }
        }

        /// <summary>
        /// Gets or sets grace fading max value in seconds
        /// </summary>
        public int GraceFadingMax
        {
            get
            {
                CheckDisposedStatus();
                return slrGraceFading.Maximum;
            }
            set
            {
                CheckDisposedStatus();

                SubscribeToGraceFadingChangeEvent(false);
                Threading.ExecuteAction(() => slrGraceFading.Maximum = value, this);
                SubscribeToGraceFadingChangeEvent(true);
            }
        }

        /// <summary>
        /// Gets or sets grace fading status
        /// </summary>
        public BorderStatus GraceFadingStatus
        {
            get
            {
                CheckDisposedStatus();
                return slrGraceFading.WidgetStatus;
            }
            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(() => slrGraceFading.WidgetStatus = value, this);
            }
        }

        /// <summary>
        /// Gets or sets grace fading status message
        /// </summary>
        public string GraceFadingStatusMessage
        {
            get
            {
                CheckDisposedStatus();
                return _graceFadingStatusDecorator.StatusMessage;
            }
            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(() => _graceFadingStatusDecorator.StatusMessage = value, this);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether configuring ZentevikFttOsDh is allowed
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

                // Comparing first means setting the same value again does no dispatch. A change
                // stores the flag, then runs UpdateViewState through Threading.ExecuteAction so
                // the panel follows it.
                if (_configuringAllowed != value)
                {
                    _configuringAllowed = value;
                    Threading.ExecuteAction(UpdateViewState, this);
                }
            }
        }

        /// <summary>
        /// Decorators are disposed before base.Dispose on each call, whatever the disposing flag.
        /// The ?. operators let this run while a decorator field is still null, as when the
        /// constructor threw before assigning it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            _holdTimeStatusDecorator?.Dispose();
            _prolongTimeStatusDecorator?.Dispose();
            _backgroundLightLevelStatusDecorator?.Dispose();
            _graceFadingStatusDecorator?.Dispose();
            _occupancyStatusDecorator?.Dispose();
            _daylightBasedControlStatusDecorator?.Dispose();
            _ledIndicatorStatusDecorator?.Dispose();
            _occupancyModeStatusDecorator?.Dispose();
            _ecoOnLevelStatusDecorator?.Dispose();
            _fieldTaskLevelDecorator?.Dispose();
                
            base.Dispose(disposing);
        }

        private void UpdateViewState()
        {
            // Disabling the table layout panel disables every widget inside it, because WinForms
            // child controls report disabled while their container is disabled. The prolong slider
            // keeps the Enabled flag that SetProlongTimeInfiniteCheckBox gave it, and that flag
            // applies again once the panel is re-enabled.
            tableLayoutPanel.Enabled = _configuringAllowed;
        }

        private void CheckDisposedStatus()
        {
            // Every public property accessor calls this first, so any get or set after disposal
            // throws ObjectDisposedException, named after the runtime type, instead of touching
            // disposed widgets.
            if (IsDisposed)
            {
                throw new ObjectDisposedException(GetType().Name);
            }
        }

        private void InitOccupancyModeComboBox(Dictionary<byte, string> occupancyModes)
        {
            // These names match the Key and Value properties of KeyValuePair<byte, string>, so the
            // list shows mode names while SelectedValue yields the byte id.
            cboOccupancyMode.ValueMember = "Key";
            cboOccupancyMode.DisplayMember = "Value";

            // This detaches the occupancy checkbox handler. The combo's SelectedIndexChanged
            // handler from InitializeComponent stays attached, but nothing can have subscribed to
            // OccupancyModeChanged during construction, so any event raised while the data source
            // is set reaches no subscriber.
            SubscribeToOccupancyCheckedEvent(false);

            // ToList copies the pairs in the dictionary's enumeration order.
            // SetOccupancyModeComboBoxValue later casts DataSource back to List<KeyValuePair<byte,
            // string>>, so the data source must keep this exact type.
            cboOccupancyMode.DataSource = occupancyModes.ToList();
            // First() enumerates the dictionary in the same order ToList used, so the initial
            // selection is the head of the list. An empty dictionary throws
            // InvalidOperationException here.
            cboOccupancyMode.SelectedItem = occupancyModes.First();

            SubscribeToOccupancyCheckedEvent(true);
        }

        private void SetOccupancyModeComboBoxValue(byte value)
        {
            // Detaching the combo handler keeps a SelectedIndexChanged raised while the value is
            // applied from reaching OccupancyModeChanged.
            SubscribeToOccupancyModeChangeEvent(false);
            // An id that matches no key falls back to the first key in the list. With modes {1: A,
            // 2: B}, setting 5 selects 1 and setting 2 selects 2; All scans the list once, and
            // First reads it again only on the fallback.
            cboOccupancyMode.SelectedValue = ((List<KeyValuePair<byte, string>>) cboOccupancyMode.DataSource).All(x => x.Key != value) ?
                ((List<KeyValuePair<byte, string>>) cboOccupancyMode.DataSource).First().Key :
                value;
            SubscribeToOccupancyModeChangeEvent(true);
        }

        private void SetProlongTimeInfiniteCheckBox(bool isChecked)
        {
            // The handler must be off while Checked is assigned, because this method is also
            // called from that handler. Without the detach, a CheckChangedEvent raised for the
            // assignment would re-enter it.
            chkProlongTimeInfinite.CheckChangedEvent -= ProlongTimeInfiniteCheckBoxCheckChangedEvent;
            Threading.ExecuteAction(() => chkProlongTimeInfinite.Checked = isChecked, this);
            // The prolong slider is disabled while infinite is checked and enabled otherwise;
            // passing true sets slrProlongTime.Enabled to false.
            Threading.ExecuteAction(() => slrProlongTime.Enabled = !isChecked, this);
            // Reattaching directly with += relies on the detach above having run first; otherwise
            // the handler would be attached twice and each click would be handled twice.
            chkProlongTimeInfinite.CheckChangedEvent += ProlongTimeInfiniteCheckBoxCheckChangedEvent;
        }

        /// <summary>
        /// Each private handler below is attached to one widget event, in InitializeComponent and
        /// again by the Subscribe* helpers. All except the infinite prolong handler only forward to
        /// the matching On* method.
        /// </summary>
        private void OccupancyCheckBoxCheckChangedEvent(object sender, EventArgs e)
        {
            OnOccupancyChanged();
        }

        private void DaylightBasedControlCheckBoxCheckChangedEvent(object sender, EventArgs e)
        {
            OnDaylightBasedControlChanged();
        }

        private void LedIndicatorCheckBoxCheckChangedEvent(object sender, EventArgs e)
        {
            OnLedIndicatorChanged();
        }

        private void OccupancyModeComboBoxSelectedIndexChanged(object sender, EventArgs e)
        {
            OnOccupancyModeChanged();
        }

        private void FieldTaskLevelSliderValueChangedEvent(object sender, EventArgs e)
        {
            OnFieldTaskLevelChanged();
        }

        private void EcoOnLevelSliderValueChangedEvent(object sender, EventArgs e)
        {
            OnEcoOnLevelChanged();
        }

        private void BackgroundLightLevelSliderValueChangedEvent(object sender, EventArgs e)
        {
            OnBackgroundLightLevelChanged();
        }

        private void HoldTimeSliderValueChangedEvent(object sender, EventArgs e)
        {
            OnHoldTimeChanged();
        }

        private void ProlongTimeSliderValueChangedEvent(object sender, EventArgs e)
        {
            OnProlongTimeChanged();
        }

        private void ProlongTimeInfiniteCheckBoxCheckChangedEvent(object sender, EventArgs e)
        {
            // After a click, Checked already holds the new state. Passing it back reapplies it and
            // updates the prolong slider's Enabled flag before ProlongTimeInfiniteChanged is
            // raised, so subscribers see the slider already in step.
            SetProlongTimeInfiniteCheckBox(chkProlongTimeInfinite.Checked);
            OnProlongTimeInfiniteChanged();
        }

        private void GraceFadingSliderValueChangedEvent(object sender, EventArgs e)
        {
            OnGraceFadingChanged();
        }

        private void OnOccupancyChanged()
        {
            // ?.Invoke raises the event only when a subscriber is attached; each On* method
            // creates a fresh EventArgs, which carries no data.
            OccupancyChanged?.Invoke(this, new EventArgs());
        }

        private void OnDaylightBasedControlChanged()
        {
            DaylightBasedControlChanged?.Invoke(this, new EventArgs());
        }

        private void OnLedIndicatorChanged()
        {
            LedIndicatorChanged?.Invoke(this, new EventArgs());
        }

        private void OnOccupancyModeChanged()
        {
            OccupancyModeChanged?.Invoke(this, new EventArgs());
        }

        private void OnFieldTaskLevelChanged()
        {
            FieldTaskLevelChanged?.Invoke(this, new EventArgs());
        }

        private void OnEcoOnLevelChanged()
        {
            EcoOnLevelChanged?.Invoke(this, new EventArgs());
        }

        private void OnBackgroundLightLevelChanged()
        {
            BackgroundLightLevelChanged?.Invoke(this, new EventArgs());
        }

        private void OnHoldTimeChanged()
        {
            HoldTimeChanged?.Invoke(this, new EventArgs());
        }

        private void OnProlongTimeChanged()
        {
            ProlongTimeChanged?.Invoke(this, new EventArgs());
        }

        private void OnProlongTimeInfiniteChanged()
        {
            ProlongTimeInfiniteChanged?.Invoke(this, new EventArgs());
        }

        private void OnGraceFadingChanged()
        {
            GraceFadingChanged?.Invoke(this, new EventArgs());
        }

        /// <summary>
        /// Each Subscribe* helper attaches its handler on true and detaches it on false. Setters
        /// call it with false before and true after an assignment, so after each pair the handler
        /// count is what it was before.
        /// </summary>
        private void SubscribeToOccupancyCheckedEvent(bool subscribe)
        {
            if (subscribe)
            {
                chkOccupancy.CheckChangedEvent += OccupancyCheckBoxCheckChangedEvent;
            }
            else
            {
                chkOccupancy.CheckChangedEvent -= OccupancyCheckBoxCheckChangedEvent;
            }
        }

        private void SubscribeToDaylightBasedControlCheckedEvent(bool subscribe)
        {
            if (subscribe)
            {
                chkDaylightBasedControl.CheckChangedEvent += DaylightBasedControlCheckBoxCheckChangedEvent;
            }
            else
            {
                chkDaylightBasedControl.CheckChangedEvent -= DaylightBasedControlCheckBoxCheckChangedEvent;
            }
        }

        private void SubscribeToLedIndicatorCheckedEvent(bool subscribe)
        {
            if (subscribe)
            {
                chkLedIndicator.CheckChangedEvent += LedIndicatorCheckBoxCheckChangedEvent;
            }
            else
            {
                chkLedIndicator.CheckChangedEvent -= LedIndicatorCheckBoxCheckChangedEvent;
            }
        }

        /// <summary>
        /// Used only by SetOccupancyModeComboBoxValue; the handler it toggles is first attached in
        /// InitializeComponent.
        /// </summary>
        private void SubscribeToOccupancyModeChangeEvent(bool subscribe)
        {
            if (subscribe)
            {
                cboOccupancyMode.SelectedIndexChanged += OccupancyModeComboBoxSelectedIndexChanged;
            }
            else
            {
                cboOccupancyMode.SelectedIndexChanged -= OccupancyModeComboBoxSelectedIndexChanged;
            }   
        }

        /// <summary>
        /// On true, removing before adding keeps this path from attaching the handler more than
        /// once, even if true is passed twice in a row. Removing a handler that is not attached
        /// does nothing.
        /// </summary>
        private void SubscribeToFieldTaskLevelChangeEvent(bool subscribe)
        {
            if (subscribe)
            {
                slrFieldTaskLevel.ValueChangedEvent -= FieldTaskLevelSliderValueChangedEvent;
                slrFieldTaskLevel.ValueChangedEvent += FieldTaskLevelSliderValueChangedEvent;
            }
            else
            {
                slrFieldTaskLevel.ValueChangedEvent -= FieldTaskLevelSliderValueChangedEvent;
            }
        }

        /// <summary>
        /// Same remove-then-add pattern as the field task level helper, used by EcoOnLevel and its
        /// bound setters.
        /// </summary>
        private void SubscribeToEcoOnLevelChangeEvent(bool subscribe)
        {
            if (subscribe)
            {
                slrEcoOnLevel.ValueChangedEvent -= EcoOnLevelSliderValueChangedEvent;
                slrEcoOnLevel.ValueChangedEvent += EcoOnLevelSliderValueChangedEvent;
            }
            else
            {
                slrEcoOnLevel.ValueChangedEvent -= EcoOnLevelSliderValueChangedEvent;
            }
        }

        /// <summary>
        /// Same remove-then-add pattern, used by BackgroundLightLevel, BackgroundLightLevelMin,
        /// BackgroundLightLevelMax and BackGroundLightLevelInnerMax.
        /// </summary>
        private void SubscribeToBackgroundLightLevelChangeEvent(bool subscribe)
        {
            if (subscribe)
            {
                slrBackgroundLightLevel.ValueChangedEvent -= BackgroundLightLevelSliderValueChangedEvent;
                slrBackgroundLightLevel.ValueChangedEvent += BackgroundLightLevelSliderValueChangedEvent;
            }
            else
            {
                slrBackgroundLightLevel.ValueChangedEvent -= BackgroundLightLevelSliderValueChangedEvent;
            }
        }

        /// <summary>
        /// Here true only adds, so two calls with true in a row would attach the handler twice and
        /// forward each slider change twice. Every caller therefore calls this with false first.
        /// </summary>
        private void SubscribeToHoldTimeChangeEvent(bool subscribe)
        {
            if (subscribe)
            {
                slrHoldTime.ValueChangedEvent += HoldTimeSliderValueChangedEvent;
            }
            else
            {
                slrHoldTime.ValueChangedEvent -= HoldTimeSliderValueChangedEvent;
            }
        }

        /// <summary>
        /// Same add-only pattern as the hold time helper, used by ProlongTime, ProlongTimeMin and
        /// ProlongTimeMax.
        /// </summary>
        private void SubscribeToProlongTimeChangeEvent(bool subscribe)
        {
            if (subscribe)
            {
                slrProlongTime.ValueChangedEvent += ProlongTimeSliderValueChangedEvent;
            }
            else
            {
                slrProlongTime.ValueChangedEvent -= ProlongTimeSliderValueChangedEvent;
            }
        }

        /// <summary>
        /// Same add-only pattern as the hold time helper, used by GraceFading, GraceFadingMin and
        /// GraceFadingMax.
        /// </summary>
        private void SubscribeToGraceFadingChangeEvent(bool subscribe)
        {
            if (subscribe)
            {
                slrGraceFading.ValueChangedEvent += GraceFadingSliderValueChangedEvent;
            }
            else
            {
                slrGraceFading.ValueChangedEvent -= GraceFadingSliderValueChangedEvent;
            }
        }
    }
}
