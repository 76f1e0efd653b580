/*
 * Presents a settings grid for up to five lighting groups, each with a daylight-enable check box,
 * a dim-level text box limited to 0 through 100, and a daylight-override check box. Every input's
 * value, border status and status message is exposed as a property. Each accessor first checks for
 * disposal, and every setter passes its widget work to Threading.ExecuteAction with this control.
 * User edits and dim-level setters report changes through InvokeValuesChanged. Each enable check
 * box decides whether its group's dim level and override can be edited, while ConfiguringAllowed
 * locks or unlocks the whole grid at once.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;
using Utility;

namespace LordeMex.Features
{
    /// <summary>
    /// Holds fifteen input widgets, five groups of three, with one ZentevikStatusDecorator per
    /// input. Groups 1 to 4 are always shown; group 5 appears only when the constructor gets
    /// fullFunctionality set to true.
    /// </summary>
    public class ZentevikActiLumeSceneControl : ZentevikActiLumeParentControl
    {
        /// <summary>
        /// Holds the backspace character '\b'. TxtDimLevelKeyPress lets it through alongside digits
        /// so that a user can erase what was typed into a dim-level box.
        /// </summary>
        private const char DELETE = '\b';

        /// <summary>
        /// Bounds passed to Validation.Clip when a dim-level box is validated. The boxes accept
        /// three characters, so typed text can reach 999 before this bounding step runs.
        /// </summary>
        private const int DIM_LEVEL_MIN = 0;
        private const int DIM_LEVEL_MAX = 100;

        /// <summary>
        /// One decorator per input widget, built in the constructor and disposed in Dispose. The
        /// *StatusMessage properties read and write their text on these decorators, while the
        /// *Status properties use the widget's own WidgetStatus.
        /// </summary>
        private readonly ZentevikStatusDecorator _group1DimLevelDecorator;
        private readonly ZentevikStatusDecorator _group2DimLevelDecorator;
        private readonly ZentevikStatusDecorator _group3DimLevelDecorator;
        private readonly ZentevikStatusDecorator _group4DimLevelDecorator;
        private readonly ZentevikStatusDecorator _group5DimLevelDecorator;
        private readonly ZentevikStatusDecorator _group1EnableDaylightDecorator;
        private readonly ZentevikStatusDecorator _group2EnableDaylightDecorator;
        private readonly ZentevikStatusDecorator _group3EnableDaylightDecorator;
        private readonly ZentevikStatusDecorator _group4EnableDaylightDecorator;
        private readonly ZentevikStatusDecorator _group5EnableDaylightDecorator;
        private readonly ZentevikStatusDecorator _group1OverrideDaylightDecorator;
        private readonly ZentevikStatusDecorator _group2OverrideDaylightDecorator;
        private readonly ZentevikStatusDecorator _group3OverrideDaylightDecorator;
        private readonly ZentevikStatusDecorator _group4OverrideDaylightDecorator;
        private readonly ZentevikStatusDecorator _group5OverrideDaylightDecorator;
        /// <summary>
        /// Designer-managed widgets, all created by InitializeComponent. The labels are static
        /// text; the check boxes and text boxes are the inputs that the public properties expose.
        /// </summary>
        private ZentevikLabel lblDimLevel;
        private ZentevikLabel lblGroup4;
        private ZentevikLabel lblEnableDaylight;
        private ZentevikLabel lblGroup3;
        private ZentevikLabel lblGroup2;
        private ZentevikLabel lblGroup1;
        private ZentevikLabel zentevikLabel1;
        private ZentevikLabel zentevikLabel3;
        private ZentevikLabel zentevikLabel5;
        private ZentevikLabel zentevikLabel8;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
        private ZentevikLabel lblOverrideDaylight;
        private ZentevikCheckBox chkGroup1OverrideDaylight;
        private ZentevikCheckBox chkGroup4OverrideDaylight;
        private ZentevikCheckBox chkGroup3OverrideDaylight;
        private ZentevikCheckBox chkGroup2OverrideDaylight;
        private ZentevikCheckBox chkGroup4EnableDaylight;
        private ZentevikCheckBox chkGroup3EnableDaylight;
        private ZentevikCheckBox chkGroup2EnableDaylight;
        private ZentevikCheckBox chkGroup1EnableDaylight;
        private ZentevikLabel lblGroup5;
        private ZentevikCheckBox chkGroup5EnableDaylight;
        private ZentevikLabel zentevikLabel4;
        private ZentevikCheckBox chkGroup5OverrideDaylight;
        private ZentevikTextBox txtGroup1DimLevel;
        private ZentevikTextBox txtGroup2DimLevel;
        private ZentevikTextBox txtGroup3DimLevel;
        private ZentevikTextBox txtGroup4DimLevel;
        private ZentevikTextBox txtGroup5DimLevel;
        /// <summary>
        /// Starts true so that it agrees with the table panel, which is enabled after construction.
        /// ConfiguringAllowed compares against this field and skips the update when nothing
        /// changes, so the two must stay in step.
        /// </summary>
        private bool _configuringAllowed = true;

        /// <summary>
        /// When fullFunctionality is false, the group 5 widgets are hidden and their two grid
        /// columns are collapsed. The group 5 properties still read and write those hidden widgets.
        /// </summary>
        public ZentevikActiLumeSceneControl(bool fullFunctionality)
        {
            // Must come first, because the lines below index ColumnStyles and touch widgets that
            // only exist after this call.
            this.InitializeComponent();
            // Columns 9 and 10 hold group 5's inputs and its "%" label, designed at 85 and 30
            // pixels. A width of 0 collapses them. For example, with fullFunctionality false the
            // visible input columns are 1, 3, 5 and 7, one per group 1 to 4.
            this.tableLayoutPanel.ColumnStyles[9].Width = fullFunctionality ? 85 : 0;
            this.tableLayoutPanel.ColumnStyles[10].Width = fullFunctionality ? 30 : 0;
            // The widgets are hidden as well as squeezed to zero width, because hidden controls
            // cannot take focus through the tab order.
            this.lblGroup5.Visible = fullFunctionality;
            this.chkGroup5EnableDaylight.Visible = fullFunctionality;
            this.txtGroup5DimLevel.Visible = fullFunctionality;
            this.chkGroup5OverrideDaylight.Visible = fullFunctionality;
            // Every enable check box is designed unchecked, so this call starts all five dim boxes
            // and override boxes disabled.
            this.UpdateControlsVisibility();

            // Decorators wrap existing widgets, so they are built only after InitializeComponent
            // has created them.
            this._group1DimLevelDecorator = new ZentevikStatusDecorator(this.txtGroup1DimLevel);
            this._group2DimLevelDecorator = new ZentevikStatusDecorator(this.txtGroup2DimLevel);
            this._group3DimLevelDecorator = new ZentevikStatusDecorator(this.txtGroup3DimLevel);
            this._group4DimLevelDecorator = new ZentevikStatusDecorator(this.txtGroup4DimLevel);
            this._group5DimLevelDecorator = new ZentevikStatusDecorator(this.txtGroup5DimLevel);
            this._group1EnableDaylightDecorator = new ZentevikStatusDecorator(this.chkGroup1EnableDaylight);
            this._group2EnableDaylightDecorator = new ZentevikStatusDecorator(this.chkGroup2EnableDaylight);
            this._group3EnableDaylightDecorator = new ZentevikStatusDecorator(this.chkGroup3EnableDaylight);
            this._group4EnableDaylightDecorator = new ZentevikStatusDecorator(this.chkGroup4EnableDaylight);
            this._group5EnableDaylightDecorator = new ZentevikStatusDecorator(this.chkGroup5EnableDaylight);
            this._group1OverrideDaylightDecorator = new ZentevikStatusDecorator(this.chkGroup1OverrideDaylight);
            this._group2OverrideDaylightDecorator = new ZentevikStatusDecorator(this.chkGroup2OverrideDaylight);
            this._group3OverrideDaylightDecorator = new ZentevikStatusDecorator(this.chkGroup3OverrideDaylight);
            this._group4OverrideDaylightDecorator = new ZentevikStatusDecorator(this.chkGroup4OverrideDaylight);
            this._group5OverrideDaylightDecorator = new ZentevikStatusDecorator(this.chkGroup5OverrideDaylight);
        }

        /// <summary>
        /// Reads through GetTextBoxValue, so text that does not parse, including an empty box,
        /// yields 0 rather than an error.
        /// </summary>
        public int Group1DimLevel
        {
            get
            {
                this.CheckDisposedStatus();
                return this.GetTextBoxValue(this.txtGroup1DimLevel);
            }
            set
            {
                this.CheckDisposedStatus();
                int currentValue;
                // Writes and notifies only when the displayed text differs from the new value. For
                // example, with "40" shown, setting 40 does nothing; setting 55 writes "55" and
                // raises InvokeValuesChanged; with "" shown, any value is written because the
                // parse fails.
                if (!int.TryParse(this.txtGroup1DimLevel.Text, out currentValue) || currentValue != value)
                {
                    // The value is formatted with the invariant culture so the box holds plain
                    // digits, which the validation and parsing paths expect.
                    Threading.ExecuteAction(() => this.txtGroup1DimLevel.Text = value.ToString(CultureInfo.InvariantCulture), this);
                    // Raised once for each real change, so assigning the same level repeatedly
                    // produces no extra notifications.
                    this.InvokeValuesChanged();
                }
            }
        }

        /// <summary>
        /// The getter reads WidgetStatus straight from the widget, while the setter goes through
        /// Threading.ExecuteAction like the other setters.
        /// </summary>
        public BorderStatus Group1DimLevelStatus
        {
            get
            {
                this.CheckDisposedStatus();
                return this.txtGroup1DimLevel.WidgetStatus;
            }
            set
            {
                this.CheckDisposedStatus();
                Threading.ExecuteAction(() => this.txtGroup1DimLevel.WidgetStatus = value, this);
            }
        }

        /// <summary>
        /// The message text lives on the decorator for this box, not on the text box itself.
        /// </summary>
        public string Group1DimLevelStatusMessage
        {
            get
            {
                this.CheckDisposedStatus();
                return this._group1DimLevelDecorator.StatusMessage;
            }
            set
            {
                this.CheckDisposedStatus();
                Threading.ExecuteAction(() => this._group1DimLevelDecorator.StatusMessage = value, this);
            }
        }

        /// <summary>
        /// Same compare-then-write rule as Group1DimLevel, applied to the group 2 box.
        /// </summary>
        public int Group2DimLevel
        {
            get
            {
                this.CheckDisposedStatus();
                return this.GetTextBoxValue(this.txtGroup2DimLevel);
            }
            set
            {
                this.CheckDisposedStatus();
                int currentValue;
                if (!int.TryParse(this.txtGroup2DimLevel.Text, out currentValue) || currentValue != value)
                {
                    Threading.ExecuteAction(() => this.txtGroup2DimLevel.Text = value.ToString(CultureInfo.InvariantCulture), this);
                    this.InvokeValuesChanged();
                }
            }
        }

        public BorderStatus Group2DimLevelStatus
        {
            get
            {
                this.CheckDisposedStatus();
                return this.txtGroup2DimLevel.WidgetStatus;
            }
            set
            {
                this.CheckDisposedStatus();
                Threading.ExecuteAction(() => this.txtGroup2DimLevel.WidgetStatus = value, this);
            }
        }

        public string Group2DimLevelStatusMessage
        {
            get
            {
                this.CheckDisposedStatus();
                return this._group2DimLevelDecorator.StatusMessage;
            }
            set
            {
                this.CheckDisposedStatus();
                Threading.ExecuteAction(() => this._group2DimLevelDecorator.StatusMessage = value, this);
            }
        }

        /// <summary>
        /// Same compare-then-write rule as Group1DimLevel, applied to the group 3 box.
        /// </summary>
        public int Group3DimLevel
        {
            get
            {
                this.CheckDisposedStatus();
                return this.GetTextBoxValue(this.txtGroup3DimLevel);
            }
            set
            {
                this.CheckDisposedStatus();
                int currentValue;
                if (!int.TryParse(this.txtGroup3DimLevel.Text, out currentValue) || currentValue != value)
                {
                    Threading.ExecuteAction(() => this.txtGroup3DimLevel.Text = value.ToString(CultureInfo.InvariantCulture), this);
                    this.InvokeValuesChanged();
                }
            }
        }

        public BorderStatus Group3DimLevelStatus
        {
            get
            {
                this.CheckDisposedStatus();
                return this.txtGroup3DimLevel.WidgetStatus;
            }
            set
            {
                this.CheckDisposedStatus();
                Threading.ExecuteAction(() => this.txtGroup3DimLevel.WidgetStatus = value, this);
            }
        }

        public string Group3DimLevelStatusMessage
        {
            get
            {
                this.CheckDisposedStatus();
                return this._group3DimLevelDecorator.StatusMessage;
            }
            set
            {
                this.CheckDisposedStatus();
                Threading.ExecuteAction(() => this._group3DimLevelDecorator.StatusMessage = value, this);
            }
        }

        /// <summary>
        /// Same compare-then-write rule as Group1DimLevel, applied to the group 4 box.
        /// </summary>
        public int Group4DimLevel
        {
            get
            {
                this.CheckDisposedStatus();
                return this.GetTextBoxValue(this.txtGroup4DimLevel);
            }
            set
            {
                this.CheckDisposedStatus();
                int currentValue;
                if (!int.TryParse(this.txtGroup4DimLevel.Text, out currentValue) || currentValue != value)
                {
                    Threading.ExecuteAction(() => this.txtGroup4DimLevel.Text = value.ToString(CultureInfo.InvariantCulture), this);
                    this.InvokeValuesChanged();
                }
            }
        }

        public BorderStatus Group4DimLevelStatus
        {
            get
            {
                this.CheckDisposedStatus();
                return this.txtGroup4DimLevel.WidgetStatus;
            }
            set
            {
                this.CheckDisposedStatus();
                Threading.ExecuteAction(() => this.txtGroup4DimLevel.WidgetStatus = value, this);
            }
        }

        public string Group4DimLevelStatusMessage
        {
            get
            {
                this.CheckDisposedStatus();
                return this._group4DimLevelDecorator.StatusMessage;
            }
            set
            {
                this.CheckDisposedStatus();
                Threading.ExecuteAction(() => this._group4DimLevelDecorator.StatusMessage = value, this);
            }
        }

        /// <summary>
        /// Same rule again for group 5. It works even when group 5 is hidden because
        /// fullFunctionality was false.
        /// </summary>
        public int Group5DimLevel
        {
            get
            {
                this.CheckDisposedStatus();
                return this.GetTextBoxValue(this.txtGroup5DimLevel);
            }
            set
            {
                this.CheckDisposedStatus();
                int currentValue;
                if (!int.TryParse(this.txtGroup5DimLevel.Text, out currentValue) || currentValue != value)
                {
                    Threading.ExecuteAction(() => this.txtGroup5DimLevel.Text = value.ToString(CultureInfo.InvariantCulture), this);
                    this.InvokeValuesChanged();
                }
            }
        }

        public BorderStatus Group5DimLevelStatus
        {
            get
            {
                this.CheckDisposedStatus();
                return this.txtGroup5DimLevel.WidgetStatus;
            }
            set
            {
                this.CheckDisposedStatus();
                Threading.ExecuteAction(() => this.txtGroup5DimLevel.WidgetStatus = value, this);
            }
        }

        public string Group5DimLevelStatusMessage
        {
            get
            {
                this.CheckDisposedStatus();
                return this._group5DimLevelDecorator.StatusMessage;
            }
            set
            {
                this.CheckDisposedStatus();
                Threading.ExecuteAction(() => this._group5DimLevelDecorator.StatusMessage = value, this);
            }
        }

        /// <summary>
        /// The getter captures Checked into a local inside Threading.ExecuteAction and returns that
        /// local. The setter assigns Checked and then refreshes which dependent widgets are
        /// enabled.
        /// </summary>
        public bool Group1EnableDaylight
        {
            get
            {
                this.CheckDisposedStatus();
                var hasSelection = false;
                Threading.ExecuteAction(() => hasSelection = this.chkGroup1EnableDaylight.Checked, this);
                return hasSelection;
            }
            set
            {
                this.CheckDisposedStatus();
                Threading.ExecuteAction(() => this.chkGroup1EnableDaylight.Checked = value, this);
                // Refreshes the enabled state explicitly after the assignment, so the group's dim
                // box and override box follow the new value. This setter does not call
                // InvokeValuesChanged itself.
                Threading.ExecuteAction(this.UpdateControlsVisibility, this);
            }
        }

        public BorderStatus Group1EnableDaylightStatus
        {
            get
            {
                this.CheckDisposedStatus();
                return this.chkGroup1EnableDaylight.WidgetStatus;
            }
            set
            {
                this.CheckDisposedStatus();
                Threading.ExecuteAction(() => this.chkGroup1EnableDaylight.WidgetStatus = value, this);
            }
        }

        public string Group1EnableDaylightStatusMessage
        {
            get
            {
                this.CheckDisposedStatus();
                return this._group1EnableDaylightDecorator.StatusMessage;
            }
            set
            {
                this.CheckDisposedStatus();
                Threading.ExecuteAction(() => this._group1EnableDaylightDecorator.StatusMessage = value, this);
            }
        }

        /// <summary>
        /// Same get and set pattern as Group1EnableDaylight, for group 2.
        /// </summary>
        public bool Group2EnableDaylight
        {
            get
            {
                this.CheckDisposedStatus();
                var hasSelection = false;
                Threading.ExecuteAction(() => hasSelection = this.chkGroup2EnableDaylight.Checked, this);
                return hasSelection;
            }
            set
            {
                this.CheckDisposedStatus();
                Threading.ExecuteAction(() => this.chkGroup2EnableDaylight.Checked = value, this);
                Threading.ExecuteAction(this.UpdateControlsVisibility, this);
            }
        }

        public BorderStatus Group2EnableDaylightStatus
        {
            get
            {
                this.CheckDisposedStatus();
                return this.chkGroup2EnableDaylight.WidgetStatus;
            }
            set
            {
                this.CheckDisposedStatus();
                Threading.ExecuteAction(() => this.chkGroup2EnableDaylight.WidgetStatus = value, this);
            }
        }

        public string Group2EnableDaylightStatusMessage
        {
            get
            {
                this.CheckDisposedStatus();
                return this._group2EnableDaylightDecorator.StatusMessage;
            }
            set
            {
                this.CheckDisposedStatus();
                Threading.ExecuteAction(() => this._group2EnableDaylightDecorator.StatusMessage = value, this);
            }
        }

        /// <summary>
        /// Same get and set pattern as Group1EnableDaylight, for group 3.
        /// </summary>
        public bool Group3EnableDaylight
        {
            get
            {
                this.CheckDisposedStatus();
                var hasSelection = false;
                Threading.ExecuteAction(() => hasSelection = this.chkGroup3EnableDaylight.Checked, this);
                return hasSelection;
            }
            set
            {
                this.CheckDisposedStatus();
                Threading.ExecuteAction(() => this.chkGroup3EnableDaylight.Checked = value, this);
                Threading.ExecuteAction(this.UpdateControlsVisibility, this);
            }
        }

        public BorderStatus Group3EnableDaylightStatus
        {
            get
            {
                this.CheckDisposedStatus();
                return this.chkGroup3EnableDaylight.WidgetStatus;
            }
            set
            {
                this.CheckDisposedStatus();
                Threading.ExecuteAction(() => this.chkGroup3EnableDaylight.WidgetStatus = value, this);
            }
        }

        public string Group3EnableDaylightStatusMessage
        {
            get
            {
                this.CheckDisposedStatus();
                return this._group3EnableDaylightDecorator.StatusMessage;
            }
            set
            {
                this.CheckDisposedStatus();
                Threading.ExecuteAction(() => this._group3EnableDaylightDecorator.StatusMessage = value, this);
            }
        }

        /// <summary>
        /// Same get and set pattern as Group1EnableDaylight, for group 4.
        /// </summary>
        public bool Group4EnableDaylight
        {
            get
            {
                this.CheckDisposedStatus();
                var hasSelection = false;
                Threading.ExecuteAction(() => hasSelection = this.chkGroup4EnableDaylight.Checked, this);
                return hasSelection;
            }
            set
            {
                this.CheckDisposedStatus();
                Threading.ExecuteAction(() => this.chkGroup4EnableDaylight.Checked = value, this);
                Threading.ExecuteAction(this.UpdateControlsVisibility, this);
            }
        }

        public BorderStatus Group4EnableDaylightStatus
        {
            get
            {
                this.CheckDisposedStatus();
                return this.chkGroup4EnableDaylight.WidgetStatus;
            }
            set
            {
                this.CheckDisposedStatus();
                Threading.ExecuteAction(() => this.chkGroup4EnableDaylight.WidgetStatus = value, this);
            }
        }

        public string Group4EnableDaylightStatusMessage
        {
            get
            {
                this.CheckDisposedStatus();
                return this._group4EnableDaylightDecorator.StatusMessage;
            }
            set
            {
                this.CheckDisposedStatus();
                Threading.ExecuteAction(() => this._group4EnableDaylightDecorator.StatusMessage = value, this);
            }
        }

        /// <summary>
        /// Same get and set pattern as Group1EnableDaylight, for group 5.
        /// </summary>
        public bool Group5EnableDaylight
        {
            get
            {
                this.CheckDisposedStatus();
                var hasSelection = false;
                Threading.ExecuteAction(() => hasSelection = this.chkGroup5EnableDaylight.Checked, this);
                return hasSelection;
            }
            set
            {
                this.CheckDisposedStatus();
                Threading.ExecuteAction(() => this.chkGroup5EnableDaylight.Checked = value, this);
                Threading.ExecuteAction(this.UpdateControlsVisibility, this);
            }
        }

        public BorderStatus Group5EnableDaylightStatus
        {
            get
            {
                this.CheckDisposedStatus();
                return this.chkGroup5EnableDaylight.WidgetStatus;
            }
            set
            {
                this.CheckDisposedStatus();
                Threading.ExecuteAction(() => this.chkGroup5EnableDaylight.WidgetStatus = value, this);
            }
        }

        public string Group5EnableDaylightStatusMessage
        {
            get
            {
                this.CheckDisposedStatus();
                return this._group5EnableDaylightDecorator.StatusMessage;
            }
            set
            {
                this.CheckDisposedStatus();
                Threading.ExecuteAction(() => this._group5EnableDaylightDecorator.StatusMessage = value, this);
            }
        }

        /// <summary>
        /// The setter only assigns Checked. It neither refreshes enabled states nor calls
        /// InvokeValuesChanged, and it assigns even while the box is disabled because the group's
        /// enable box is unchecked.
        /// </summary>
        public bool Group1OverrideDaylight
        {
            get
            {
                this.CheckDisposedStatus();
                var hasSelection = false;
                Threading.ExecuteAction(() => hasSelection = this.chkGroup1OverrideDaylight.Checked, this);
                return hasSelection;
            }
            set
            {
                this.CheckDisposedStatus();
                Threading.ExecuteAction(() => this.chkGroup1OverrideDaylight.Checked = value, this);
            }
        }

        public BorderStatus Group1OverrideDaylightStatus
        {
            get
            {
                this.CheckDisposedStatus();
                return this.chkGroup1OverrideDaylight.WidgetStatus;
            }
            set
            {
                this.CheckDisposedStatus();
                Threading.ExecuteAction(() => this.chkGroup1OverrideDaylight.WidgetStatus = value, this);
            }
        }

        public string Group1OverrideDaylightStatusMessage
        {
            get
            {
                this.CheckDisposedStatus();
                return this._group1OverrideDaylightDecorator.StatusMessage;
            }
            set
            {
                this.CheckDisposedStatus();
                Threading.ExecuteAction(() => this._group1OverrideDaylightDecorator.StatusMessage = value, this);
            }
        }

        /// <summary>
        /// Same pattern as Group1OverrideDaylight, for group 2.
        /// </summary>
        public bool Group2OverrideDaylight
        {
            get
            {
                this.CheckDisposedStatus();
                var hasSelection = false;
                Threading.ExecuteAction(() => hasSelection = this.chkGroup2OverrideDaylight.Checked, this);
                return hasSelection;
            }
            set
            {
                this.CheckDisposedStatus();
                Threading.ExecuteAction(() => this.chkGroup2OverrideDaylight.Checked = value, this);
            }
        }

        public BorderStatus Group2OverrideDaylightStatus
        {
            get
            {
                this.CheckDisposedStatus();
                return this.chkGroup2OverrideDaylight.WidgetStatus;
            }
            set
            {
                this.CheckDisposedStatus();
                Threading.ExecuteAction(() => this.chkGroup2OverrideDaylight.WidgetStatus = value, this);
            }
        }

        public string Group2OverrideDaylightStatusMessage
        {
            get
            {
                this.CheckDisposedStatus();
                return this._group2OverrideDaylightDecorator.StatusMessage;
            }
            set
            {
                this.CheckDisposedStatus();
                Threading.ExecuteAction(() => this._group2OverrideDaylightDecorator.StatusMessage = value, this);
            }
        }

        /// <summary>
        /// Same pattern as Group1OverrideDaylight, for group 3.
        /// </summary>
        public bool Group3OverrideDaylight
        {
            get
            {
                this.CheckDisposedStatus();
                var hasSelection = false;
                Threading.ExecuteAction(() => hasSelection = this.chkGroup3OverrideDaylight.Checked, this);
                return hasSelection;
            }
            set
            {
                this.CheckDisposedStatus();
                Threading.ExecuteAction(() => this.chkGroup3OverrideDaylight.Checked = value, this);
            }
        }

        public BorderStatus Group3OverrideDaylightStatus
        {
            get
            {
                this.CheckDisposedStatus();
                return this.chkGroup3OverrideDaylight.WidgetStatus;
            }
            set
            {
                this.CheckDisposedStatus();
                Threading.ExecuteAction(() => this.chkGroup3OverrideDaylight.WidgetStatus = value, this);
            }
        }

        public string Group3OverrideDaylightStatusMessage
        {
            get
            {
                this.CheckDisposedStatus();
                return this._group3OverrideDaylightDecorator.StatusMessage;
            }
            set
            {
                this.CheckDisposedStatus();
                Threading.ExecuteAction(() => this._group3OverrideDaylightDecorator.StatusMessage = value, this);
            }
        }

        /// <summary>
        /// Same pattern as Group1OverrideDaylight, for group 4.
        /// </summary>
        public bool Group4OverrideDaylight
        {
            get
            {
                this.CheckDisposedStatus();
                var hasSelection = false;
                Threading.ExecuteAction(() => hasSelection = this.chkGroup4OverrideDaylight.Checked, this);
                return hasSelection;
            }
            set
            {
                this.CheckDisposedStatus();
                Threading.ExecuteAction(() => this.chkGroup4OverrideDaylight.Checked = value, this);
            }
        }

        public BorderStatus Group4OverrideDaylightStatus
        {
            get
            {
                this.CheckDisposedStatus();
                return this.chkGroup4OverrideDaylight.WidgetStatus;
            }
            set
            {
                this.CheckDisposedStatus();
                Threading.ExecuteAction(() => this.chkGroup4OverrideDaylight.WidgetStatus = value, this);
            }
        }


        /// <summary>
        /// Locks or unlocks the whole grid. The flag is stored in _configuringAllowed and applied
        /// by UpdateViewState.
        /// </summary>
        public bool ConfiguringAllowed
        {
            get
            {
                this.CheckDisposedStatus();
                return _configuringAllowed;
            }
            set
            {
                this.CheckDisposedStatus();
                // Returning early on an unchanged value avoids a redundant dispatch through
                // Threading.ExecuteAction.
                if (_configuringAllowed == value)
                {
                    return;
                }

                // The field is written before the dispatch because UpdateViewState reads it rather
                // than taking the value as an argument.
                _configuringAllowed = value;
                Threading.ExecuteAction(UpdateViewState, this);
            }
        }

        public string Group4OverrideDaylightStatusMessage
        {
            get
            {
                this.CheckDisposedStatus();
                return this._group4OverrideDaylightDecorator.StatusMessage;
            }
            set
            {
                this.CheckDisposedStatus();
                Threading.ExecuteAction(() => this._group4OverrideDaylightDecorator.StatusMessage = value, this);
            }
        }

        /// <summary>
        /// Same pattern as Group1OverrideDaylight, for the group 5 box.
        /// </summary>
        public bool Group5OverrideDaylight
        {
            get
            {
                this.CheckDisposedStatus();
                var hasSelection = false;
                Threading.ExecuteAction(() => hasSelection = this.chkGroup5OverrideDaylight.Checked, this);
                return hasSelection;
            }
            set
            {
                this.CheckDisposedStatus();
                Threading.ExecuteAction(() => this.chkGroup5OverrideDaylight.Checked = value, this);
            }
        }

        public BorderStatus Group5OverrideDaylightStatus
        {
            get
            {
                this.CheckDisposedStatus();
                return this.chkGroup5OverrideDaylight.WidgetStatus;
            }
            set
            {
                this.CheckDisposedStatus();
                Threading.ExecuteAction(() => this.chkGroup5OverrideDaylight.WidgetStatus = value, this);
            }
        }

        public string Group5OverrideDaylightStatusMessage
        {
            get
            {
                this.CheckDisposedStatus();
                return this._group5OverrideDaylightDecorator.StatusMessage;
            }
            set
            {
                this.CheckDisposedStatus();
                Threading.ExecuteAction(() => this._group5OverrideDaylightDecorator.StatusMessage = value, this);
            }
        }

        /// <summary>
        /// All fifteen decorators are disposed before base.Dispose releases the widgets they wrap.
        /// This runs whether disposing is true or false.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            this._group1DimLevelDecorator.Dispose();
            this._group2DimLevelDecorator.Dispose();
            this._group3DimLevelDecorator.Dispose();
            this._group4DimLevelDecorator.Dispose();
            this._group5DimLevelDecorator.Dispose();
            this._group1EnableDaylightDecorator.Dispose();
            this._group2EnableDaylightDecorator.Dispose();
            this._group3EnableDaylightDecorator.Dispose();
            this._group4EnableDaylightDecorator.Dispose();
            this._group5EnableDaylightDecorator.Dispose();
            this._group1OverrideDaylightDecorator.Dispose();
            this._group2OverrideDaylightDecorator.Dispose();
            this._group3OverrideDaylightDecorator.Dispose();
            this._group4OverrideDaylightDecorator.Dispose();
            this._group5OverrideDaylightDecorator.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Called at the start of every property accessor, so using this control after disposal
        /// throws ObjectDisposedException carrying the class name.
        /// </summary>
        private void CheckDisposedStatus()
        {
            if (this.IsDisposed)
            {
                throw new ObjectDisposedException(this.GetType().Name);
            }
        }

        /// <summary>
        /// Copies the text out through Threading.ExecuteAction, then parses it on the caller's
        /// side. Empty or non-numeric text returns 0; for example, "" gives 0 and "75" gives 75.
        /// </summary>
        private int GetTextBoxValue(ZentevikTextBox textBox)
        {
            var textValue = string.Empty;
            Threading.ExecuteAction(() => textValue = textBox.Text, this);
            int outputValue;
            return int.TryParse(textValue, out outputValue) ? outputValue : 0;
        }

        /// <summary>
        /// Shared by all five enable check boxes. The enabled state is refreshed before listeners
        /// are notified, so anything reacting to InvokeValuesChanged already sees the dependent
        /// widgets in their new state.
        /// </summary>
        private void ChkGroupEnableDaylightCheckChanged(object sender, EventArgs e)
        {
            this.UpdateControlsVisibility();
            this.InvokeValuesChanged();
        }

        /// <summary>
        /// Shared by all five override check boxes. It only notifies, since an override has no
        /// dependent widgets.
        /// </summary>
        private void ChkGroupOverrideDaylightCheckChanged(object sender, EventArgs e)
        {
            this.InvokeValuesChanged();
        }

        /// <summary>
        /// Disabling the table panel disables every input at once. The per-widget Enabled values
        /// set by UpdateControlsVisibility are left untouched here.
        /// </summary>
        private void UpdateViewState()
        {
            this.tableLayoutPanel.Enabled = this._configuringAllowed;
        }

        /// <summary>
        /// Shared Validating handler for all five dim-level boxes. It normalises the text to a
        /// whole number from 0 to 100 and always notifies. It never sets e.Cancel, so focus is
        /// always free to leave the box.
        /// </summary>
        private void TxtDimLevelValidating(object sender, CancelEventArgs e)
        {
            // Any sender that is not a ZentevikTextBox is ignored without notifying.
            var textBox = sender as ZentevikTextBox;
            if (textBox == null)
            {
                return;
            }

            // Empty text becomes "0" and clearing a box is reported as a change.
            if (textBox.Text == string.Empty)
            {
                textBox.Text = "0";
                this.InvokeValuesChanged();
                return;
            }

            int dimLevel;
            // Text that parses is bounded by Validation.Clip using DIM_LEVEL_MIN and
            // DIM_LEVEL_MAX, then written back in invariant form.
            if (int.TryParse(textBox.Text, out dimLevel))
            {
                dimLevel = Validation.Clip(dimLevel, DIM_LEVEL_MIN, DIM_LEVEL_MAX);
                textBox.Text = dimLevel.ToString(CultureInfo.InvariantCulture);
            }
            else
            {
                // Text that does not parse is replaced by "0". Characters that char.IsDigit
                // accepts but int.TryParse rejects, such as non-Latin decimal digits, end up here.
                textBox.Text = "0";
            }
            // Notifies even when the text is unchanged, so leaving a box that still holds "40"
            // raises InvokeValuesChanged again.
            this.InvokeValuesChanged();
        }

        /// <summary>
        /// Filters keystrokes typed into the dim-level boxes. Only digits and backspace reach the
        /// text, while Enter and Tab each get extra handling before being suppressed.
        /// </summary>
        private void TxtDimLevelKeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                // Enter triggers Validate before the key itself is filtered out by the next line.
                this.Validate();
            }
            // Setting Handled suppresses every character except digits and backspace, including
            // Enter and Tab. For example, typing "5a" leaves only "5" in the box.
            e.Handled = !char.IsDigit(e.KeyChar) && e.KeyChar != DELETE;
            // A Tab keystroke on an empty box writes "0" directly, with no notification from this
            // handler. Any later Validating call then sees "0" and takes the parse path instead of
            // the empty-text path.
            if (e.KeyChar == '\t')
            {
                if (sender is ZentevikTextBox textBox)
                {
                    if (string.IsNullOrEmpty(textBox.Text))
                    {
                        textBox.Text = "0";
                    }
                }
            }
        }

        /// <summary>
        /// Sets Enabled, not Visible. Each group's override box and dim box are editable only while
        /// that group's enable box is checked. For example, unchecking group 3 disables
        /// txtGroup3DimLevel and chkGroup3OverrideDaylight but keeps their values.
        /// </summary>
        private void UpdateControlsVisibility()
        {
            this.chkGroup1OverrideDaylight.Enabled = this.chkGroup1EnableDaylight.Checked;
            this.chkGroup2OverrideDaylight.Enabled = this.chkGroup2EnableDaylight.Checked;
            this.chkGroup3OverrideDaylight.Enabled = this.chkGroup3EnableDaylight.Checked;
            this.chkGroup4OverrideDaylight.Enabled = this.chkGroup4EnableDaylight.Checked;
            this.chkGroup5OverrideDaylight.Enabled = this.chkGroup5EnableDaylight.Checked;
            this.txtGroup1DimLevel.Enabled = this.chkGroup1EnableDaylight.Checked;
            this.txtGroup2DimLevel.Enabled = this.chkGroup2EnableDaylight.Checked;
            this.txtGroup3DimLevel.Enabled = this.chkGroup3EnableDaylight.Checked;
            this.txtGroup4DimLevel.Enabled = this.chkGroup4EnableDaylight.Checked;
            this.txtGroup5DimLevel.Enabled = this.chkGroup5EnableDaylight.Checked;
        }
        

        /// <summary>
        /// Builds a 12-column, 7-row table. Column 0 holds the row captions, and groups 1 to 5 take
        /// the column pairs 1-2, 3-4, 5-6, 7-8 and 9-10 as input and "%" label. Rows 2 to 5 hold
        /// the headers, enable boxes, dim boxes and override boxes. Tab indexes run through each
        /// group in turn: enable, then dim, then override. This method also wires every input to
        /// the handlers above.
        /// </summary>
        private void InitializeComponent()
        {
            this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.chkGroup1OverrideDaylight = new LordeMex.ZentevikCheckBox();
            this.chkGroup4OverrideDaylight = new LordeMex.ZentevikCheckBox();
            this.chkGroup3OverrideDaylight = new LordeMex.ZentevikCheckBox();
            this.chkGroup2OverrideDaylight = new LordeMex.ZentevikCheckBox();
            this.lblOverrideDaylight = new LordeMex.ZentevikLabel();
            this.lblGroup1 = new LordeMex.ZentevikLabel();
            this.lblGroup2 = new LordeMex.ZentevikLabel();
            this.lblGroup3 = new LordeMex.ZentevikLabel();
            this.lblGroup4 = new LordeMex.ZentevikLabel();
            this.lblEnableDaylight = new LordeMex.ZentevikLabel();
            this.chkGroup1EnableDaylight = new LordeMex.ZentevikCheckBox();
            this.chkGroup2EnableDaylight = new LordeMex.ZentevikCheckBox();
            this.chkGroup3EnableDaylight = new LordeMex.ZentevikCheckBox();
            this.chkGroup4EnableDaylight = new LordeMex.ZentevikCheckBox();
            this.lblDimLevel = new LordeMex.ZentevikLabel();
            this.zentevikLabel1 = new LordeMex.ZentevikLabel();
            this.zentevikLabel3 = new LordeMex.ZentevikLabel();
            this.zentevikLabel5 = new LordeMex.ZentevikLabel();
            this.zentevikLabel8 = new LordeMex.ZentevikLabel();
            this.lblGroup5 = new LordeMex.ZentevikLabel();
            this.chkGroup5EnableDaylight = new LordeMex.ZentevikCheckBox();
            this.zentevikLabel4 = new LordeMex.ZentevikLabel();
            this.chkGroup5OverrideDaylight = new LordeMex.ZentevikCheckBox();
            this.txtGroup1DimLevel = new LordeMex.ZentevikTextBox();
            this.txtGroup2DimLevel = new LordeMex.ZentevikTextBox();
            this.txtGroup3DimLevel = new LordeMex.ZentevikTextBox();
            this.txtGroup4DimLevel = new LordeMex.ZentevikTextBox();
            this.txtGroup5DimLevel = new LordeMex.ZentevikTextBox();
            this.tableLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel
            // 
            this.tableLayoutPanel.ColumnCount = 12;
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 212F));
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 85F));
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 85F));
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 85F));
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 85F));
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 85F));
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel.Controls.Add(this.chkGroup1OverrideDaylight, 1, 5);
            this.tableLayoutPanel.Controls.Add(this.chkGroup4OverrideDaylight, 7, 5);
            this.tableLayoutPanel.Controls.Add(this.chkGroup3OverrideDaylight, 5, 5);
            this.tableLayoutPanel.Controls.Add(this.chkGroup2OverrideDaylight, 3, 5);
            this.tableLayoutPanel.Controls.Add(this.lblOverrideDaylight, 0, 5);
            this.tableLayoutPanel.Controls.Add(this.lblGroup1, 1, 2);
            this.tableLayoutPanel.Controls.Add(this.lblGroup2, 3, 2);
            this.tableLayoutPanel.Controls.Add(this.lblGroup3, 5, 2);
            this.tableLayoutPanel.Controls.Add(this.lblGroup4, 7, 2);
            this.tableLayoutPanel.Controls.Add(this.lblEnableDaylight, 0, 3);
            this.tableLayoutPanel.Controls.Add(this.chkGroup1EnableDaylight, 1, 3);
            this.tableLayoutPanel.Controls.Add(this.chkGroup2EnableDaylight, 3, 3);
            this.tableLayoutPanel.Controls.Add(this.chkGroup3EnableDaylight, 5, 3);
            this.tableLayoutPanel.Controls.Add(this.chkGroup4EnableDaylight, 7, 3);
            this.tableLayoutPanel.Controls.Add(this.lblDimLevel, 0, 4);
            this.tableLayoutPanel.Controls.Add(this.zentevikLabel1, 2, 4);
            this.tableLayoutPanel.Controls.Add(this.zentevikLabel3, 4, 4);
            this.tableLayoutPanel.Controls.Add(this.zentevikLabel5, 6, 4);
            this.tableLayoutPanel.Controls.Add(this.zentevikLabel8, 8, 4);
            this.tableLayoutPanel.Controls.Add(this.lblGroup5, 9, 2);
            this.tableLayoutPanel.Controls.Add(this.chkGroup5EnableDaylight, 9, 3);
            this.tableLayoutPanel.Controls.Add(this.zentevikLabel4, 10, 4);
            this.tableLayoutPanel.Controls.Add(this.chkGroup5OverrideDaylight, 9, 5);
            this.tableLayoutPanel.Controls.Add(this.txtGroup1DimLevel, 1, 4);
            this.tableLayoutPanel.Controls.Add(this.txtGroup2DimLevel, 3, 4);
            this.tableLayoutPanel.Controls.Add(this.txtGroup3DimLevel, 5, 4);
            this.tableLayoutPanel.Controls.Add(this.txtGroup4DimLevel, 7, 4);
            this.tableLayoutPanel.Controls.Add(this.txtGroup5DimLevel, 9, 4);
            this.tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            this.tableLayoutPanel.RowCount = 7;
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 5F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 0F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel.Size = new System.Drawing.Size(787, 142);
            this.tableLayoutPanel.TabIndex = 27;
            // 
            // chkGroup1OverrideDaylight
            // 
            this.chkGroup1OverrideDaylight.Checked = false;
            this.chkGroup1OverrideDaylight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chkGroup1OverrideDaylight.Font = new System.Drawing.Font("Verdana", 8F);
            this.chkGroup1OverrideDaylight.LabelText = null;
            this.chkGroup1OverrideDaylight.Location = new System.Drawing.Point(215, 78);
            this.chkGroup1OverrideDaylight.Name = "chkGroup1OverrideDaylight";
            this.chkGroup1OverrideDaylight.Size = new System.Drawing.Size(79, 19);
            this.chkGroup1OverrideDaylight.TabIndex = 3;
            this.chkGroup1OverrideDaylight.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.chkGroup1OverrideDaylight.CheckChangedEvent += new System.EventHandler(this.ChkGroupOverrideDaylightCheckChanged);
            // 
            // chkGroup4OverrideDaylight
            // 
            this.chkGroup4OverrideDaylight.Checked = false;
            this.chkGroup4OverrideDaylight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chkGroup4OverrideDaylight.Font = new System.Drawing.Font("Verdana", 8F);
            this.chkGroup4OverrideDaylight.LabelText = null;
            this.chkGroup4OverrideDaylight.Location = new System.Drawing.Point(560, 78);
            this.chkGroup4OverrideDaylight.Name = "chkGroup4OverrideDaylight";
            this.chkGroup4OverrideDaylight.Size = new System.Drawing.Size(79, 19);
            this.chkGroup4OverrideDaylight.TabIndex = 12;
            this.chkGroup4OverrideDaylight.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.chkGroup4OverrideDaylight.CheckChangedEvent += new System.EventHandler(this.ChkGroupOverrideDaylightCheckChanged);
            // 
            // chkGroup3OverrideDaylight
            // 
            this.chkGroup3OverrideDaylight.Checked = false;
            this.chkGroup3OverrideDaylight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chkGroup3OverrideDaylight.Font = new System.Drawing.Font("Verdana", 8F);
            this.chkGroup3OverrideDaylight.LabelText = null;
            this.chkGroup3OverrideDaylight.Location = new System.Drawing.Point(445, 78);
            this.chkGroup3OverrideDaylight.Name = "chkGroup3OverrideDaylight";
            this.chkGroup3OverrideDaylight.Size = new System.Drawing.Size(79, 19);
            this.chkGroup3OverrideDaylight.TabIndex = 9;
            this.chkGroup3OverrideDaylight.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.chkGroup3OverrideDaylight.CheckChangedEvent += new System.EventHandler(this.ChkGroupOverrideDaylightCheckChanged);
            // 
            // chkGroup2OverrideDaylight
            // 
            this.chkGroup2OverrideDaylight.Checked = false;
            this.chkGroup2OverrideDaylight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chkGroup2OverrideDaylight.Font = new System.Drawing.Font("Verdana", 8F);
            this.chkGroup2OverrideDaylight.LabelText = null;
            this.chkGroup2OverrideDaylight.Location = new System.Drawing.Point(330, 78);
            this.chkGroup2OverrideDaylight.Name = "chkGroup2OverrideDaylight";
            this.chkGroup2OverrideDaylight.Size = new System.Drawing.Size(79, 19);
            this.chkGroup2OverrideDaylight.TabIndex = 6;
            this.chkGroup2OverrideDaylight.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.chkGroup2OverrideDaylight.CheckChangedEvent += new System.EventHandler(this.ChkGroupOverrideDaylightCheckChanged);
            // 
            // lblOverrideDaylight
            // 
            this.lblOverrideDaylight.AutoSize = true;
            this.lblOverrideDaylight.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.lblOverrideDaylight.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblOverrideDaylight.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblOverrideDaylight.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.lblOverrideDaylight.Location = new System.Drawing.Point(3, 75);
            this.lblOverrideDaylight.Name = "lblOverrideDaylight";
            this.lblOverrideDaylight.Size = new System.Drawing.Size(205, 25);
            this.lblOverrideDaylight.TabIndex = 28;
            this.lblOverrideDaylight.Text = "Override daylight based dim level:";
            this.lblOverrideDaylight.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblGroup1
            // 
            this.lblGroup1.AutoSize = true;
            this.lblGroup1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.lblGroup1.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblGroup1.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblGroup1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.lblGroup1.Location = new System.Drawing.Point(215, 5);
            this.lblGroup1.Name = "lblGroup1";
            this.lblGroup1.Size = new System.Drawing.Size(53, 20);
            this.lblGroup1.TabIndex = 15;
            this.lblGroup1.Text = "Group 1";
            this.lblGroup1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblGroup2
            // 
            this.lblGroup2.AutoSize = true;
            this.lblGroup2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.lblGroup2.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblGroup2.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblGroup2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.lblGroup2.Location = new System.Drawing.Point(330, 5);
            this.lblGroup2.Name = "lblGroup2";
            this.lblGroup2.Size = new System.Drawing.Size(53, 20);
            this.lblGroup2.TabIndex = 16;
            this.lblGroup2.Text = "Group 2";
            this.lblGroup2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblGroup3
            // 
            this.lblGroup3.AutoSize = true;
            this.lblGroup3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.lblGroup3.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblGroup3.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblGroup3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.lblGroup3.Location = new System.Drawing.Point(445, 5);
            this.lblGroup3.Name = "lblGroup3";
            this.lblGroup3.Size = new System.Drawing.Size(53, 20);
            this.lblGroup3.TabIndex = 17;
            this.lblGroup3.Text = "Group 3";
            this.lblGroup3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblGroup4
            // 
            this.lblGroup4.AutoSize = true;
            this.lblGroup4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.lblGroup4.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblGroup4.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblGroup4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.lblGroup4.Location = new System.Drawing.Point(560, 5);
            this.lblGroup4.Name = "lblGroup4";
            this.lblGroup4.Size = new System.Drawing.Size(53, 20);
            this.lblGroup4.TabIndex = 18;
            this.lblGroup4.Text = "Group 4";
            this.lblGroup4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblEnableDaylight
            // 
            this.lblEnableDaylight.AutoSize = true;
            this.lblEnableDaylight.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.lblEnableDaylight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblEnableDaylight.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblEnableDaylight.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.lblEnableDaylight.Location = new System.Drawing.Point(3, 25);
            this.lblEnableDaylight.Name = "lblEnableDaylight";
            this.lblEnableDaylight.Size = new System.Drawing.Size(206, 25);
            this.lblEnableDaylight.TabIndex = 12;
            this.lblEnableDaylight.Text = "Enable for daylight based control:";
            this.lblEnableDaylight.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // chkGroup1EnableDaylight
            // 
            this.chkGroup1EnableDaylight.Checked = false;
            this.chkGroup1EnableDaylight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chkGroup1EnableDaylight.Font = new System.Drawing.Font("Verdana", 8F);
            this.chkGroup1EnableDaylight.LabelText = null;
            this.chkGroup1EnableDaylight.Location = new System.Drawing.Point(215, 28);
            this.chkGroup1EnableDaylight.Name = "chkGroup1EnableDaylight";
            this.chkGroup1EnableDaylight.Size = new System.Drawing.Size(79, 19);
            this.chkGroup1EnableDaylight.TabIndex = 1;
            this.chkGroup1EnableDaylight.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.chkGroup1EnableDaylight.CheckChangedEvent += new System.EventHandler(this.ChkGroupEnableDaylightCheckChanged);
            // 
            // chkGroup2EnableDaylight
            // 
            this.chkGroup2EnableDaylight.Checked = false;
            this.chkGroup2EnableDaylight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chkGroup2EnableDaylight.Font = new System.Drawing.Font("Verdana", 8F);
            this.chkGroup2EnableDaylight.LabelText = null;
            this.chkGroup2EnableDaylight.Location = new System.Drawing.Point(330, 28);
            this.chkGroup2EnableDaylight.Name = "chkGroup2EnableDaylight";
            this.chkGroup2EnableDaylight.Size = new System.Drawing.Size(79, 19);
            this.chkGroup2EnableDaylight.TabIndex = 4;
            this.chkGroup2EnableDaylight.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.chkGroup2EnableDaylight.CheckChangedEvent += new System.EventHandler(this.ChkGroupEnableDaylightCheckChanged);
            // 
            // chkGroup3EnableDaylight
            // 
            this.chkGroup3EnableDaylight.Checked = false;
            this.chkGroup3EnableDaylight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chkGroup3EnableDaylight.Font = new System.Drawing.Font("Verdana", 8F);
            this.chkGroup3EnableDaylight.LabelText = null;
            this.chkGroup3EnableDaylight.Location = new System.Drawing.Point(445, 28);
            this.chkGroup3EnableDaylight.Name = "chkGroup3EnableDaylight";
            this.chkGroup3EnableDaylight.Size = new System.Drawing.Size(79, 19);
            this.chkGroup3EnableDaylight.TabIndex = 7;
            this.chkGroup3EnableDaylight.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.chkGroup3EnableDaylight.CheckChangedEvent += new System.EventHandler(this.ChkGroupEnableDaylightCheckChanged);
            // 
            // chkGroup4EnableDaylight
            // 
            this.chkGroup4EnableDaylight.Checked = false;
            this.chkGroup4EnableDaylight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chkGroup4EnableDaylight.Font = new System.Drawing.Font("Verdana", 8F);
            this.chkGroup4EnableDaylight.LabelText = null;
            this.chkGroup4EnableDaylight.Location = new System.Drawing.Point(560, 28);
            this.chkGroup4EnableDaylight.Name = "chkGroup4EnableDaylight";
            this.chkGroup4EnableDaylight.Size = new System.Drawing.Size(79, 19);
            this.chkGroup4EnableDaylight.TabIndex = 10;
            this.chkGroup4EnableDaylight.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.chkGroup4EnableDaylight.CheckChangedEvent += new System.EventHandler(this.ChkGroupEnableDaylightCheckChanged);
            // 
            // lblDimLevel
            // 
            this.lblDimLevel.AutoSize = true;
            this.lblDimLevel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.lblDimLevel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblDimLevel.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblDimLevel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.lblDimLevel.Location = new System.Drawing.Point(3, 50);
            this.lblDimLevel.Name = "lblDimLevel";
            this.lblDimLevel.Size = new System.Drawing.Size(206, 25);
            this.lblDimLevel.TabIndex = 11;
            this.lblDimLevel.Text = "Dim level:";
            this.lblDimLevel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // zentevikLabel1
            // 
            this.zentevikLabel1.AutoSize = true;
            this.zentevikLabel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.zentevikLabel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.zentevikLabel1.Font = new System.Drawing.Font("Verdana", 8F);
            this.zentevikLabel1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.zentevikLabel1.Location = new System.Drawing.Point(300, 50);
            this.zentevikLabel1.Name = "zentevikLabel1";
            this.zentevikLabel1.Size = new System.Drawing.Size(24, 25);
            this.zentevikLabel1.TabIndex = 19;
            this.zentevikLabel1.Text = "%";
            this.zentevikLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // zentevikLabel3
            // 
            this.zentevikLabel3.AutoSize = true;
            this.zentevikLabel3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.zentevikLabel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.zentevikLabel3.Font = new System.Drawing.Font("Verdana", 8F);
            this.zentevikLabel3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.zentevikLabel3.Location = new System.Drawing.Point(415, 50);
            this.zentevikLabel3.Name = "zentevikLabel3";
            this.zentevikLabel3.Size = new System.Drawing.Size(24, 25);
            this.zentevikLabel3.TabIndex = 21;
            this.zentevikLabel3.Text = "%";
            this.zentevikLabel3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // zentevikLabel5
            // 
            this.zentevikLabel5.AutoSize = true;
            this.zentevikLabel5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.zentevikLabel5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.zentevikLabel5.Font = new System.Drawing.Font("Verdana", 8F);
            this.zentevikLabel5.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.zentevikLabel5.Location = new System.Drawing.Point(530, 50);
            this.zentevikLabel5.Name = "zentevikLabel5";
            this.zentevikLabel5.Size = new System.Drawing.Size(24, 25);
            this.zentevikLabel5.TabIndex = 23;
            this.zentevikLabel5.Text = "%";
            this.zentevikLabel5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // zentevikLabel8
            // 
            this.zentevikLabel8.AutoSize = true;
            this.zentevikLabel8.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.zentevikLabel8.Dock = System.Windows.Forms.DockStyle.Fill;
            this.zentevikLabel8.Font = new System.Drawing.Font("Verdana", 8F);
            this.zentevikLabel8.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.zentevikLabel8.Location = new System.Drawing.Point(645, 50);
            this.zentevikLabel8.Name = "zentevikLabel8";
            this.zentevikLabel8.Size = new System.Drawing.Size(24, 25);
            this.zentevikLabel8.TabIndex = 26;
            this.zentevikLabel8.Text = "%";
            this.zentevikLabel8.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblGroup5
            // 
            this.lblGroup5.AutoSize = true;
            this.lblGroup5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.lblGroup5.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblGroup5.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.lblGroup5.Location = new System.Drawing.Point(675, 5);
            this.lblGroup5.Name = "lblGroup5";
            this.lblGroup5.Size = new System.Drawing.Size(53, 13);
            this.lblGroup5.TabIndex = 30;
            this.lblGroup5.Text = "Group 5";
            this.lblGroup5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // chkGroup5EnableDaylight
            // 
            this.chkGroup5EnableDaylight.Checked = false;
            this.chkGroup5EnableDaylight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chkGroup5EnableDaylight.Font = new System.Drawing.Font("Verdana", 8F);
            this.chkGroup5EnableDaylight.LabelText = null;
            this.chkGroup5EnableDaylight.Location = new System.Drawing.Point(675, 28);
            this.chkGroup5EnableDaylight.Name = "chkGroup5EnableDaylight";
            this.chkGroup5EnableDaylight.Size = new System.Drawing.Size(79, 19);
            this.chkGroup5EnableDaylight.TabIndex = 13;
            this.chkGroup5EnableDaylight.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.chkGroup5EnableDaylight.CheckChangedEvent += new System.EventHandler(this.ChkGroupEnableDaylightCheckChanged);
            // 
            // zentevikLabel4
            // 
            this.zentevikLabel4.AutoSize = true;
            this.zentevikLabel4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.zentevikLabel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.zentevikLabel4.Font = new System.Drawing.Font("Verdana", 8F);
            this.zentevikLabel4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.zentevikLabel4.Location = new System.Drawing.Point(760, 50);
            this.zentevikLabel4.Name = "zentevikLabel4";
            this.zentevikLabel4.Size = new System.Drawing.Size(24, 25);
            this.zentevikLabel4.TabIndex = 33;
            this.zentevikLabel4.Text = "%";
            this.zentevikLabel4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // chkGroup5OverrideDaylight
            // 
            this.chkGroup5OverrideDaylight.Checked = false;
            this.chkGroup5OverrideDaylight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chkGroup5OverrideDaylight.Font = new System.Drawing.Font("Verdana", 8F);
            this.chkGroup5OverrideDaylight.LabelText = null;
            this.chkGroup5OverrideDaylight.Location = new System.Drawing.Point(675, 78);
            this.chkGroup5OverrideDaylight.Name = "chkGroup5OverrideDaylight";
            this.chkGroup5OverrideDaylight.Size = new System.Drawing.Size(79, 19);
            this.chkGroup5OverrideDaylight.TabIndex = 15;
            this.chkGroup5OverrideDaylight.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.chkGroup5OverrideDaylight.CheckChangedEvent += new System.EventHandler(this.ChkGroupOverrideDaylightCheckChanged);
            // 
            // txtGroup1DimLevel
            // 
            this.txtGroup1DimLevel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.txtGroup1DimLevel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtGroup1DimLevel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtGroup1DimLevel.Font = new System.Drawing.Font("Verdana", 8F);
            this.txtGroup1DimLevel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.txtGroup1DimLevel.Location = new System.Drawing.Point(215, 53);
            this.txtGroup1DimLevel.MaxLength = 3;
            this.txtGroup1DimLevel.Name = "txtGroup1DimLevel";
            this.txtGroup1DimLevel.Size = new System.Drawing.Size(79, 19);
            this.txtGroup1DimLevel.TabIndex = 2;
            this.txtGroup1DimLevel.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.txtGroup1DimLevel.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TxtDimLevelKeyPress);
            this.txtGroup1DimLevel.Validating += new System.ComponentModel.CancelEventHandler(this.TxtDimLevelValidating);
            // 
            // txtGroup2DimLevel
            // 
            this.txtGroup2DimLevel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.txtGroup2DimLevel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtGroup2DimLevel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtGroup2DimLevel.Font = new System.Drawing.Font("Verdana", 8F);
            this.txtGroup2DimLevel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.txtGroup2DimLevel.Location = new System.Drawing.Point(330, 53);
            this.txtGroup2DimLevel.MaxLength = 3;
            this.txtGroup2DimLevel.Name = "txtGroup2DimLevel";
            this.txtGroup2DimLevel.Size = new System.Drawing.Size(79, 19);
            this.txtGroup2DimLevel.TabIndex = 5;
            this.txtGroup2DimLevel.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.txtGroup2DimLevel.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TxtDimLevelKeyPress);
            this.txtGroup2DimLevel.Validating += new System.ComponentModel.CancelEventHandler(this.TxtDimLevelValidating);
            // 
            // txtGroup3DimLevel
            // 
            this.txtGroup3DimLevel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.txtGroup3DimLevel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtGroup3DimLevel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtGroup3DimLevel.Font = new System.Drawing.Font("Verdana", 8F);
            this.txtGroup3DimLevel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.txtGroup3DimLevel.Location = new System.Drawing.Point(445, 53);
            this.txtGroup3DimLevel.MaxLength = 3;
            this.txtGroup3DimLevel.Name = "txtGroup3DimLevel";
            this.txtGroup3DimLevel.Size = new System.Drawing.Size(79, 19);
            this.txtGroup3DimLevel.TabIndex = 8;
            this.txtGroup3DimLevel.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.txtGroup3DimLevel.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TxtDimLevelKeyPress);
            this.txtGroup3DimLevel.Validating += new System.ComponentModel.CancelEventHandler(this.TxtDimLevelValidating);
            // 
            // txtGroup4DimLevel
            // 
            this.txtGroup4DimLevel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.txtGroup4DimLevel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtGroup4DimLevel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtGroup4DimLevel.Font = new System.Drawing.Font("Verdana", 8F);
            this.txtGroup4DimLevel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.txtGroup4DimLevel.Location = new System.Drawing.Point(560, 53);
            this.txtGroup4DimLevel.MaxLength = 3;
            this.txtGroup4DimLevel.Name = "txtGroup4DimLevel";
            this.txtGroup4DimLevel.Size = new System.Drawing.Size(79, 19);
            this.txtGroup4DimLevel.TabIndex = 11;
            this.txtGroup4DimLevel.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.txtGroup4DimLevel.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TxtDimLevelKeyPress);
            this.txtGroup4DimLevel.Validating += new System.ComponentModel.CancelEventHandler(this.TxtDimLevelValidating);
            // 
            // txtGroup5DimLevel
            // 
            this.txtGroup5DimLevel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.txtGroup5DimLevel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtGroup5DimLevel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtGroup5DimLevel.Font = new System.Drawing.Font("Verdana", 8F);
            this.txtGroup5DimLevel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.txtGroup5DimLevel.Location = new System.Drawing.Point(675, 53);
            this.txtGroup5DimLevel.MaxLength = 3;
            this.txtGroup5DimLevel.Name = "txtGroup5DimLevel";
            this.txtGroup5DimLevel.Size = new System.Drawing.Size(79, 19);
            this.txtGroup5DimLevel.TabIndex = 14;
            this.txtGroup5DimLevel.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.txtGroup5DimLevel.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TxtDimLevelKeyPress);
            this.txtGroup5DimLevel.Validating += new System.ComponentModel.CancelEventHandler(this.TxtDimLevelValidating);
            // 
            // ZentevikActiLumeSceneControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.tableLayoutPanel);
            this.Name = "ZentevikActiLumeSceneControl";
            this.Size = new System.Drawing.Size(787, 142);
            this.tableLayoutPanel.ResumeLayout(false);
            this.tableLayoutPanel.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
