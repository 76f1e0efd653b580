/*
 * A WinForms user control that shows two drop-down lists, one for fast fade time and one for
 * dimming curve, each filled from a caller-supplied dictionary of int keys and display text.
 * Callers load each list through its configuration method, then read and write the selected key
 * through the int properties, whose setters run the combo update through
 * Utility.Threading.ExecuteAction with this control. Each combo has a border status and a status
 * message, shown through a ZentevikStatusDecorator that is created in the constructor and disposed
 * with the control. A selection change in either list raises the matching Changed event unless
 * events are suspended. The properties and the suspend and resume methods throw
 * ObjectDisposedException once the control is disposed.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace LordeMex.Features
{
    /// <summary>
    /// Widget to manage fast fade time and dimming curve settings.
    /// </summary>
    public class ZentevikDali207Control : UserControl
    {
        /// <summary>
        /// Decorator that shows the status message for the fast fade time combo, built around that
        /// combo in the constructor.
        /// </summary>
        private readonly ZentevikStatusDecorator _decoratorFadeTime;
        private readonly ZentevikStatusDecorator _decoratorDimCurve;
        /// <summary>
        /// While true, OnChangedFastFadeTime and OnChangedDimmingCurve drop their events; dropped
        /// events are not replayed on resume.
        /// </summary>
        private bool _holdEvents;
        /// <summary>
        /// Caches the last value passed to the DimmingCurve setter; the getter reads the combo
        /// instead.
        /// </summary>
        private int _dimmingCurve;
        /// <summary>
        /// Used only for the setter's change test; the getter reads the combo's WidgetStatus.
        /// </summary>
        private BorderStatus _dimmingCurveStatus;
        private string _dimmingCurveStatusMessage;
        private int _fastfadeTime;
        private BorderStatus _fastfadeTimeStatus;
        private string _fastfadeTimeStatusMessage;
        private ZentevikLabel zentevikLabel2;
        private ZentevikComboBox cboDimmingCurve;
        private ZentevikLabel zentevikLabel1;
        private TableLayoutPanel tableLayoutPanel1;
        private ZentevikComboBox cboFastFadeTime;
        /// <summary>
        /// Starts true, which matches the table panel's default enabled state.
        /// </summary>
        private bool _configuringAllowed = true;

        /// <summary>
        /// Initializes class with default values.
        /// </summary>
        public ZentevikDali207Control()
        {
            InitializeComponent();
            // InitializeComponent must run first, because it creates the combo boxes that the
            // decorators wrap.
            _decoratorFadeTime = new ZentevikStatusDecorator(cboFastFadeTime);
            _decoratorDimCurve = new ZentevikStatusDecorator(cboDimmingCurve);
        }

        /// <summary>
        /// Events emitted when property FastFadeTime has changed.
        /// </summary>
        public event EventHandler ChangedFastFadeTime;

        /// <summary>
        /// Event emitted when property DimmingCurve has changed.
        /// </summary>
        public event EventHandler ChangedDimmingCurve;

        /// <summary>
        /// Gets and sets a value to specify the fast fade time.
        /// </summary>
        public int FastFadeTime
        {
            get
            {
                CheckDisposedStatus();
                // Reading this before FadeTimeConfigurations has loaded the list fails, because
                // SelectedValue is then null and cannot be unboxed to int.
                return (int) cboFastFadeTime.SelectedValue;
            }
            set
            {
                CheckDisposedStatus();
                // This compares against the current selection, so setting the same value again
                // after the user changed the selection reselects it.
                if (FastFadeTime != value)
                {
                    _fastfadeTime = value;
                    // A key that is not in the list selects the first entry instead; with keys {0,
                    // 5}, setting 7 selects 0. If the selected index moves, SelectedIndexChanged
                    // fires and ChangedFastFadeTime is raised unless events are suspended.
                    Utility.Threading.ExecuteAction(() => { SetComboBoxValue(cboFastFadeTime, value); }, this);
                }
            }
        }

        /// <summary>
        /// Gets and sets a value to specify the dimming curve.
        /// </summary>
        public int DimmingCurve
        {
            get
            {
                CheckDisposedStatus();
                return (int) cboDimmingCurve.SelectedValue;
            }
            set
            {
                CheckDisposedStatus();
                // Like FastFadeTime, this compares against the combo's current selection, not the
                // cached _dimmingCurve.
                if (DimmingCurve != value)
                {
                    _dimmingCurve = value;
                    Utility.Threading.ExecuteAction(() => { SetComboBoxValue(cboDimmingCurve, value); }, this);
                }
            }
        }

        /// <summary>
        /// Gets and sets a value to specify if changes are allowed on settings.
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
                    // Disabling the table panel also disables both combos and labels inside it, so
                    // the user cannot change either setting.
                    Utility.Threading.ExecuteAction(() => { tableLayoutPanel1.Enabled = value; }, this);
                }
            }
        }

        /// <summary>
        /// Gets and sets the status of the field FastFadeTime.
        /// </summary>
        public BorderStatus FastFadeTimeStatus
        {
            get
            {
                CheckDisposedStatus();
                return cboFastFadeTime.WidgetStatus;
            }
            set
            {
                CheckDisposedStatus();
                // The change test uses the cached field, while the getter returns the combo's own
                // WidgetStatus, so the two can disagree.
                if (_fastfadeTimeStatus != value)
                {
                    _fastfadeTimeStatus = value;
                    Utility.Threading.ExecuteAction(() => { cboFastFadeTime.WidgetStatus = value; }, this);
                }
            }
        }

        /// <summary>
        /// Gets and sets the message to show the status for the field FastFadeTime.
        /// </summary>
        public string FadeTimeStatusMessage
        {
            get
            {
                CheckDisposedStatus();
                return _decoratorFadeTime.StatusMessage;
            }
            set
            {
                CheckDisposedStatus();
                // The change test uses the cached message, while the getter returns the
                // decorator's StatusMessage.
                if (_fastfadeTimeStatusMessage != value)
                {
                    _fastfadeTimeStatusMessage = value;
                    Utility.Threading.ExecuteAction(() =>
                    {
                        _decoratorFadeTime.StatusMessage = value;
                    }, this);
                }
            }
        }

        /// <summary>
        /// Gets and sets the status of the field DimmingCurve.
        /// </summary>
        public BorderStatus DimmingCurveStatus
        {
            get
            {
                CheckDisposedStatus();
                return cboDimmingCurve.WidgetStatus;
            }
            set
            {
                CheckDisposedStatus();
                if (_dimmingCurveStatus != value)
                {
                    _dimmingCurveStatus = value;
                    Utility.Threading.ExecuteAction(() => { cboDimmingCurve.WidgetStatus = value; }, this);
                }
            }
        }

        /// <summary>
        /// Gets and sets the message to show the status for the field DimmingCurve.
        /// </summary>
        public string DimmingCurveStatusMessage
        {
            get
            {
                CheckDisposedStatus();
                return _decoratorDimCurve.StatusMessage;
            }
            set
            {
                CheckDisposedStatus();
                if (_dimmingCurveStatusMessage != value)
                {
                    _dimmingCurveStatusMessage = value;
                    Utility.Threading.ExecuteAction(() =>
                    {
                        _decoratorDimCurve.StatusMessage = value;
                    }, this);
                }
            }
        }

        /// <summary>
        /// Set the list that contains the possible values for the fast fade time.
        /// </summary>
        /// <param name="configurations">
        /// List to set the possible fast fade time values.
        /// </param>
        /// <exception cref="ArgumentNullException">
        /// Is thrown when the <see cref="configurations"/> paramater is null.
        /// </exception>
        /// <exception cref="ArgumentOutOfRangeException">
        /// Is thrown when the <see cref="configurations"/> paramater is empty.
        /// </exception>
        public void FadeTimeConfigurations(Dictionary<int, string> configurations)
        {
            // Replaces the fast fade time options and selects the first key; the
            // ArgumentNullException and ArgumentOutOfRangeException documented above come from
            // InitializeComboBox.
            InitializeComboBox(cboFastFadeTime, configurations);
        }

        /// <summary>
        /// Set the list that contains the possible values for the dimming curve.
        /// </summary>
        /// <param name="configurations">
        /// List to set the possible dimming curve values.
        /// </param>
        /// <exception cref="ArgumentNullException">
        /// Is thrown when the <see cref="configurations"/> paramater is null.
        /// </exception>
        /// <exception cref="ArgumentOutOfRangeException">
        /// Is thrown when the <see cref="configurations"/> paramater is empty.
        /// </exception>
        public void DimmingCurveConfigurations(Dictionary<int, string> configurations)
        {
            InitializeComboBox(cboDimmingCurve, configurations);
        }

        /// <summary>
        /// Suppress events.
        /// </summary>
        public void SuspentEvents()
        {
            CheckDisposedStatus();
            // Callers can wrap programmatic property writes in SuspentEvents and ResumeEvents,
            // because those writes would otherwise raise the Changed events like user input.
            _holdEvents = true;
        }

        /// <summary>
        /// Resume events.
        /// </summary>
        public void ResumeEvents()
        {
            CheckDisposedStatus();
            _holdEvents = false;
        }

        protected override void Dispose(bool disposing)
        {
            // The decorators are released before the base class disposes the child controls they
            // wrap.
            _decoratorFadeTime.Dispose();
            _decoratorDimCurve.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Go trough all controls on a control and execute an action on each one.
        /// </summary>
        /// <param name="parent">
        /// Control to get the list of childrens.
        /// </param>
        /// <param name="action">
        /// Action to execute on the childs of the specified parent control.
        /// </param>
        private static void LoopThroughAllControls(Control parent, Action<Control> action)
        {
            // Depth-first traversal that visits each child before its own children and never
            // visits the parent itself; for panel > combo, the action runs on the combo only, and
            // then on the combo's children.
            foreach (Control c in parent.Controls)
            {
                action(c);
                LoopThroughAllControls(c, action);
            }
        }

        private void CheckDisposedStatus()
        {
            if (IsDisposed)
            {
                throw new ObjectDisposedException(GetType().Name);
            }
        }

        private void InitializeComboBox(ComboBox comboBox, Dictionary<int, string> dataSource)
        {
            if (dataSource == null)
            {
                throw new ArgumentNullException("dataSource");
            }

            if (dataSource.Count == 0)
            {
                throw new ArgumentOutOfRangeException("dataSource", "Data source can't be empty");
            }

            // ComboBox.DataSource needs a list rather than a dictionary; the list follows the
            // dictionary's enumeration order, and its first entry becomes the default selection.
            List<KeyValuePair<int, string>> dsList = dataSource.ToList();
            // ValueMember and DisplayMember name the KeyValuePair properties, so SelectedValue is
            // the int key and the drop-down shows the text.
            comboBox.ValueMember = "Key";
            comboBox.DisplayMember = "Value";
            // Binding the data source can itself change the selected index and raise the Changed
            // event unless events are suspended.
            comboBox.DataSource = dsList;
            // Setting the selection explicitly puts the combo on the first key after every reload.
            SetComboBoxValue(comboBox, dsList[0].Key);
        }

        private void SetComboBoxValue(ComboBox comboBox, int value)
        {
            // The cast relies on the List of int-to-string pairs that InitializeComboBox installs
            // as the data source.
            if (((List<KeyValuePair<int, string>>)comboBox.DataSource).Any(x => x.Key == value))
            {
                comboBox.SelectedValue = value;
            }
            else
            {
                // Unknown values fall back to the first key, so the combo always holds a key from
                // its list.
                comboBox.SelectedValue = ((List<KeyValuePair<int, string>>)comboBox.DataSource).First().Key;
            }
        }

        private void SetComboBoxStringValue(ComboBox comboBox, string value)
        {
            // This is the same fallback as SetComboBoxValue, for a combo whose data source is a
            // list of string-keyed pairs.
            if (((List<KeyValuePair<string, string>>)comboBox.DataSource).Any(x => x.Key == value))
            {
                comboBox.SelectedValue = value;
            }
            else
            {
                comboBox.SelectedValue = ((List<KeyValuePair<string, string>>)comboBox.DataSource).First().Key;
            }
        }

        private void OnChangedFastFadeTime()
        {
            if (_holdEvents)
            {
                return;
            }

            // The null-conditional invoke makes a missing subscriber a no-op.
            ChangedFastFadeTime?.Invoke(this, EventArgs.Empty);
        }

        private void FastFadeTimeValueChanged(object sender, EventArgs e)
        {
            // Wired to cboFastFadeTime.SelectedIndexChanged in InitializeComponent, so both user
            // and programmatic selection changes arrive here.
            OnChangedFastFadeTime();
        }

        private void OnChangedDimmingCurve()
        {
            if (_holdEvents)
            {
                return;
            }

            // Raised with EventArgs.Empty; subscribers read the new value through DimmingCurve.
            ChangedDimmingCurve?.Invoke(this, EventArgs.Empty);
        }

        private void DimmingCurveValueChanged(Object sender, EventArgs e)
        {
            // Wired to cboDimmingCurve.SelectedIndexChanged in InitializeComponent.
            OnChangedDimmingCurve();
        }

        /// <summary>
        /// Designer layout: a two-column table with the labels on the left and the drop-down-only
        /// combos on the right, plus the SelectedIndexChanged wiring that drives the Changed
        /// events.
        /// </summary>
        private void InitializeComponent()
        {
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.cboFastFadeTime = new LordeMex.ZentevikComboBox();
            this.zentevikLabel1 = new LordeMex.ZentevikLabel();
            this.zentevikLabel2 = new LordeMex.ZentevikLabel();
            this.cboDimmingCurve = new LordeMex.ZentevikComboBox();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            //
            // tableLayoutPanel1
            //
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.69565F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 66.30434F));
            this.tableLayoutPanel1.Controls.Add(this.cboFastFadeTime, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.zentevikLabel1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.zentevikLabel2, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.cboDimmingCurve, 1, 1);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 3);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 48.83721F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 51.16279F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(339, 86);
            this.tableLayoutPanel1.TabIndex = 4;
            //
            // cboFastFadeTime
            //
            this.cboFastFadeTime.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cboFastFadeTime.BackColor = System.Drawing.Color.White;
            this.cboFastFadeTime.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboFastFadeTime.DropDownWidth = 59;
            this.cboFastFadeTime.Font = new System.Drawing.Font("Verdana", 8F);
            this.cboFastFadeTime.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(25)))), ((int)(((byte)(25)))), ((int)(((byte)(25)))));
            this.cboFastFadeTime.FormattingEnabled = true;
            this.cboFastFadeTime.Location = new System.Drawing.Point(117, 10);
            this.cboFastFadeTime.Name = "cboFastFadeTime";
            this.cboFastFadeTime.Size = new System.Drawing.Size(78, 21);
            this.cboFastFadeTime.TabIndex = 2;
            this.cboFastFadeTime.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.cboFastFadeTime.SelectedIndexChanged += new System.EventHandler(this.FastFadeTimeValueChanged);
            //
            // zentevikLabel1
            //
            this.zentevikLabel1.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.zentevikLabel1.AutoSize = true;
            this.zentevikLabel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.zentevikLabel1.Font = new System.Drawing.Font("Verdana", 8F);
            this.zentevikLabel1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.zentevikLabel1.Location = new System.Drawing.Point(3, 14);
            this.zentevikLabel1.Name = "zentevikLabel1";
            this.zentevikLabel1.Size = new System.Drawing.Size(100, 13);
            this.zentevikLabel1.TabIndex = 0;
            this.zentevikLabel1.Text = "Fast Fade Time :";
            this.zentevikLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // zentevikLabel2
            //
            this.zentevikLabel2.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.zentevikLabel2.AutoSize = true;
            this.zentevikLabel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.zentevikLabel2.Font = new System.Drawing.Font("Verdana", 8F);
            this.zentevikLabel2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.zentevikLabel2.Location = new System.Drawing.Point(3, 57);
            this.zentevikLabel2.Name = "zentevikLabel2";
            this.zentevikLabel2.Size = new System.Drawing.Size(106, 13);
            this.zentevikLabel2.TabIndex = 1;
            this.zentevikLabel2.Text = "Dimming Curve :";
            this.zentevikLabel2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // cboDimmingCurve
            //
            this.cboDimmingCurve.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cboDimmingCurve.BackColor = System.Drawing.Color.White;
            this.cboDimmingCurve.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboDimmingCurve.Font = new System.Drawing.Font("Verdana", 8F);
            this.cboDimmingCurve.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(25)))), ((int)(((byte)(25)))), ((int)(((byte)(25)))));
            this.cboDimmingCurve.FormattingEnabled = true;
            this.cboDimmingCurve.Location = new System.Drawing.Point(117, 53);
            this.cboDimmingCurve.Name = "cboDimmingCurve";
            this.cboDimmingCurve.Size = new System.Drawing.Size(78, 21);
            this.cboDimmingCurve.TabIndex = 3;
            this.cboDimmingCurve.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.cboDimmingCurve.SelectedIndexChanged += new System.EventHandler(this.DimmingCurveValueChanged);
            //
            // ZentevikDali207Control
            //
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "ZentevikDali207Control";
            this.Size = new System.Drawing.Size(207, 91);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
