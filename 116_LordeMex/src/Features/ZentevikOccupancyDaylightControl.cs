/*
 * Groups the occupancy and daylight settings into one table of sliders, check boxes and a
 * drop-down list, and exposes each widget's value, range, border status and status message as a
 * flat set of properties. Getters read the widgets directly. Setters first check for disposal and
 * then pass the assignment to Utility.Threading.ExecuteAction with this control. Each input
 * widget's change event, wired in InitializeComponent, goes to ValueChanged or
 * ProlongInfiniteCheckBoxCheckedChanged, and both raise the single ValuesChanged event.
 * HasScriptV2Values shows or hides the occupancy mode and Eco ON rows, and ConfiguringAllowed
 * enables or disables the whole table at once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace LordeMex.Features
{
    public partial class ZentevikOccupancyDaylightControl : UserControl
    {
        /// <summary>
        /// One decorator per input widget, each built in the constructor around its widget. The
        /// *StatusMessage properties read and write the message on these decorators, while the
        /// matching *Status properties keep the border status on the widget's own WidgetStatus.
        /// </summary>
        private readonly ZentevikStatusDecorator _holdTimeStatusDecorator;
        private readonly ZentevikStatusDecorator _prolongTimeStatusDecorator;
        private readonly ZentevikStatusDecorator _backgroundLightLevelStatusDecorator;
        private readonly ZentevikStatusDecorator _graceFadingStatusDecorator;
        private readonly ZentevikStatusDecorator _occupancyStatusDecorator;
        private readonly ZentevikStatusDecorator _daylightBasedControlStatusDecorator;
        private readonly ZentevikStatusDecorator _ledIndicatorStatusDecorator;
        private readonly ZentevikStatusDecorator _occupancyModeStatusDecorator;
        private readonly ZentevikStatusDecorator _ecoLevelStatusDecorator;

        /// <summary>
        /// Maps each occupancy mode code to its display text. InitOccupancyModeComboBox fills it
        /// and binds a list copy to cboOccupancyMode, so the byte key becomes the combo box's
        /// SelectedValue.
        /// </summary>
        private readonly Dictionary<byte, string> _occupancyModes = new Dictionary<byte, string>();

        /// <summary>
        /// Starts true, which matches the table's default Enabled state, so UpdateViewState does
        /// not need to run until the value first changes.
        /// </summary>
        private bool _configuringAllowed = true;
        /// <summary>
        /// Starts true, which matches the designer, where the Eco ON and occupancy mode widgets
        /// keep their default visible and enabled state. Because the setter acts only when the flag
        /// flips, a first assignment of true does nothing.
        /// </summary>
        private bool _hasScriptV2Values = true;

        public ZentevikOccupancyDaylightControl()
        {
            InitializeComponent();

            // Must run after InitializeComponent, because cboOccupancyMode is only created there;
            // binding the data source earlier would dereference a null field.
            InitOccupancyModeComboBox();

            // The decorators wrap the widget instances, so they must also be built after
            // InitializeComponent. These readonly fields are assigned only here.
            this._holdTimeStatusDecorator = new ZentevikStatusDecorator(this.sliHoldTime);
            this._prolongTimeStatusDecorator = new ZentevikStatusDecorator(this.sliProlongTime);
            this._backgroundLightLevelStatusDecorator = new ZentevikStatusDecorator(this.sliBackgroundLightLevel);
            this._graceFadingStatusDecorator = new ZentevikStatusDecorator(this.sliGraceFading);
            this._occupancyStatusDecorator = new ZentevikStatusDecorator(this.chkOccupancy);
            this._daylightBasedControlStatusDecorator = new ZentevikStatusDecorator(this.chkDaylightBasedControl);
            this._ledIndicatorStatusDecorator = new ZentevikStatusDecorator(this.chkLedIndicator);
            this._occupancyModeStatusDecorator = new ZentevikStatusDecorator(this.cboOccupancyMode);
            this._ecoLevelStatusDecorator = new ZentevikStatusDecorator(this.sliEcoLevel);
        }

        /// <summary>
        /// Occurs when widget's values are being changed by the user.
        /// </summary>
        public event EventHandler<EventArgs> ValuesChanged;

        #region Block Readen On Runtime widget's properties

        /// <summary>
        /// Gets or sets the hold time multiply factor.
        /// </summary>
        public double HoldTimeMultiplyFactor
        {
            // Reads straight from the slider without ExecuteAction, unlike the setter. The
            // disposal check comes first, so a disposed control throws ObjectDisposedException
            // before any widget is touched.
            get
            {
                this.CheckDisposedStatus();
                return this.sliHoldTime.MultiplyFactorDecimal;
            }
            set
            {
                this.CheckDisposedStatus();
                // The assignment is wrapped in a lambda and handed to
                // Utility.Threading.ExecuteAction with this control. The disposal check has
                // already run on the caller's thread.
                Utility.Threading.ExecuteAction(() =>
                {
                    this.sliHoldTime.MultiplyFactorDecimal = value;
                }, this);
            }
        }

        /// <summary>
        /// Gets or sets the hold time.
        /// </summary>
        public int HoldTime
        {
            // Returns the slider's raw integer Value; the designer labels this slider with the
            // unit "min".
            get
            {
                this.CheckDisposedStatus();
                return this.sliHoldTime.Value;
            }
            set
            {
                this.CheckDisposedStatus();
                Utility.Threading.ExecuteAction(() =>
                {
                    this.sliHoldTime.Value = value;
                }, this);
            }
        }

        /// <summary>
        /// Gets or sets the hold time minimum.
        /// </summary>
        public int HoldTimeMin
        {
            get
            {
                this.CheckDisposedStatus();
                return this.sliHoldTime.Minimum;
            }
            set
            {
                // Min, Max and Value are forwarded independently, and none of these properties
                // adjusts the others. Keeping Minimum ≤ Value ≤ Maximum is left to the caller and
                // to the slider.
                this.CheckDisposedStatus();
                Utility.Threading.ExecuteAction(() =>
                {
                    this.sliHoldTime.Minimum = value;
                }, this);
            }
        }

        /// <summary>
        /// Gets or sets the hold time maximum.
        /// </summary>
        public int HoldTimeMax
        {
            get
            {
                this.CheckDisposedStatus();
                return this.sliHoldTime.Maximum;
            }
            set
            {
                this.CheckDisposedStatus();
                Utility.Threading.ExecuteAction(() =>
                {
                    this.sliHoldTime.Maximum = value;
                }, this);
            }
        }

        /// <summary>
        /// Gets or sets the hold time widget boder status.
        /// </summary>
        public BorderStatus HoldTimeStatus
        {
            // The border status is stored on the slider itself, not on the decorator. The message
            // is a separate property, so setting a status and its message takes two calls.
            get
            {
                this.CheckDisposedStatus();
                return this.sliHoldTime.WidgetStatus;
            }
            // The designer starts every widget at BorderStatus.Valid; this setter replaces that
            // value on the slider.
            set
            {
                this.CheckDisposedStatus();
                Utility.Threading.ExecuteAction(() =>
                {
                    this.sliHoldTime.WidgetStatus = value;
                }, this);
            }
        }

        /// <summary>
        /// Gets or sets the hold time status message.
        /// </summary>
        public string HoldTimeStatusMessage
        {
            // The message lives on _holdTimeStatusDecorator, which wraps sliHoldTime. After
            // Dispose, CheckDisposedStatus throws before the disposed decorator is reached.
            get
            {
                this.CheckDisposedStatus();
                return this._holdTimeStatusDecorator.StatusMessage;
            }
            set
            {
                this.CheckDisposedStatus();
                Utility.Threading.ExecuteAction(() =>
                {
                    this._holdTimeStatusDecorator.StatusMessage = value;
                }, this);
            }
        }

        /// <summary>
        /// Gets or sets the prolong time.
        /// </summary>
        public int ProlongTime
        {
            // Returns the slider Value even while the Infinite box is checked and the slider is
            // disabled. Callers that need the effective prolong time must also read
            // ProlongTimeInfinite.
            get
            {
                this.CheckDisposedStatus();
                return this.sliProlongTime.Value;
            }
            set
            {
                this.CheckDisposedStatus();
                Utility.Threading.ExecuteAction(() =>
                {
                    this.sliProlongTime.Value = value;
                }, this);
            }
        }

        /// <summary>
        /// Gets or sets the prolong time slider's Minimum, using the same disposal check and
        /// ExecuteAction pattern as the other range properties.
        /// </summary>
        public int ProlongTimeMin
        {
            get
            {
                this.CheckDisposedStatus();
                return this.sliProlongTime.Minimum;
            }
            set
            {
                this.CheckDisposedStatus();
                Utility.Threading.ExecuteAction(() =>
                {
                    this.sliProlongTime.Minimum = value;
                }, this);
            }
        }

        /// <summary>
        /// Gets or sets the prolong time maximum.
        /// </summary>
        public int ProlongTimeMax
        {
            get
            {
                this.CheckDisposedStatus();
                return this.sliProlongTime.Maximum;
            }
            set
            {
                this.CheckDisposedStatus();
                Utility.Threading.ExecuteAction(() =>
                {
                    this.sliProlongTime.Maximum = value;
                }, this);
            }
        }

        /// <summary>
        /// Gets or sets the prolong time border status.
        /// </summary>
        public BorderStatus ProlongTimeStatus
        {
            get
            {
                this.CheckDisposedStatus();
                return this.sliProlongTime.WidgetStatus;
            }
            set
            {
                this.CheckDisposedStatus();
                Utility.Threading.ExecuteAction(() =>
                {
                    this.sliProlongTime.WidgetStatus = value;
                }, this);
            }
        }

        /// <summary>
        /// Gets or sets the prolong time border status message.
        /// </summary>
        public string ProlongTimeStatusMessage
        {
            get
            {
                this.CheckDisposedStatus();
                return this._prolongTimeStatusDecorator.StatusMessage;
            }
            set
            {
                this.CheckDisposedStatus();
                Utility.Threading.ExecuteAction(() =>
                {
                    this._prolongTimeStatusDecorator.StatusMessage = value;
                }, this);
            }
        }

        /// <summary>
        /// Gets or sets the prolong time infinite.
        /// </summary>
        public bool ProlongTimeInfinite
        {
            // Reflects the Infinite check box. Its change handler disables sliProlongTime while
            // the box is checked.
            get
            {
                this.CheckDisposedStatus();
                return this.chkProlongTimeInfinite.Checked;
            }
            // Only the check box is assigned here. The slider's Enabled state is updated only in
            // ProlongInfiniteCheckBoxCheckedChanged, which runs from the check box's
            // CheckChangedEvent and not from this setter.
            set
            {
                this.CheckDisposedStatus();
                Utility.Threading.ExecuteAction(() =>
                {
                    this.chkProlongTimeInfinite.Checked = value;
                }, this);
            }
        }

        /// <summary>
        /// Gets or sets the background light level.
        /// </summary>
        public int BackgroundLightLevel
        {
            // The designer labels this slider with "%", and the slider's integer Value is exposed
            // unchanged.
            get
            {
                this.CheckDisposedStatus();
                return this.sliBackgroundLightLevel.Value;
            }
            set
            {
                this.CheckDisposedStatus();
                Utility.Threading.ExecuteAction(() =>
                {
                    this.sliBackgroundLightLevel.Value = value;
                }, this);
            }
        }

        /// <summary>
        /// Gets or sets the background light level minimum.
        /// </summary>
        public int BackgroundLightLevelMin
        {
            get
            {
                this.CheckDisposedStatus();
                return this.sliBackgroundLightLevel.Minimum;
            }
            set
            {
                this.CheckDisposedStatus();
                Utility.Threading.ExecuteAction(() =>
                {
                    this.sliBackgroundLightLevel.Minimum = value;
                }, this);
            }
        }

        /// <summary>
        /// Gets or sets the background light level maximum.
        /// </summary>
        public int BackgroundLightLevelMax
        {
            get
            {
                this.CheckDisposedStatus();
                return this.sliBackgroundLightLevel.Maximum;
            }
            set
            {
                this.CheckDisposedStatus();
                Utility.Threading.ExecuteAction(() =>
                {
                    this.sliBackgroundLightLevel.Maximum = value;
                }, this);
            }
        }

        /// <summary>
        /// Gets or sets the background light level border status.
        /// </summary>
        public BorderStatus BackgroundLightLevelStatus
        {
            get
            {
                this.CheckDisposedStatus();
                return this.sliBackgroundLightLevel.WidgetStatus;
            }
            set
            {
                this.CheckDisposedStatus();
                Utility.Threading.ExecuteAction(() =>
                {
                    this.sliBackgroundLightLevel.WidgetStatus = value;
                }, this);
            }
        }

        /// <summary>
        /// Gets or sets the background light level status message.
        /// </summary>
        public string BackgroundLightLevelStatusMessage
        {
            get
            {
                this.CheckDisposedStatus();
                return this._backgroundLightLevelStatusDecorator.StatusMessage;
            }
            set
            {
                this.CheckDisposedStatus();
                Utility.Threading.ExecuteAction(() =>
                {
                    this._backgroundLightLevelStatusDecorator.StatusMessage = value;
                }, this);
            }
        }

        /// <summary>
        /// Gets or sets the grace fading.
        /// </summary>
        public int GraceFading
        {
            // The designer labels this slider with unit "s", and, like the other sliders, its
            // integer Value is passed through unchanged.
            get
            {
                this.CheckDisposedStatus();
                return this.sliGraceFading.Value;
            }
            set
            {
                this.CheckDisposedStatus();
                Utility.Threading.ExecuteAction(() =>
                {
                    this.sliGraceFading.Value = value;
                }, this);
            }
        }

        /// <summary>
        /// Gets or sets the grace fading minimum.
        /// </summary>
        public int GraceFadingMin
        {
            get
            {
                this.CheckDisposedStatus();
                return this.sliGraceFading.Minimum;
            }
            set
            {
                this.CheckDisposedStatus();
                Utility.Threading.ExecuteAction(() =>
                {
                    this.sliGraceFading.Minimum = value;
                }, this);
            }
        }

        /// <summary>
        /// Gets or sets the grace fading maximum.
        /// </summary>
        public int GraceFadingMax
        {
            get
            {
                this.CheckDisposedStatus();
                return this.sliGraceFading.Maximum;
            }
            set
            {
                this.CheckDisposedStatus();
                Utility.Threading.ExecuteAction(() =>
                {
                    this.sliGraceFading.Maximum = value;
                }, this);
            }
        }

        /// <summary>
        /// Gets or sets the grace fading border status.
        /// </summary>
        public BorderStatus GraceFadingStatus
        {
            get
            {
                this.CheckDisposedStatus();
                return this.sliGraceFading.WidgetStatus;
            }
            set
            {
                this.CheckDisposedStatus();
                Utility.Threading.ExecuteAction(() =>
                {
                    this.sliGraceFading.WidgetStatus = value;
                }, this);
            }
        }

        /// <summary>
        /// Gets or sets the grace fading border status message.
        /// </summary>
        public string GraceFadingStatusMessage
        {
            get
            {
                this.CheckDisposedStatus();
                return this._graceFadingStatusDecorator.StatusMessage;
            }
            set
            {
                this.CheckDisposedStatus();
                Utility.Threading.ExecuteAction(() =>
                {
                    this._graceFadingStatusDecorator.StatusMessage = value;
                }, this);
            }
        }

        /// <summary>
        /// Gets or sets the occupancy.
        /// </summary>
        public bool Occupancy
        {
            // Bound to the Occupancy check box, which the designer wires to ValueChanged, so a
            // user click raises ValuesChanged.
            get
            {
                this.CheckDisposedStatus();
                return this.chkOccupancy.Checked;
            }
            set
            {
                this.CheckDisposedStatus();
                Utility.Threading.ExecuteAction(() =>
                {
                    this.chkOccupancy.Checked = value;
                }, this);
            }
        }
        /// <summary>
        /// Gets or sets the occupancy border status.
        /// </summary>
        public BorderStatus OccupancyStatus
        {
            // This is the check box's own border status. The occupancy mode drop-down has its
            // separate OccupancyModeStatus.
            get
            {
                this.CheckDisposedStatus();
                return this.chkOccupancy.WidgetStatus;
            }
            set
            {
                this.CheckDisposedStatus();
                Utility.Threading.ExecuteAction(() =>
                {
                    this.chkOccupancy.WidgetStatus = value;
                }, this);
            }
        }

        /// <summary>
        /// Gets or sets the occupancy border status message.
        /// </summary>
        public string OccupancyStatusMessage
        {
            get
            {
                this.CheckDisposedStatus();
                return this._occupancyStatusDecorator.StatusMessage;
            }
            set
            {
                this.CheckDisposedStatus();
                Utility.Threading.ExecuteAction(() =>
                {
                    this._occupancyStatusDecorator.StatusMessage = value;
                }, this);
            }
        }

        /// <summary>
        /// Gets or sets the daylight based control.
        /// </summary>
        public bool DaylightBasedControl
        {
            get
            {
                this.CheckDisposedStatus();
                return this.chkDaylightBasedControl.Checked;
            }
            set
            {
                this.CheckDisposedStatus();
                Utility.Threading.ExecuteAction(() =>
                {
                    this.chkDaylightBasedControl.Checked = value;
                }, this);
            }
        }
        /// <summary>
        /// Gets or sets the daylight based control border status.
        /// </summary>
        public BorderStatus DaylightBasedControlStatus
        {
            get
            {
                this.CheckDisposedStatus();
                return this.chkDaylightBasedControl.WidgetStatus;
            }
            set
            {
                this.CheckDisposedStatus();
                Utility.Threading.ExecuteAction(() =>
                {
                    this.chkDaylightBasedControl.WidgetStatus = value;
                }, this);
            }
        }

        /// <summary>
        /// Gets or sets the daylight based control border status message.
        /// </summary>
        public string DaylightBasedControlStatusMessage
        {
            get
            {
                this.CheckDisposedStatus();
                return this._daylightBasedControlStatusDecorator.StatusMessage;
            }
            set
            {
                this.CheckDisposedStatus();
                Utility.Threading.ExecuteAction(() =>
                {
                    this._daylightBasedControlStatusDecorator.StatusMessage = value;
                }, this);
            }
        }

        /// <summary>
        /// Gets or sets the LED indicator.
        /// </summary>
        public bool LedIndicator
        {
            get
            {
                this.CheckDisposedStatus();
                return this.chkLedIndicator.Checked;
            }
            set
            {
                this.CheckDisposedStatus();
                Utility.Threading.ExecuteAction(() =>
                {
                    this.chkLedIndicator.Checked = value;
                }, this);
            }
        }

        /// <summary>
        /// Gets or sets the LED indicator border status.
        /// </summary>
        public BorderStatus LedIndicatorStatus
        {
            get
            {
                this.CheckDisposedStatus();
                return this.chkLedIndicator.WidgetStatus;
            }
            set
            {
                this.CheckDisposedStatus();
                Utility.Threading.ExecuteAction(() =>
                {
                    this.chkLedIndicator.WidgetStatus = value;
                }, this);
            }
        }

        /// <summary>
        /// Gets or sets the LED indicator border status message.
        /// </summary>
        public string LedIndicatorStatusMessage
        {
            get
            {
                this.CheckDisposedStatus();
                return this._ledIndicatorStatusDecorator.StatusMessage;
            }
            set
            {
                this.CheckDisposedStatus();
                Utility.Threading.ExecuteAction(() =>
                {
                    this._ledIndicatorStatusDecorator.StatusMessage = value;
                }, this);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the script V2 values (occupancy mode and Eco ON level) are available.
        /// </summary>
        public bool HasScriptV2Values 
        {
            // Returns the cached flag rather than reading widget visibility. The setter updates
            // the flag before handing any widget change to ExecuteAction.
            get
            {
                this.CheckDisposedStatus();
                return this._hasScriptV2Values;
            }
            set
            {
                this.CheckDisposedStatus();
                // Acting only on a real change avoids repeating the eight widget updates, so
                // setting the same value twice does nothing.
                if (this._hasScriptV2Values != value) 
                {
                    // The field is written first, on the caller's thread, so later reads see the
                    // new value whatever ExecuteAction does with the actions below.
                    this._hasScriptV2Values = value;

                    // Enabled and Visible are set on the Eco ON slider and its label, then on the
                    // occupancy mode combo box and its label, each in its own ExecuteAction call.
                    // For false, the four widgets in table rows 7 and 8 are disabled and hidden;
                    // true restores them.
                    Utility.Threading.ExecuteAction(() =>
                    {
                        this.sliEcoLevel.Enabled = value;
                    }, this);

                    Utility.Threading.ExecuteAction(() =>
                    {
                        this.sliEcoLevel.Visible = value;
                    }, this);

                    Utility.Threading.ExecuteAction(() =>
                    {
                        this.lblEcoLevel.Enabled = value;
                    }, this);

                    Utility.Threading.ExecuteAction(() =>
                    {
                        this.lblEcoLevel.Visible = value;
                    }, this);

                    Utility.Threading.ExecuteAction(() =>
                    {
                        this.cboOccupancyMode.Enabled = value;
                    }, this);

                    Utility.Threading.ExecuteAction(() =>
                    {
                        this.cboOccupancyMode.Visible = value;
                    }, this);

                    Utility.Threading.ExecuteAction(() =>
                    {
                        this.lblOccupancyMode.Enabled = value;
                    }, this);

                    Utility.Threading.ExecuteAction(() =>
                    {
                        this.lblOccupancyMode.Visible = value;
                    }, this);
                }
            }
        }

        /// <summary>
        /// Gets or sets the Eco ON level.
        /// </summary>
        public byte EcoLevel
        {
            // In an unchecked context, the cast of the slider's int Value to byte keeps only the
            // low 8 bits. A Value of 300 (256 + 44) would come back as 44, and -1 as 255. The
            // range is set through SetEcoLevelMin and SetEcoLevelMax.
            get
            {
                this.CheckDisposedStatus();
                return (byte)this.sliEcoLevel.Value;
            }
            // The byte widens implicitly to the slider's int Value, so every input from 0 to 255
            // is passed on unchanged.
            set
            {
                this.CheckDisposedStatus();
                Utility.Threading.ExecuteAction(() =>
                {
                    this.sliEcoLevel.Value = value;
                }, this);
            }
        }

        /// <summary>
        /// Gets or sets the Eco ON level border status.
        /// </summary>
        public BorderStatus EcoLevelStatus
        {
            get
            {
                this.CheckDisposedStatus();
                return this.sliEcoLevel.WidgetStatus;
            }
            set
            {
                this.CheckDisposedStatus();
                Utility.Threading.ExecuteAction(() =>
                {
                    this.sliEcoLevel.WidgetStatus = value;
                }, this);
            }
        }

        /// <summary>
        /// Gets or sets the Eco ON level border status message.
        /// </summary>
        public string EcoLevelStatusMessage
        {
            // _ecoLevelStatusDecorator wraps sliEcoLevel. Nothing in this control clears the
            // message when HasScriptV2Values hides the slider.
            get
            {
                this.CheckDisposedStatus();
                return this._ecoLevelStatusDecorator.StatusMessage;
            }
            set
            {
                this.CheckDisposedStatus();
                Utility.Threading.ExecuteAction(() =>
                {
                    this._ecoLevelStatusDecorator.StatusMessage = value;
                }, this);
            }
        }

        /// <summary>
        /// Gets or sets the occupancy mode.
        /// </summary>
        public byte OccupancyMode
        {
            // SelectedValue holds the boxed byte Key of the selected pair because ValueMember is
            // "Key", so the byte cast matches the stored type. The combo box is read directly, not
            // through ExecuteAction.
            get
            {
                this.CheckDisposedStatus();
                return (byte)cboOccupancyMode.SelectedValue;
            }
            // Uses SetComboBoxValue instead of assigning SelectedValue, so a code missing from the
            // list selects the first entry.
            set
            {
                this.CheckDisposedStatus();
                Utility.Threading.ExecuteAction(() =>
                {
                    this.SetComboBoxValue(value);
                }, this);
            }
        }

        /// <summary>
        /// Gets or sets the border status of the occupancy mode.
        /// </summary>
        public BorderStatus OccupancyModeStatus
        {
            get
            {
                this.CheckDisposedStatus();
                return this.cboOccupancyMode.WidgetStatus;
            }
            set
            {
                this.CheckDisposedStatus();
                Utility.Threading.ExecuteAction(() =>
                {
                    this.cboOccupancyMode.WidgetStatus = value;
                }, this);
            }
        }

        /// <summary>
        /// Gets or sets the status message of the occupancy mode.
        /// </summary>
        public string OccupancyModeStatusMessage
        {
            get
            {
                this.CheckDisposedStatus();
                return this._occupancyModeStatusDecorator.StatusMessage;
            }
            set
            {
                this.CheckDisposedStatus();
                Utility.Threading.ExecuteAction(() =>
                {
                    this._occupancyModeStatusDecorator.StatusMessage = value;
                }, this);
            }
        }

        #endregion

        /// <summary>
        /// Gets or sets a value indicating whether the configuring from UI is allowed.
        /// </summary>
        public bool ConfiguringAllowed
        {
            get
            {
                this.CheckDisposedStatus();
                return this._configuringAllowed;
            }
            set
            {
                this.CheckDisposedStatus();
                // Only a change reaches UpdateViewState. The field is updated first, and
                // UpdateViewState reads the field rather than the setter's value.
                if (this._configuringAllowed != value)
                {
                    this._configuringAllowed = value;
                    // In WinForms, disabling the table layout panel disables every widget inside
                    // it at once. Each widget keeps its own Enabled flag, such as sliProlongTime's
                    // or the Eco ON widgets', so those flags take effect again when the table is
                    // re-enabled.
                    Utility.Threading.ExecuteAction(this.UpdateViewState, this);
                }
            }
        }

        /// <summary>
        /// Sets the ECO level minimum value.
        /// </summary>
        public void SetEcoLevelMin(int value)
        {
            // The Eco ON range is set through write-only methods instead of properties. No getter
            // for these bounds exists, and nothing else in this control reads them.
            this.CheckDisposedStatus();
            Utility.Threading.ExecuteAction(() =>
            {
                this.sliEcoLevel.Minimum = value;
            }, this);
        }

        /// <summary>
        /// Sets the ECO level maximum value.
        /// </summary>
        public void SetEcoLevelMax(int value)
        {
            this.CheckDisposedStatus();
            Utility.Threading.ExecuteAction(() =>
            {
                this.sliEcoLevel.Maximum = value;
            }, this);
        }

        /// <summary>
        /// Sets the value of the combo box. If combo box does not contain the specified value, the first value will be select.
        /// </summary>
        /// <param name="value">The value.</param>
        protected void SetComboBoxValue(byte value)
        {
            // DataSource is cast back to List<KeyValuePair<byte, string>>, the type
            // InitOccupancyModeComboBox assigns, and any other data source would make the cast
            // throw InvalidCastException. With the codes 0, 1 and 2, a value of 1 selects "manual
            // on/off", while a value of 5 matches no key and takes the else branch.
            if (((List<KeyValuePair<byte, string>>)this.cboOccupancyMode.DataSource).Any(x => x.Key == value))
            {
                this.cboOccupancyMode.SelectedValue = value;
            }
            else
            {
                // Falls back to the key of the bound list's first entry. First() would throw on an
                // empty list, but InitOccupancyModeComboBox adds three modes each time it runs.
                this.cboOccupancyMode.SelectedValue = ((List<KeyValuePair<byte, string>>)this.cboOccupancyMode.DataSource).First().Key;
            }
        }

        /// <summary>
        /// Disposes the decorators of the hold, prolong, background light, grace fading, occupancy,
        /// daylight and LED widgets, then calls base.Dispose. These decorators are therefore
        /// released before the base class disposes the child controls. It runs the same way for
        /// either disposing value, and afterwards IsDisposed makes every checked member throw.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            this._holdTimeStatusDecorator.Dispose();
            this._prolongTimeStatusDecorator.Dispose();
            this._backgroundLightLevelStatusDecorator.Dispose();
            this._graceFadingStatusDecorator.Dispose();
            this._occupancyStatusDecorator.Dispose();
            this._daylightBasedControlStatusDecorator.Dispose();
            this._ledIndicatorStatusDecorator.Dispose();

            base.Dispose(disposing);
        }

        /// <summary>
        /// Initializes the combo box of the occupancy modes.
        /// </summary>
        private void InitOccupancyModeComboBox()
        {
            // Clearing first makes the method repeatable. Otherwise a second call would throw
            // ArgumentException from Dictionary.Add on the duplicate key 0.
            this._occupancyModes.Clear();

            this._occupancyModes.Add(0, "auto on/off");
            this._occupancyModes.Add(1, "manual on/off");
            this._occupancyModes.Add(2, "manual on, auto off");

            // ValueMember and DisplayMember are set before DataSource, so the binding uses Key as
            // SelectedValue and Value as the shown text from the moment the list is attached.
            this.cboOccupancyMode.ValueMember = "Key";
            this.cboOccupancyMode.DisplayMember = "Value";
            // ToList turns the dictionary into a List<KeyValuePair<byte, string>>, the exact type
            // SetComboBoxValue casts DataSource back to. The list is a snapshot, so later changes
            // to _occupancyModes reach the combo box only when this method runs again.
            this.cboOccupancyMode.DataSource = this._occupancyModes.ToList();
        }

        /// <summary>
        /// Checks whether this instance is disposed and throws exception.
        /// </summary>
        private void CheckDisposedStatus()
        {
            // IsDisposed becomes true once Dispose has run. Every member that starts with this
            // call then throws ObjectDisposedException carrying this class's runtime type name.
            if (this.IsDisposed)
            {
                throw new ObjectDisposedException(this.GetType().Name);
            }
        }

        /// <summary>
        /// Updates the view state based on property <see cref="ConfiguringAllowed"/>.
        /// </summary>
        private void UpdateViewState()
        {
            // Called only through ExecuteAction from the ConfiguringAllowed setter. It reads the
            // field, so the table ends up matching the latest stored value.
            this.tableLayoutPanel.Enabled = this._configuringAllowed;
        }

        private void ProlongInfiniteCheckBoxCheckedChanged(object sender, EventArgs e)
        {
            // Reads the check box through the ProlongTimeInfinite property, so this handler also
            // performs the disposal check. With Infinite checked the slider is disabled, and
            // unchecking the box enables it again.
            this.sliProlongTime.Enabled = !this.ProlongTimeInfinite;
            // Toggling Infinite counts as a change too, so ValuesChanged is raised after the
            // slider's Enabled state is updated.
            InvokeValuesChanged();
        }

        private void ValueChanged(object sender, EventArgs e)
        {
            // Shared handler for the other widgets' change events as wired in the designer: the
            // three option check boxes, all five sliders and the occupancy mode's
            // SelectedIndexChanged. The sender is dropped, so subscribers receive this control and
            // must read the properties to learn what changed.
            InvokeValuesChanged();
        }

        private void InvokeValuesChanged()
        {
            // The null-conditional call reads the delegate once, so having no subscribers is fine,
            // and an unsubscribe between the check and the call cannot cause a
            // NullReferenceException. The new EventArgs carries no data.
            this.ValuesChanged?.Invoke(this, new EventArgs());
        }
    }
}
