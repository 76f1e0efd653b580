/*
 * Lets the user pick one configuration mode, keyed by a byte, from a drop-down list and reports
 * each change through the ChangedConfigMode event. The list must be filled through
 * DimmingCurveConfigurations before ConfigurationMode is read. Property setters compare against
 * cached fields and hand the widget update to Utility.Threading.ExecuteAction. A selection change
 * updates the cached mode and then raises the event, unless SuspentEvents has been called and
 * ResumeEvents has not.
 */
using LordeMex;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Utility;

namespace LordeMex.Features
{

    public class ZentevikMultiConfigModeControl:UserControl
    {

        #region Atributtes

        /// <summary>
        /// Owns the status message for the combo box and is disposed with this control.
        /// </summary>
        private readonly ZentevikStatusDecorator _decoratorConfigMode;
        /// <summary>
        /// While true, ChangedConfigMode is not raised, but _configMode still follows the
        /// selection.
        /// </summary>
        private bool _holdEvents;
        private int _configMode;
        private BorderStatus _configModeStatus;
        private string _configModeStatusMessage;
        /// <summary>
        /// Starts true to match the panel, which begins enabled.
        /// </summary>
        private bool _configuringAllowed = true;

        
        #endregion

        public ZentevikMultiConfigModeControl()
        {
            InitializeComponent();
            _decoratorConfigMode = new ZentevikStatusDecorator(cboConfigMode);
        }
        public event EventHandler ChangedConfigMode;

        public byte ConfigurationMode
        {
            get
            {
                CheckDisposedStatus();
                // Unboxing fails if no list is bound yet or nothing is selected.
                return (byte)cboConfigMode.SelectedValue;
            }
            set
            {
                CheckDisposedStatus();
                // The comparison is against the cached mode, which is kept in step with the
                // current selection whenever it changes.
                if (_configMode != value)
                {
                    _configMode = value;
                    Utility.Threading.ExecuteAction(() => SetComboBoxValue(cboConfigMode, value), this);
                }
            }
        }

        public BorderStatus ConfigModeStatus
        {
            get
            {
                CheckDisposedStatus();
                // Reads the live widget status, while the setter compares against the cached
                // _configModeStatus instead.
                return cboConfigMode.WidgetStatus;
            }
            set
            {
                CheckDisposedStatus();
                if (_configModeStatus != value)
                {
                    _configModeStatus = value;
                    Utility.Threading.ExecuteAction(() => cboConfigMode.WidgetStatus = value, this);
                }

            }
        }

        public string ConfigModeStatusMessage
        {
            get
            {
                CheckDisposedStatus();
                return _decoratorConfigMode.StatusMessage;
            }
            set
            {
                CheckDisposedStatus();
                if (_configModeStatusMessage != value)
                {
                    _configModeStatusMessage = value;
                    Utility.Threading.ExecuteAction(() => _decoratorConfigMode.StatusMessage = value, this);
                }
            }
        }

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
                    // Disabling the panel also disables the label and combo box it contains.
                    Utility.Threading.ExecuteAction(() => tableLayoutPanel1.Enabled = value, this);
                }
            }
        }

        public void DimmingCurveConfigurations(Dictionary<byte, string> configurations, byte defaultConfigMode)
        {
            // InitializeComboBox selects the default and falls back to the first entry for an
            // unknown one.
            InitializeComboBox(cboConfigMode, configurations, defaultConfigMode);
        }

        public void SuspentEvents()
        {
            CheckDisposedStatus();
            _holdEvents = true;
        }
        public void ResumeEvents()
        {
            CheckDisposedStatus();
            _holdEvents = false;
        }


        #region Support Methods

        /// <summary>
        /// The decorator is released before the base class tears down the child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            _decoratorConfigMode.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Walks depth first, calling the action on each control before its own children.
        /// </summary>
        private static void LoopThroughAllControls(Control parent, Action<Control> action)
        {
            foreach (Control c in parent.Controls)
            {
                action(c);
                LoopThroughAllControls(c, action);
            }
        }

        private void CheckDisposedStatus()
        {
            // Every public member calls this first, so use after disposal fails with the type name
            // in the message.
            if (IsDisposed) throw new ObjectDisposedException(GetType().Name);
        }
        private void InitializeComboBox(        ComboBox comboBox, Dictionary<byte, string> dataSource, byte defaultConfigMode)
        {
            if (dataSource == null) throw new ArgumentNullException(nameof(dataSource));
            if (dataSource.Count == 0 ) throw new ArgumentOutOfRangeException(nameof(dataSource), "Data source can't be empty");
            // The resulting List<KeyValuePair<byte, string>> is the exact type that
            // SetComboBoxValue casts DataSource back to.
            var list = dataSource.ToList();
            // Value and display members are set before DataSource so that binding uses Key and
            // Value right away.
            comboBox.ValueMember = "Key";
            comboBox.DisplayMember = "Value";
            comboBox.DataSource = list;
            SetComboBoxValue(comboBox, defaultConfigMode);
        }
        private void SetComboBoxValue(ComboBox comboBox, byte value)
        {
            // Falls back to the first key when the value is absent; with keys 1 and 2, asking for
            // 7 selects 1.
            if (((List<KeyValuePair<byte, string>>)comboBox.DataSource).Any(x => x.Key == value))
            {
                comboBox.SelectedValue = value;
            }
            else
            {
                comboBox.SelectedValue = ((List<KeyValuePair<byte, string>>)comboBox.DataSource).First().Key;
            }
        }
        private void OnChangedConfigMode()
        {
            if (_holdEvents) return;

            // EventArgs.Empty is passed, so handlers read ConfigurationMode to learn the new mode.
            ChangedConfigMode?.Invoke(this, EventArgs.Empty);
        }

        #endregion

        #region Specific Eventis

        private void ConfigModeValueChanged(object sender, EventArgs e)
        {
            // The pattern match skips a null or non-byte SelectedValue, which can occur while the
            // list is being bound, and the event is still raised.
            if (cboConfigMode.SelectedValue is byte selected) _configMode = selected;
            OnChangedConfigMode();
        }
        #endregion


        #region Component Designer generated code

        private TableLayoutPanel tableLayoutPanel1;
        private ZentevikLabel lblConfigMode;
        /// <summary>
        /// Its SelectedIndexChanged event is wired to ConfigModeValueChanged in
        /// InitializeComponent.
        /// </summary>
        private ZentevikComboBox cboConfigMode;


        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.lblConfigMode = new LordeMex.ZentevikLabel();
            this.cboConfigMode = new LordeMex.ZentevikComboBox();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 38.64307F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 61.35693F));
            this.tableLayoutPanel1.Controls.Add(this.lblConfigMode, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.cboConfigMode, 1, 0);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 3);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 48.83721F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(339, 71);
            this.tableLayoutPanel1.TabIndex = 4;
            // 
            // lblConfigMode
            // 
            this.lblConfigMode.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblConfigMode.AutoSize = true;
            this.lblConfigMode.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.lblConfigMode.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblConfigMode.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.lblConfigMode.Location = new System.Drawing.Point(3, 29);
            this.lblConfigMode.Name = "lblConfigMode";
            this.lblConfigMode.Size = new System.Drawing.Size(118, 13);
            this.lblConfigMode.TabIndex = 0;
            this.lblConfigMode.Text = "Configuration mode:";
            this.lblConfigMode.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cboConfigMode
            // 
            this.cboConfigMode.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cboConfigMode.BackColor = System.Drawing.Color.White;
            this.cboConfigMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboConfigMode.DropDownWidth = 150;
            this.cboConfigMode.Font = new System.Drawing.Font("Verdana", 8F);
            this.cboConfigMode.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(25)))), ((int)(((byte)(25)))), ((int)(((byte)(25)))));
            this.cboConfigMode.FormattingEnabled = true;
            this.cboConfigMode.Location = new System.Drawing.Point(134, 25);
            this.cboConfigMode.Name = "cboConfigMode";
            this.cboConfigMode.Size = new System.Drawing.Size(141, 21);
            this.cboConfigMode.TabIndex = 1;
            this.cboConfigMode.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.cboConfigMode.SelectedIndexChanged += new System.EventHandler(this.ConfigModeValueChanged);
            // 
            // ZentevikMultiConfigModeControl
            // 
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "ZentevikMultiConfigModeControl";
            this.Size = new System.Drawing.Size(341, 91);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);

        }


        #endregion

        #endregion
    }
}
