/*
 * A Windows Forms user control that edits dimming settings for up to five groups laid out in a
 * table. Each group has a combo box for its dim behavior and a text box for a numeric dim level
 * with a percent label. Public properties read and write these values plus each editor's border
 * status and status message, sending writes and combo reads through
 * Utility.Threading.ExecuteAction with this control. A level box is shown only while its group's
 * combo selection index equals the manual value given to SetDimBehaviors, and group 5 appears only
 * when the control is built with full functionality. User edits pass through key filtering,
 * Validating and Validated into the level fields, and each accepted edit or combo change calls
 * InvokeValuesChanged.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;



namespace LordeMex.Features
{
    public class ZentevikActiLumeWiredSceneControl : ZentevikActiLumeParentControl
    {
        /// <summary>
        /// Character code 8 (backspace), the one non-digit key TextBoxKeyPress lets through so
        /// digits can still be erased.
        /// </summary>
        private const char DELETE = '\x0008';
        /// <summary>
        /// Widths given to the group 5 columns (9 for its combo and level box, 10 for its percent
        /// label) when full functionality is on; otherwise the constructor sets both to 0 to
        /// collapse that group.
        /// </summary>
        private const int COLUMN_WIDTH_GROUP = 85;
        private const int COLUMN_WIDTH_GROUP_LABELS = 30;

        /// <summary>
        /// One decorator per combo and per level box; each holds the status message exposed by the
        /// matching StatusMessage property. All ten are created in the constructor and disposed in
        /// Dispose.
        /// </summary>
        private readonly ZentevikStatusDecorator _group1DimBehaviorDecorator;
        private readonly ZentevikStatusDecorator _group2DimBehaviorDecorator;
        private readonly ZentevikStatusDecorator _group3DimBehaviorDecorator;
        private readonly ZentevikStatusDecorator _group4DimBehaviorDecorator;
        private readonly ZentevikStatusDecorator _group5DimBehaviorDecorator;
        private readonly ZentevikStatusDecorator _group1DimLevelDecorator;
        private readonly ZentevikStatusDecorator _group2DimLevelDecorator;
        private readonly ZentevikStatusDecorator _group3DimLevelDecorator;
        private readonly ZentevikStatusDecorator _group4DimLevelDecorator;
        private readonly ZentevikStatusDecorator _group5DimLevelDecorator;

        /// <summary>
        /// Fixed at construction. It hides group 5, and UpdateControlsVisibility keeps that group's
        /// level box hidden even when its combo is on the manual entry.
        /// </summary>
        private readonly bool _fullFunctionality;
        /// <summary>
        /// Last known dim level per group. It is -1 until a property setter or a validated edit
        /// assigns it, and is not range-checked here beyond the digits-only, three-character text
        /// input, which allows 0 to 999.
        /// </summary>
        private int _group1DimLevel = -1;
        private int _group2DimLevel = -1;
        private int _group3DimLevel = -1;
        private int _group4DimLevel = -1;
        private int _group5DimLevel = -1;
        /// <summary>
        /// Mirrors tableLayoutPanel.Enabled and starts true, which matches the panel's default
        /// enabled state.
        /// </summary>
        private bool _configuringAllowed = true;
        /// <summary>
        /// Combo selection index that turns on manual level entry. UpdateControlsVisibility
        /// compares it with SelectedIndex, not with a key of the behavior dictionary.
        /// </summary>
        private int _manualDimLevelValue;

        private TableLayoutPanel tableLayoutPanel;
        private ZentevikTextBox tbGroup1DimLevel;
        private ZentevikTextBox tbGroup2DimLevel;
        private ZentevikTextBox tbGroup3DimLevel;
        private ZentevikTextBox tbGroup4DimLevel;
        private ZentevikComboBox cboGroup1DimBehavior;
        private ZentevikComboBox cboGroup2DimBehavior;
        private ZentevikComboBox cboGroup3DimBehavior;
        private ZentevikComboBox cboGroup4DimBehavior;
        private ZentevikLabel lblGroup1DimLevelUnit;
        private ZentevikLabel lblGroup2DimLevelUnit;
        private ZentevikLabel lblGroup3DimLevelUnit;
        private ZentevikLabel lblGroup4DimLevelUnit;
        private ZentevikLabel lblDimLevel;
        private ZentevikLabel lblGroup5DimLevelUnit;
        private ZentevikTextBox tbGroup5DimLevel;
        private ZentevikComboBox cboGroup5DimBehavior;
        private ZentevikLabel lblGroup5;
        private ZentevikLabel lblGroup1;
        private ZentevikLabel lblGroup2;
        private ZentevikLabel lblGroup3;
        private ZentevikLabel lblGroup4;


        /// <summary>
        /// The flag is stored first because UpdateControlsVisibility reads it. The placeholder list
        /// {0: empty} with manual value 0 fills the combos before any caller supplies real options.
        /// Column 9 is designed at 100 wide and is narrowed here to 85, or set to 0 together with
        /// column 10 when group 5 is hidden. The decorators are created last, after layout and
        /// visibility are settled.
        /// </summary>
        public ZentevikActiLumeWiredSceneControl(bool fullFunctionality)
        {
            _fullFunctionality = fullFunctionality;
            InitializeComponent();
            SetDimBehaviors(new Dictionary<int, string> { { 0, string.Empty }}, 0);
            tableLayoutPanel.ColumnStyles[9].Width = fullFunctionality ? COLUMN_WIDTH_GROUP : 0;
            tableLayoutPanel.ColumnStyles[10].Width = fullFunctionality ? COLUMN_WIDTH_GROUP_LABELS : 0;
            lblGroup5.Visible = fullFunctionality;
            cboGroup5DimBehavior.Visible = fullFunctionality;
            lblGroup5DimLevelUnit.Visible = fullFunctionality;
            tbGroup5DimLevel.Visible = fullFunctionality;
            UpdateControlsVisibility();
            _group1DimBehaviorDecorator = new ZentevikStatusDecorator(cboGroup1DimBehavior);
            _group2DimBehaviorDecorator = new ZentevikStatusDecorator(cboGroup2DimBehavior);
            _group3DimBehaviorDecorator = new ZentevikStatusDecorator(cboGroup3DimBehavior);
            _group4DimBehaviorDecorator = new ZentevikStatusDecorator(cboGroup4DimBehavior);
            _group5DimBehaviorDecorator = new ZentevikStatusDecorator(cboGroup5DimBehavior);
            _group1DimLevelDecorator = new ZentevikStatusDecorator(tbGroup1DimLevel);
            _group2DimLevelDecorator = new ZentevikStatusDecorator(tbGroup2DimLevel);
            _group3DimLevelDecorator = new ZentevikStatusDecorator(tbGroup3DimLevel);
            _group4DimLevelDecorator = new ZentevikStatusDecorator(tbGroup4DimLevel);
            _group5DimLevelDecorator = new ZentevikStatusDecorator(tbGroup5DimLevel);
        }

        /// <summary>
        /// Reads the group 1 combo through GetComboBoxValue inside the action and returns the value
        /// the lambda captured. That value stays 0 if the action has not run by the time
        /// ExecuteAction returns. Groups 2 to 5 below follow the same pattern.
        /// </summary>
        public int Group1DimBehavior
        {
            get
            {
                CheckDisposedStatus();
                int result = 0;
                Utility.Threading.ExecuteAction(() => result = GetComboBoxValue(cboGroup1DimBehavior), this);
                return result;
            }

            set
            {
                CheckDisposedStatus();
                Utility.Threading.ExecuteAction(() => SetComboBoxValue(cboGroup1DimBehavior, value), this);
            }
        }

        /// <summary>
        /// Border status of the group 1 combo. The getter reads WidgetStatus directly, while the
        /// setter goes through ExecuteAction.
        /// </summary>
        public BorderStatus Group1DimBehaviorStatus
        {
            get
            {
                CheckDisposedStatus();
                return cboGroup1DimBehavior.WidgetStatus;
            }

            set
            {
                CheckDisposedStatus();
                Utility.Threading.ExecuteAction(() => cboGroup1DimBehavior.WidgetStatus = value, this);
            }
        }

        /// <summary>
        /// The message is kept by the group 1 combo's decorator, not by the combo itself.
        /// </summary>
        public string Group1DimBehaviorStatusMessage
        {
            get
            {
                CheckDisposedStatus();
                return _group1DimBehaviorDecorator.StatusMessage;
            }

            set
            {
                CheckDisposedStatus();
                Utility.Threading.ExecuteAction(() => _group1DimBehaviorDecorator.StatusMessage = value, this);
            }
        }

        /// <summary>
        /// Same pattern as Group1DimBehavior, for the group 2 combo.
        /// </summary>
        public int Group2DimBehavior
        {
            get
            {
                CheckDisposedStatus();
                int result = 0;
                Utility.Threading.ExecuteAction(() => result = GetComboBoxValue(cboGroup2DimBehavior), this);
                return result;
            }

            set
            {
                CheckDisposedStatus();
                Utility.Threading.ExecuteAction(() => SetComboBoxValue(cboGroup2DimBehavior, value), this);
            }
        }

        public BorderStatus Group2DimBehaviorStatus
        {
            get
            {
                CheckDisposedStatus();
                return cboGroup2DimBehavior.WidgetStatus;
            }

            set
            {
                CheckDisposedStatus();
                Utility.Threading.ExecuteAction(() => cboGroup2DimBehavior.WidgetStatus = value, this);
            }
        }

        public string Group2DimBehaviorStatusMessage
        {
            get
            {
                CheckDisposedStatus();
                return _group2DimBehaviorDecorator.StatusMessage;
            }

            set
            {
                CheckDisposedStatus();
                Utility.Threading.ExecuteAction(() => _group2DimBehaviorDecorator.StatusMessage = value, this);
            }
        }

        /// <summary>
        /// Same pattern as Group1DimBehavior, for the group 3 combo.
        /// </summary>
        public int Group3DimBehavior
        {
            get
            {
                CheckDisposedStatus();
                int result = 0;
                Utility.Threading.ExecuteAction(() => result = GetComboBoxValue(cboGroup3DimBehavior), this);
                return result;
            }

            set
            {
                CheckDisposedStatus();
                Utility.Threading.ExecuteAction(() => SetComboBoxValue(cboGroup3DimBehavior, value), this);
            }
        }

        public BorderStatus Group3DimBehaviorStatus
        {
            get
            {
                CheckDisposedStatus();
                return cboGroup3DimBehavior.WidgetStatus;
            }

            set
            {
                CheckDisposedStatus();
                Utility.Threading.ExecuteAction(() => cboGroup3DimBehavior.WidgetStatus = value, this);
            }
        }

        public string Group3DimBehaviorStatusMessage
        {
            get
            {
                CheckDisposedStatus();
                return _group3DimBehaviorDecorator.StatusMessage;
            }

            set
            {
                CheckDisposedStatus();
                Utility.Threading.ExecuteAction(() => _group3DimBehaviorDecorator.StatusMessage = value, this);
            }
        }

        /// <summary>
        /// Same pattern as Group1DimBehavior, for the group 4 combo.
        /// </summary>
        public int Group4DimBehavior
        {
            get
            {
                CheckDisposedStatus();
                int result = 0;
                Utility.Threading.ExecuteAction(() => result = GetComboBoxValue(cboGroup4DimBehavior), this);
                return result;
            }

            set
            {
                CheckDisposedStatus();
                Utility.Threading.ExecuteAction(() => SetComboBoxValue(cboGroup4DimBehavior, value), this);
            }
        }

        public BorderStatus Group4DimBehaviorStatus
        {
            get
            {
                CheckDisposedStatus();
                return cboGroup4DimBehavior.WidgetStatus;
            }

            set
            {
                CheckDisposedStatus();
                Utility.Threading.ExecuteAction(() => cboGroup4DimBehavior.WidgetStatus = value, this);
            }
        }

        public string Group4DimBehaviorStatusMessage
        {
            get
            {
                CheckDisposedStatus();
                return _group4DimBehaviorDecorator.StatusMessage;
            }

            set
            {
                CheckDisposedStatus();
                Utility.Threading.ExecuteAction(() => _group4DimBehaviorDecorator.StatusMessage = value, this);
            }
        }

        /// <summary>
        /// These group 5 members do not check _fullFunctionality, so group 5 can be read and
        /// written while its controls are hidden.
        /// </summary>
        public int Group5DimBehavior
        {
            get
            {
                CheckDisposedStatus();
                int result = 0;
                Utility.Threading.ExecuteAction(() => result = GetComboBoxValue(cboGroup5DimBehavior), this);
                return result;
            }

            set
            {
                CheckDisposedStatus();
                Utility.Threading.ExecuteAction(() => SetComboBoxValue(cboGroup5DimBehavior, value), this);
            }
        }

        public BorderStatus Group5DimBehaviorStatus
        {
            get
            {
                CheckDisposedStatus();
                return cboGroup5DimBehavior.WidgetStatus;
            }

            set
            {
                CheckDisposedStatus();
                Utility.Threading.ExecuteAction(() => cboGroup5DimBehavior.WidgetStatus = value, this);
            }
        }

        public string Group5DimBehaviorStatusMessage
        {
            get
            {
                CheckDisposedStatus();
                return _group5DimBehaviorDecorator.StatusMessage;
            }

            set
            {
                CheckDisposedStatus();
                Utility.Threading.ExecuteAction(() => _group5DimBehaviorDecorator.StatusMessage = value, this);
            }
        }

        /// <summary>
        /// The setter skips equal values, so assigning the current level does not rewrite the text;
        /// for example, setting 40 twice writes "40" only once. The field changes at once, while
        /// the text is written through ExecuteAction using invariant-culture formatting. Unlike a
        /// user edit, the setter does not call InvokeValuesChanged.
        /// </summary>
        public int Group1DimLevel
        {
            get
            {
                CheckDisposedStatus();
                return _group1DimLevel;
            }

            set
            {
                CheckDisposedStatus();
                if (_group1DimLevel != value)
                {
                    _group1DimLevel = value;
                    Utility.Threading.ExecuteAction(() => tbGroup1DimLevel.Text = value.ToString(CultureInfo.InvariantCulture), this);
                }
            }
        }

        /// <summary>
        /// Border status of the group 1 level box, read directly and written through ExecuteAction.
        /// </summary>
        public BorderStatus Group1DimLevelStatus
        {
            get
            {
                CheckDisposedStatus();
                return tbGroup1DimLevel.WidgetStatus;
            }

            set
            {
                CheckDisposedStatus();
                Utility.Threading.ExecuteAction(() => tbGroup1DimLevel.WidgetStatus = value, this);
            }
        }

        /// <summary>
        /// Message held by the group 1 level box's decorator.
        /// </summary>
        public string Group1DimLevelStatusMessage
        {
            get
            {
                CheckDisposedStatus();
                return _group1DimLevelDecorator.StatusMessage;
            }

            set
            {
                CheckDisposedStatus();
                Utility.Threading.ExecuteAction(() => _group1DimLevelDecorator.StatusMessage = value, this);
            }
        }

        /// <summary>
        /// Same equality-guarded pattern as Group1DimLevel, for group 2.
        /// </summary>
        public int Group2DimLevel
        {
            get
            {
                CheckDisposedStatus();
                return _group2DimLevel;
            }

            set
            {
                CheckDisposedStatus();
                if (_group2DimLevel != value)
                {
                    _group2DimLevel = value;
                    Utility.Threading.ExecuteAction(() => tbGroup2DimLevel.Text = value.ToString(CultureInfo.InvariantCulture), this);
                }
            }
        }

        public BorderStatus Group2DimLevelStatus
        {
            get
            {
                CheckDisposedStatus();
                return tbGroup2DimLevel.WidgetStatus;
            }

            set
            {
                CheckDisposedStatus();
                Utility.Threading.ExecuteAction(() => tbGroup2DimLevel.WidgetStatus = value, this);
            }
        }

        public string Group2DimLevelStatusMessage
        {
            get
            {
                CheckDisposedStatus();
                return _group2DimLevelDecorator.StatusMessage;
            }

            set
            {
                CheckDisposedStatus();
                Utility.Threading.ExecuteAction(() => _group2DimLevelDecorator.StatusMessage = value, this);
            }
        }

        /// <summary>
        /// Same equality-guarded pattern as Group1DimLevel, for group 3.
        /// </summary>
        public int Group3DimLevel
        {
            get
            {
                CheckDisposedStatus();
                return _group3DimLevel;
            }

            set
            {
                CheckDisposedStatus();
                if (_group3DimLevel != value)
                {
                    _group3DimLevel = value;
                    Utility.Threading.ExecuteAction(() => tbGroup3DimLevel.Text = value.ToString(CultureInfo.InvariantCulture), this);
                }
            }
        }

        public BorderStatus Group3DimLevelStatus
        {
            get
            {
                CheckDisposedStatus();
                return tbGroup3DimLevel.WidgetStatus;
            }

            set
            {
                CheckDisposedStatus();
                Utility.Threading.ExecuteAction(() => tbGroup3DimLevel.WidgetStatus = value, this);
            }
        }

        public string Group3DimLevelStatusMessage
        {
            get
            {
                CheckDisposedStatus();
                return _group3DimLevelDecorator.StatusMessage;
            }

            set
            {
                CheckDisposedStatus();
                Utility.Threading.ExecuteAction(() => _group3DimLevelDecorator.StatusMessage = value, this);
            }
        }

        /// <summary>
        /// Same equality-guarded pattern as Group1DimLevel, for group 4.
        /// </summary>
        public int Group4DimLevel
        {
            get
            {
                CheckDisposedStatus();
                return _group4DimLevel;
            }

            set
            {
                CheckDisposedStatus();
                if (_group4DimLevel != value)
                {
                    _group4DimLevel = value;
                    Utility.Threading.ExecuteAction(() => tbGroup4DimLevel.Text = value.ToString(CultureInfo.InvariantCulture), this);
                }
            }
        }

        public BorderStatus Group4DimLevelStatus
        {
            get
            {
                CheckDisposedStatus();
                return tbGroup4DimLevel.WidgetStatus;
            }

            set
            {
                CheckDisposedStatus();
                Utility.Threading.ExecuteAction(() => tbGroup4DimLevel.WidgetStatus = value, this);
            }
        }

        public string Group4DimLevelStatusMessage
        {
            get
            {
                CheckDisposedStatus();
                return _group4DimLevelDecorator.StatusMessage;
            }

            set
            {
                CheckDisposedStatus();
                Utility.Threading.ExecuteAction(() => _group4DimLevelDecorator.StatusMessage = value, this);
            }
        }

        /// <summary>
        /// Same pattern as Group1DimLevel; it works even while group 5 is hidden.
        /// </summary>
        public int Group5DimLevel
        {
            get
            {
                CheckDisposedStatus();
                return _group5DimLevel;
            }

            set
            {
                CheckDisposedStatus();
                if (_group5DimLevel != value)
                {
                    _group5DimLevel = value;
                    Utility.Threading.ExecuteAction(() => tbGroup5DimLevel.Text = value.ToString(CultureInfo.InvariantCulture), this);
                }
            }
        }

        public BorderStatus Group5DimLevelStatus
        {
            get
            {
                CheckDisposedStatus();
                return tbGroup5DimLevel.WidgetStatus;
            }

            set
            {
                CheckDisposedStatus();
                Utility.Threading.ExecuteAction(() => tbGroup5DimLevel.WidgetStatus = value, this);
            }
        }

        public string Group5DimLevelStatusMessage
        {
            get
            {
                CheckDisposedStatus();
                return _group5DimLevelDecorator.StatusMessage;
            }

            set
            {
                CheckDisposedStatus();
                Utility.Threading.ExecuteAction(() => _group5DimLevelDecorator.StatusMessage = value, this);
            }
        }

        /// <summary>
        /// A change enables or disables the whole table panel through UpdateViewState. Assigning
        /// the current value does nothing.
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
                    Utility.Threading.ExecuteAction(UpdateViewState, this);
                }
            }
        }

        /// <summary>
        /// The manual index is stored before the combos are refilled, so any ControlChanged raised
        /// during the refill, and later visibility checks, compare against the new value. Every
        /// combo gets the same dictionary, with one ExecuteAction call per combo. This method does
        /// not call UpdateControlsVisibility itself.
        /// </summary>
        public void SetDimBehaviors(Dictionary<int,string> dimBehaviors, int manualDimLevelValue)
        {
            CheckDisposedStatus();
            _manualDimLevelValue = manualDimLevelValue;
            Utility.Threading.ExecuteAction(() => InitializeComboBox(cboGroup1DimBehavior,dimBehaviors), this);
            Utility.Threading.ExecuteAction(() => InitializeComboBox(cboGroup2DimBehavior,dimBehaviors), this);
            Utility.Threading.ExecuteAction(() => InitializeComboBox(cboGroup3DimBehavior,dimBehaviors), this);
            Utility.Threading.ExecuteAction(() => InitializeComboBox(cboGroup4DimBehavior,dimBehaviors), this);
            Utility.Threading.ExecuteAction(() => InitializeComboBox(cboGroup5DimBehavior,dimBehaviors), this);
        }

        /// <summary>
        /// Disposes all ten decorators before the base class disposes the child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            _group1DimBehaviorDecorator.Dispose();
            _group2DimBehaviorDecorator.Dispose();
            _group3DimBehaviorDecorator.Dispose();
            _group4DimBehaviorDecorator.Dispose();
            _group5DimBehaviorDecorator.Dispose();
            _group1DimLevelDecorator.Dispose();
            _group2DimLevelDecorator.Dispose();
            _group3DimLevelDecorator.Dispose();
            _group4DimLevelDecorator.Dispose();
            _group5DimLevelDecorator.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Guard at the top of each public property and of SetDimBehaviors. The exception carries
        /// the name of the concrete type.
        /// </summary>
        private void CheckDisposedStatus()
        {
            if (IsDisposed)
            {
                throw new ObjectDisposedException(GetType().Name);
            }
        }

        /// <summary>
        /// Disabling the panel disables every editor, because all of them sit inside it.
        /// </summary>
        private void UpdateViewState()
        {
            tableLayoutPanel.Enabled = _configuringAllowed;
        }

        /// <summary>
        /// Shared SelectedIndexChanged handler for the five combos. Visibility is updated before
        /// InvokeValuesChanged, so listeners see the level boxes already shown or hidden for the
        /// new selection.
        /// </summary>
        private void ControlChanged(object sender, EventArgs e)
        {
            UpdateControlsVisibility();
            InvokeValuesChanged();
        }

        /// <summary>
        /// Shared Validating handler for the level boxes. It never cancels. Text that is not an
        /// integer, such as the empty text left after erasing every digit, becomes "0", so the
        /// Validated handlers can call int.Parse without failing.
        /// </summary>
        private void TextBoxValidating(object sender, CancelEventArgs e)
        {
            if (!(sender is TextBox textBox))
            {
                return;
            }

            if (int.TryParse(textBox.Text, out _))
            {
                return;
            }
            textBox.Text = "0";
        }

        /// <summary>
        /// Enter calls Validate(), which validates the focused level box without moving focus.
        /// After that, every key except digits and DELETE is marked handled and dropped, including
        /// the Enter itself. For example, '7' is typed, but 'a' and '\r' never reach the text.
        /// </summary>
        private void TextBoxKeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                Validate();
            }
            e.Handled = !char.IsDigit(e.KeyChar) && (e.KeyChar != DELETE);
        }

        /// <summary>
        /// Runs after TextBoxValidating has made the text parseable. It writes the field directly,
        /// bypassing the property's equality check, so InvokeValuesChanged fires even when the
        /// level is unchanged.
        /// </summary>
        private void TxtGroup1DimLevelValidated(object sender, EventArgs e)
        {
            _group1DimLevel = int.Parse(tbGroup1DimLevel.Text);
            InvokeValuesChanged();
        }

        /// <summary>
        /// Same as the group 1 handler, for group 2.
        /// </summary>
        private void TxtGroup2DimLevelValidated(object sender, EventArgs e)
        {
            _group2DimLevel = int.Parse(tbGroup2DimLevel.Text);
            InvokeValuesChanged();
        }

        /// <summary>
        /// Same as the group 1 handler, for group 3.
        /// </summary>
        private void TxtGroup3DimLevelValidated(object sender, EventArgs e)
        {
            _group3DimLevel = int.Parse(tbGroup3DimLevel.Text);
            InvokeValuesChanged();
        }

        /// <summary>
        /// Same as the group 1 handler, for group 4.
        /// </summary>
        private void TxtGroup4DimLevelValidated(object sender, EventArgs e)
        {
            _group4DimLevel = int.Parse(tbGroup4DimLevel.Text);
            InvokeValuesChanged();
        }

        /// <summary>
        /// Same as the group 1 handler, for group 5.
        /// </summary>
        private void TxtGroup5DimLevelValidated(object sender, EventArgs e)
        {
            _group5DimLevel = int.Parse(tbGroup5DimLevel.Text);
            InvokeValuesChanged();
        }

        /// <summary>
        /// Example with _manualDimLevelValue 1: combo 1 at index 1 shows box 1 and its % label,
        /// while combo 2 at index 0 hides them. The shared "Dim level:" caption stays visible
        /// because at least one group is manual. With no selection, index -1 never matches a manual
        /// value of 0 or more.
        /// </summary>
        private void UpdateControlsVisibility()
        {
            var enableGroup1DimLevel = cboGroup1DimBehavior.SelectedIndex == _manualDimLevelValue;
            var enableGroup2DimLevel = cboGroup2DimBehavior.SelectedIndex == _manualDimLevelValue;
            var enableGroup3DimLevel = cboGroup3DimBehavior.SelectedIndex == _manualDimLevelValue;
            var enableGroup4DimLevel = cboGroup4DimBehavior.SelectedIndex == _manualDimLevelValue;
            // Group 5 also needs full functionality, so its box stays hidden while that group is
            // collapsed.
            var enableGroup5DimLevel = cboGroup5DimBehavior.SelectedIndex == _manualDimLevelValue && _fullFunctionality;

            tbGroup1DimLevel.Visible = enableGroup1DimLevel;
            tbGroup2DimLevel.Visible = enableGroup2DimLevel;
            tbGroup3DimLevel.Visible = enableGroup3DimLevel;
            tbGroup4DimLevel.Visible = enableGroup4DimLevel;
            tbGroup5DimLevel.Visible = enableGroup5DimLevel;

            lblGroup1DimLevelUnit.Visible = enableGroup1DimLevel;
            lblGroup2DimLevelUnit.Visible = enableGroup2DimLevel;
            lblGroup3DimLevelUnit.Visible = enableGroup3DimLevel;
            lblGroup4DimLevelUnit.Visible = enableGroup4DimLevel;
            lblGroup5DimLevelUnit.Visible = enableGroup5DimLevel;
            // The non-short-circuit | on booleans combines all five flags, so the caption shows
            // when any group is manual.
            lblDimLevel.Visible = enableGroup1DimLevel | enableGroup2DimLevel | enableGroup3DimLevel | enableGroup4DimLevel | enableGroup5DimLevel;
        }

        #region Component Designer generated code

        /// <summary>
        /// Designer layout: a table of 12 columns and 4 rows. Row 0 holds the group captions, row 1
        /// the combos (each spanning its 100-wide and 30-wide columns), and row 2 the level boxes
        /// with a % label to their right. Column 0 holds the row captions and column 11 takes the
        /// spare width. Level boxes accept at most three characters and use the shared KeyPress and
        /// Validating handlers plus a Validated handler per group; the combos raise ControlChanged.
        /// </summary>
        private void InitializeComponent()
        {
            lblDimLevel = new ZentevikLabel();
            lblGroup1DimLevelUnit = new ZentevikLabel();
            lblGroup2DimLevelUnit = new ZentevikLabel();
            lblGroup3DimLevelUnit = new ZentevikLabel();
            lblGroup4DimLevelUnit = new ZentevikLabel();
            tableLayoutPanel = new TableLayoutPanel();
            lblGroup5DimLevelUnit = new ZentevikLabel();
            tbGroup5DimLevel = new ZentevikTextBox();
            cboGroup5DimBehavior = new ZentevikComboBox();
            lblGroup5 = new ZentevikLabel();
            lblGroup1 = new ZentevikLabel();
            lblGroup2 = new ZentevikLabel();
            lblGroup3 = new ZentevikLabel();
            lblGroup4 = new ZentevikLabel();
            tbGroup1DimLevel = new ZentevikTextBox();
            tbGroup2DimLevel = new ZentevikTextBox();
            tbGroup3DimLevel = new ZentevikTextBox();
            tbGroup4DimLevel = new ZentevikTextBox();
            cboGroup1DimBehavior = new ZentevikComboBox();
            cboGroup2DimBehavior = new ZentevikComboBox();
            cboGroup3DimBehavior = new ZentevikComboBox();
            cboGroup4DimBehavior = new ZentevikComboBox();
            ZentevikLabel lblDimBehavior = new ZentevikLabel();
            tableLayoutPanel.SuspendLayout();
            SuspendLayout();
            // 
            // lblDimBehavior
            // 
            lblDimBehavior.AutoSize = true;
            lblDimBehavior.BackColor = Color.FromArgb(255, 255, 255);
            lblDimBehavior.Dock = DockStyle.Fill;
            lblDimBehavior.Font = new Font("Verdana", 8F);
            lblDimBehavior.ForeColor = Color.FromArgb(75, 75, 75);
            lblDimBehavior.Location = new Point(3, 20);
            lblDimBehavior.Name = "lblDimBehavior";
            lblDimBehavior.Size = new Size(94, 25);
            lblDimBehavior.TabIndex = 12;
            lblDimBehavior.Text = @"Dim behavior:";
            lblDimBehavior.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblDimLevel
            // 
            lblDimLevel.AutoSize = true;
            lblDimLevel.BackColor = Color.FromArgb(255, 255, 255);
            lblDimLevel.Dock = DockStyle.Fill;
            lblDimLevel.Font = new Font("Verdana", 8F);
            lblDimLevel.ForeColor = Color.FromArgb(75, 75, 75);
            lblDimLevel.Location = new Point(3, 45);
            lblDimLevel.Name = "lblDimLevel";
            lblDimLevel.Size = new Size(94, 25);
            lblDimLevel.TabIndex = 11;
            lblDimLevel.Text = @"Dim level:";
            lblDimLevel.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblGroup1DimLevelUnit
            // 
            lblGroup1DimLevelUnit.AutoSize = true;
            lblGroup1DimLevelUnit.BackColor = Color.FromArgb(255, 255, 255);
            lblGroup1DimLevelUnit.Dock = DockStyle.Fill;
            lblGroup1DimLevelUnit.Font = new Font("Verdana", 8F);
            lblGroup1DimLevelUnit.ForeColor = Color.FromArgb(75, 75, 75);
            lblGroup1DimLevelUnit.Location = new Point(203, 45);
            lblGroup1DimLevelUnit.Name = "lblGroup1DimLevelUnit";
            lblGroup1DimLevelUnit.Size = new Size(24, 25);
            lblGroup1DimLevelUnit.TabIndex = 19;
            lblGroup1DimLevelUnit.Text = @"%";
            lblGroup1DimLevelUnit.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblGroup2DimLevelUnit
            // 
            lblGroup2DimLevelUnit.AutoSize = true;
            lblGroup2DimLevelUnit.BackColor = Color.FromArgb(255, 255, 255);
            lblGroup2DimLevelUnit.Dock = DockStyle.Fill;
            lblGroup2DimLevelUnit.Font = new Font("Verdana", 8F);
            lblGroup2DimLevelUnit.ForeColor = Color.FromArgb(75, 75, 75);
            lblGroup2DimLevelUnit.Location = new Point(333, 45);
            lblGroup2DimLevelUnit.Name = "lblGroup2DimLevelUnit";
            lblGroup2DimLevelUnit.Size = new Size(24, 25);
            lblGroup2DimLevelUnit.TabIndex = 21;
            lblGroup2DimLevelUnit.Text = @"%";
            lblGroup2DimLevelUnit.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblGroup3DimLevelUnit
            // 
            lblGroup3DimLevelUnit.AutoSize = true;
            lblGroup3DimLevelUnit.BackColor = Color.FromArgb(255, 255, 255);
            lblGroup3DimLevelUnit.Dock = DockStyle.Fill;
            lblGroup3DimLevelUnit.Font = new Font("Verdana", 8F);
            lblGroup3DimLevelUnit.ForeColor = Color.FromArgb(75, 75, 75);
            lblGroup3DimLevelUnit.Location = new Point(463, 45);
            lblGroup3DimLevelUnit.Name = "lblGroup3DimLevelUnit";
            lblGroup3DimLevelUnit.Size = new Size(24, 25);
            lblGroup3DimLevelUnit.TabIndex = 23;
            lblGroup3DimLevelUnit.Text = @"%";
            lblGroup3DimLevelUnit.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblGroup4DimLevelUnit
            // 
            lblGroup4DimLevelUnit.AutoSize = true;
            lblGroup4DimLevelUnit.BackColor = Color.FromArgb(255, 255, 255);
            lblGroup4DimLevelUnit.Dock = DockStyle.Fill;
            lblGroup4DimLevelUnit.Font = new Font("Verdana", 8F);
            lblGroup4DimLevelUnit.ForeColor = Color.FromArgb(75, 75, 75);
            lblGroup4DimLevelUnit.Location = new Point(593, 45);
            lblGroup4DimLevelUnit.Name = "lblGroup4DimLevelUnit";
            lblGroup4DimLevelUnit.Size = new Size(24, 25);
            lblGroup4DimLevelUnit.TabIndex = 26;
            lblGroup4DimLevelUnit.Text = @"%";
            lblGroup4DimLevelUnit.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // tableLayoutPanel
            // 
            tableLayoutPanel.ColumnCount = 12;
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 100F));
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 100F));
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 30F));
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 100F));
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 30F));
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 100F));
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 30F));
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 100F));
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 30F));
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 100F));
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 30F));
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel.Controls.Add(lblGroup5DimLevelUnit, 10, 2);
            tableLayoutPanel.Controls.Add(tbGroup5DimLevel, 9, 2);
            tableLayoutPanel.Controls.Add(cboGroup5DimBehavior, 9, 1);
            tableLayoutPanel.Controls.Add(lblGroup5, 9, 0);
            tableLayoutPanel.Controls.Add(lblGroup1, 1, 0);
            tableLayoutPanel.Controls.Add(lblGroup2, 3, 0);
            tableLayoutPanel.Controls.Add(lblGroup3, 5, 0);
            tableLayoutPanel.Controls.Add(lblGroup4, 7, 0);
            tableLayoutPanel.Controls.Add(lblDimBehavior, 0, 1);
            tableLayoutPanel.Controls.Add(lblDimLevel, 0, 2);
            tableLayoutPanel.Controls.Add(lblGroup1DimLevelUnit, 2, 2);
            tableLayoutPanel.Controls.Add(lblGroup2DimLevelUnit, 4, 2);
            tableLayoutPanel.Controls.Add(lblGroup3DimLevelUnit, 6, 2);
            tableLayoutPanel.Controls.Add(lblGroup4DimLevelUnit, 8, 2);
            tableLayoutPanel.Controls.Add(tbGroup1DimLevel, 1, 2);
            tableLayoutPanel.Controls.Add(tbGroup2DimLevel, 3, 2);
            tableLayoutPanel.Controls.Add(tbGroup3DimLevel, 5, 2);
            tableLayoutPanel.Controls.Add(tbGroup4DimLevel, 7, 2);
            tableLayoutPanel.Controls.Add(cboGroup1DimBehavior, 1, 1);
            tableLayoutPanel.Controls.Add(cboGroup2DimBehavior, 3, 1);
            tableLayoutPanel.Controls.Add(cboGroup3DimBehavior, 5, 1);
            tableLayoutPanel.Controls.Add(cboGroup4DimBehavior, 7, 1);
            tableLayoutPanel.Dock = DockStyle.Fill;
            tableLayoutPanel.Location = new Point(0, 0);
            tableLayoutPanel.Name = "tableLayoutPanel";
            tableLayoutPanel.RowCount = 4;
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanel.Size = new Size(773, 94);
            tableLayoutPanel.TabIndex = 27;
            // 
            // lblGroup5DimLevelUnit
            // 
            lblGroup5DimLevelUnit.AutoSize = true;
            lblGroup5DimLevelUnit.BackColor = Color.FromArgb(255, 255, 255);
            lblGroup5DimLevelUnit.Dock = DockStyle.Fill;
            lblGroup5DimLevelUnit.Font = new Font("Verdana", 8F);
            lblGroup5DimLevelUnit.ForeColor = Color.FromArgb(75, 75, 75);
            lblGroup5DimLevelUnit.Location = new Point(723, 45);
            lblGroup5DimLevelUnit.Name = "lblGroup5DimLevelUnit";
            lblGroup5DimLevelUnit.Size = new Size(24, 25);
            lblGroup5DimLevelUnit.TabIndex = 34;
            lblGroup5DimLevelUnit.Text = @"%";
            lblGroup5DimLevelUnit.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // tbGroup5DimLevel
            // 
            tbGroup5DimLevel.BackColor = Color.FromArgb(255, 255, 255);
            tbGroup5DimLevel.BorderStyle = BorderStyle.FixedSingle;
            tbGroup5DimLevel.Dock = DockStyle.Fill;
            tbGroup5DimLevel.Font = new Font("Verdana", 8F);
            tbGroup5DimLevel.ForeColor = Color.FromArgb(75, 75, 75);
            tbGroup5DimLevel.Location = new Point(623, 48);
            tbGroup5DimLevel.MaxLength = 3;
            tbGroup5DimLevel.Name = "tbGroup5DimLevel";
            tbGroup5DimLevel.Size = new Size(94, 19);
            tbGroup5DimLevel.TabIndex = 33;
            tbGroup5DimLevel.WidgetStatus = BorderStatus.Valid;
            tbGroup5DimLevel.KeyPress += TextBoxKeyPress;
            tbGroup5DimLevel.Validating += TextBoxValidating;
            tbGroup5DimLevel.Validated += TxtGroup5DimLevelValidated;
            // 
            // cboGroup5DimBehavior
            // 
            cboGroup5DimBehavior.BackColor = Color.White;
            tableLayoutPanel.SetColumnSpan(cboGroup5DimBehavior, 2);
            cboGroup5DimBehavior.DropDownStyle = ComboBoxStyle.DropDownList;
            cboGroup5DimBehavior.Font = new Font("Verdana", 8F);
            cboGroup5DimBehavior.ForeColor = Color.FromArgb(25, 25, 25);
            cboGroup5DimBehavior.FormattingEnabled = true;
            cboGroup5DimBehavior.Location = new Point(623, 23);
            cboGroup5DimBehavior.Name = "cboGroup5DimBehavior";
            cboGroup5DimBehavior.Size = new Size(113, 21);
            cboGroup5DimBehavior.TabIndex = 32;
            cboGroup5DimBehavior.WidgetStatus = BorderStatus.Valid;
            cboGroup5DimBehavior.SelectedIndexChanged += ControlChanged;
            // 
            // lblGroup5
            // 
            lblGroup5.AutoSize = true;
            lblGroup5.BackColor = Color.FromArgb(255, 255, 255);
            lblGroup5.Dock = DockStyle.Left;
            lblGroup5.Font = new Font("Verdana", 8F);
            lblGroup5.ForeColor = Color.FromArgb(75, 75, 75);
            lblGroup5.Location = new Point(623, 0);
            lblGroup5.Name = "lblGroup5";
            lblGroup5.Size = new Size(53, 20);
            lblGroup5.TabIndex = 31;
            lblGroup5.Text = @"Group 5";
            lblGroup5.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblGroup1
            // 
            lblGroup1.AutoSize = true;
            lblGroup1.BackColor = Color.FromArgb(255, 255, 255);
            lblGroup1.Dock = DockStyle.Left;
            lblGroup1.Font = new Font("Verdana", 8F);
            lblGroup1.ForeColor = Color.FromArgb(75, 75, 75);
            lblGroup1.Location = new Point(103, 0);
            lblGroup1.Name = "lblGroup1";
            lblGroup1.Size = new Size(53, 20);
            lblGroup1.TabIndex = 15;
            lblGroup1.Text = @"Group 1";
            lblGroup1.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblGroup2
            // 
            lblGroup2.AutoSize = true;
            lblGroup2.BackColor = Color.FromArgb(255, 255, 255);
            lblGroup2.Dock = DockStyle.Left;
            lblGroup2.Font = new Font("Verdana", 8F);
            lblGroup2.ForeColor = Color.FromArgb(75, 75, 75);
            lblGroup2.Location = new Point(233, 0);
            lblGroup2.Name = "lblGroup2";
            lblGroup2.Size = new Size(53, 20);
            lblGroup2.TabIndex = 16;
            lblGroup2.Text = @"Group 2";
            lblGroup2.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblGroup3
            // 
            lblGroup3.AutoSize = true;
            lblGroup3.BackColor = Color.FromArgb(255, 255, 255);
            lblGroup3.Dock = DockStyle.Left;
            lblGroup3.Font = new Font("Verdana", 8F);
            lblGroup3.ForeColor = Color.FromArgb(75, 75, 75);
            lblGroup3.Location = new Point(363, 0);
            lblGroup3.Name = "lblGroup3";
            lblGroup3.Size = new Size(53, 20);
            lblGroup3.TabIndex = 17;
            lblGroup3.Text = @"Group 3";
            lblGroup3.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblGroup4
            // 
            lblGroup4.AutoSize = true;
            lblGroup4.BackColor = Color.FromArgb(255, 255, 255);
            lblGroup4.Dock = DockStyle.Left;
            lblGroup4.Font = new Font("Verdana", 8F);
            lblGroup4.ForeColor = Color.FromArgb(75, 75, 75);
            lblGroup4.Location = new Point(493, 0);
            lblGroup4.Name = "lblGroup4";
            lblGroup4.Size = new Size(53, 20);
            lblGroup4.TabIndex = 18;
            lblGroup4.Text = @"Group 4";
            lblGroup4.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // tbGroup1DimLevel
            // 
            tbGroup1DimLevel.BackColor = Color.FromArgb(255, 255, 255);
            tbGroup1DimLevel.BorderStyle = BorderStyle.FixedSingle;
            tbGroup1DimLevel.Dock = DockStyle.Fill;
            tbGroup1DimLevel.Font = new Font("Verdana", 8F);
            tbGroup1DimLevel.ForeColor = Color.FromArgb(75, 75, 75);
            tbGroup1DimLevel.Location = new Point(103, 48);
            tbGroup1DimLevel.MaxLength = 3;
            tbGroup1DimLevel.Name = "tbGroup1DimLevel";
            tbGroup1DimLevel.Size = new Size(94, 19);
            tbGroup1DimLevel.TabIndex = 2;
            tbGroup1DimLevel.WidgetStatus = BorderStatus.Valid;
            tbGroup1DimLevel.KeyPress += TextBoxKeyPress;
            tbGroup1DimLevel.Validating += TextBoxValidating;
            tbGroup1DimLevel.Validated += TxtGroup1DimLevelValidated;
            // 
            // tbGroup2DimLevel
            // 
            tbGroup2DimLevel.BackColor = Color.FromArgb(255, 255, 255);
            tbGroup2DimLevel.BorderStyle = BorderStyle.FixedSingle;
            tbGroup2DimLevel.Dock = DockStyle.Fill;
            tbGroup2DimLevel.Font = new Font("Verdana", 8F);
            tbGroup2DimLevel.ForeColor = Color.FromArgb(75, 75, 75);
            tbGroup2DimLevel.Location = new Point(233, 48);
            tbGroup2DimLevel.MaxLength = 3;
            tbGroup2DimLevel.Name = "tbGroup2DimLevel";
            tbGroup2DimLevel.Size = new Size(94, 19);
            tbGroup2DimLevel.TabIndex = 5;
            tbGroup2DimLevel.WidgetStatus = BorderStatus.Valid;
            tbGroup2DimLevel.KeyPress += TextBoxKeyPress;
            tbGroup2DimLevel.Validating += TextBoxValidating;
            tbGroup2DimLevel.Validated += TxtGroup2DimLevelValidated;
            // 
            // tbGroup3DimLevel
            // 
            tbGroup3DimLevel.BackColor = Color.FromArgb(255, 255, 255);
            tbGroup3DimLevel.BorderStyle = BorderStyle.FixedSingle;
            tbGroup3DimLevel.Dock = DockStyle.Fill;
            tbGroup3DimLevel.Font = new Font("Verdana", 8F);
            tbGroup3DimLevel.ForeColor = Color.FromArgb(75, 75, 75);
            tbGroup3DimLevel.Location = new Point(363, 48);
            tbGroup3DimLevel.MaxLength = 3;
            tbGroup3DimLevel.Name = "tbGroup3DimLevel";
            tbGroup3DimLevel.Size = new Size(94, 19);
            tbGroup3DimLevel.TabIndex = 8;
            tbGroup3DimLevel.WidgetStatus = BorderStatus.Valid;
            tbGroup3DimLevel.KeyPress += TextBoxKeyPress;
            tbGroup3DimLevel.Validating += TextBoxValidating;
            tbGroup3DimLevel.Validated += TxtGroup3DimLevelValidated;
            // 
            // tbGroup4DimLevel
            // 
            tbGroup4DimLevel.BackColor = Color.FromArgb(255, 255, 255);
            tbGroup4DimLevel.BorderStyle = BorderStyle.FixedSingle;
            tbGroup4DimLevel.Dock = DockStyle.Fill;
            tbGroup4DimLevel.Font = new Font("Verdana", 8F);
            tbGroup4DimLevel.ForeColor = Color.FromArgb(75, 75, 75);
            tbGroup4DimLevel.Location = new Point(493, 48);
            tbGroup4DimLevel.MaxLength = 3;
            tbGroup4DimLevel.Name = "tbGroup4DimLevel";
            tbGroup4DimLevel.Size = new Size(94, 19);
            tbGroup4DimLevel.TabIndex = 11;
            tbGroup4DimLevel.WidgetStatus = BorderStatus.Valid;
            tbGroup4DimLevel.KeyPress += TextBoxKeyPress;
            tbGroup4DimLevel.Validating += TextBoxValidating;
            tbGroup4DimLevel.Validated += TxtGroup4DimLevelValidated;
            // 
            // cboGroup1DimBehavior
            // 
            cboGroup1DimBehavior.BackColor = Color.White;
            tableLayoutPanel.SetColumnSpan(cboGroup1DimBehavior, 2);
            cboGroup1DimBehavior.DropDownStyle = ComboBoxStyle.DropDownList;
            cboGroup1DimBehavior.Font = new Font("Verdana", 8F);
            cboGroup1DimBehavior.ForeColor = Color.FromArgb(25, 25, 25);
            cboGroup1DimBehavior.FormattingEnabled = true;
            cboGroup1DimBehavior.Location = new Point(103, 23);
            cboGroup1DimBehavior.Name = "cboGroup1DimBehavior";
            cboGroup1DimBehavior.Size = new Size(113, 21);
            cboGroup1DimBehavior.TabIndex = 27;
            cboGroup1DimBehavior.WidgetStatus = BorderStatus.Valid;
            cboGroup1DimBehavior.SelectedIndexChanged += ControlChanged;
            // 
            // cboGroup2DimBehavior
            // 
            cboGroup2DimBehavior.BackColor = Color.White;
            tableLayoutPanel.SetColumnSpan(cboGroup2DimBehavior, 2);
            cboGroup2DimBehavior.DropDownStyle = ComboBoxStyle.DropDownList;
            cboGroup2DimBehavior.Font = new Font("Verdana", 8F);
            cboGroup2DimBehavior.ForeColor = Color.FromArgb(25, 25, 25);
            cboGroup2DimBehavior.FormattingEnabled = true;
            cboGroup2DimBehavior.Location = new Point(233, 23);
            cboGroup2DimBehavior.Name = "cboGroup2DimBehavior";
            cboGroup2DimBehavior.Size = new Size(113, 21);
            cboGroup2DimBehavior.TabIndex = 28;
            cboGroup2DimBehavior.WidgetStatus = BorderStatus.Valid;
            cboGroup2DimBehavior.SelectedIndexChanged += ControlChanged;
            // 
            // cboGroup3DimBehavior
            // 
            cboGroup3DimBehavior.BackColor = Color.White;
            tableLayoutPanel.SetColumnSpan(cboGroup3DimBehavior, 2);
            cboGroup3DimBehavior.DropDownStyle = ComboBoxStyle.DropDownList;
            cboGroup3DimBehavior.Font = new Font("Verdana", 8F);
            cboGroup3DimBehavior.ForeColor = Color.FromArgb(25, 25, 25);
            cboGroup3DimBehavior.FormattingEnabled = true;
            cboGroup3DimBehavior.Location = new Point(363, 23);
            cboGroup3DimBehavior.Name = "cboGroup3DimBehavior";
            cboGroup3DimBehavior.Size = new Size(113, 21);
            cboGroup3DimBehavior.TabIndex = 29;
            cboGroup3DimBehavior.WidgetStatus = BorderStatus.Valid;
            cboGroup3DimBehavior.SelectedIndexChanged += ControlChanged;
            // 
            // cboGroup4DimBehavior
            // 
            cboGroup4DimBehavior.BackColor = Color.White;
            tableLayoutPanel.SetColumnSpan(cboGroup4DimBehavior, 2);
            cboGroup4DimBehavior.DropDownStyle = ComboBoxStyle.DropDownList;
            cboGroup4DimBehavior.Font = new Font("Verdana", 8F);
            cboGroup4DimBehavior.ForeColor = Color.FromArgb(25, 25, 25);
            cboGroup4DimBehavior.FormattingEnabled = true;
            cboGroup4DimBehavior.Location = new Point(493, 23);
            cboGroup4DimBehavior.Name = "cboGroup4DimBehavior";
            cboGroup4DimBehavior.Size = new Size(113, 21);
            cboGroup4DimBehavior.TabIndex = 30;
            cboGroup4DimBehavior.WidgetStatus = BorderStatus.Valid;
            cboGroup4DimBehavior.SelectedIndexChanged += ControlChanged;
            // 
            // ZentevikActiLumeWiredSceneControl
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.White;
            Controls.Add(tableLayoutPanel);
            Name = "ZentevikActiLumeWiredSceneControl";
            Size = new Size(773, 94);
            tableLayoutPanel.ResumeLayout(false);
            tableLayoutPanel.PerformLayout();
            ResumeLayout(false);
        }

        #endregion
    }
}
