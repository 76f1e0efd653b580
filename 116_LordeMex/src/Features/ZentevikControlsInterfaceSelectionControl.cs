/*
 * Lets the user pick one interface from a combo box and tick, in a group beside it, which other
 * interfaces may override that choice. Callers fill the combo box with SetAvailableInterfaces and
 * choose an entry with SetSelectedComboboxSelectedValue. SetAvailableOverrideInterfaces rebuilds
 * the override checkboxes from a name-to-flag dictionary, and each tick updates that dictionary
 * and raises OverrideInterfacesSelectionChanged. Changes in the combo box raise
 * InterfacesSelectionChanged unless SuspendEvents has been called, and ConfiguringAllowed enables
 * or disables the whole layout at once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Utility;

namespace LordeMex.Features
{
    /// <summary>
    /// Represents a user control that allows the user to select an interface.
    /// </summary>
    public class ZentevikControlsInterfaceSelectionControl : UserControl
    {
        private readonly Dictionary<string, int> _interfaces = new Dictionary<string, int>();
        private readonly ZentevikStatusDecorator _interfaceDecorator;
        /// <summary>
        /// Maps each override checkbox name to its checked state. SetAvailableOverrideInterfaces
        /// replaces it as a whole, and ticking a box updates one entry.
        /// </summary>
        private Dictionary<string, bool> _overrideInterfaces = new Dictionary<string, bool>();

        private TableLayoutPanel tableLayoutPanel1;
        private ZentevikComboBoxSelection interfacesComboBoxSelection;
        private ZentevikGroupBox grpInterfacesOverride;
        private TableLayoutPanel tlpOverrideOptions;

        /// <summary>
        /// Starts at -1. SetSelectedComboboxSelectedValue writes the caller's value here, and the
        /// selection handler writes the combo box's SelectedIndex.
        /// </summary>
        private int _selectedInterface = -1;
        private bool _configuringAllowed = true;
        /// <summary>
        /// When false, only InterfacesSelectionChanged is held back;
        /// OverrideInterfacesSelectionChanged is still raised.
        /// </summary>
        private bool _fireEvents = true;

        /// <summary>
        /// Initializes a new instance of the <see cref="ZentevikControlsInterfaceSelectionControl"/> class.
        /// </summary>
        public ZentevikControlsInterfaceSelectionControl()
        {
            InitializeComponent();
            
            BackColor = ColorScheme.GeneralColors.BackgroundColor1;
            // Resets the combo box to a single empty entry before the label and decorator are set
            // up.
            InitInterfacesComboBox();
            interfacesComboBoxSelection.LabelText = global::Widgets.Features.ZentevikControlsInterfaceSelectionControlStrings.Interface;
            _interfaceDecorator = new ZentevikStatusDecorator(interfacesComboBoxSelection);
        }

        /// <summary>
        /// Represents the event to be invoked when the user selects another interface.
        /// </summary>
        public event EventHandler InterfacesSelectionChanged;

        /// <summary>
        /// Represents the event to be invoked when the user selects another interface for override.
        /// </summary>
        public event EventHandler OverrideInterfacesSelectionChanged;

        /// <summary>
        /// Gets the interfaces that have been chosen to override the selected interface.
        /// </summary>
        public List<string> OverrideInterfacesEnabled
        {
            get
            {
                CheckDisposedStatus();
                // Builds a new list on each call holding the names whose flag is true, in the
                // dictionary's enumeration order; unticked names are left out.
                return _overrideInterfaces.Where(i => i.Value).Select(i => i.Key).ToList();
            }
        }

        /// <summary>
        /// Gets the selected interface.
        /// </summary>
        public string SelectedDimInterface
        {
            get
            {
                CheckDisposedStatus();
                return interfacesComboBoxSelection.SelectedItem;
            }
        }

        /// <summary>
        /// Gets or sets the status of the selected interface component.
        /// </summary>
        public BorderStatus SelectedDimInterfaceStatus
        {
            get
            {
                CheckDisposedStatus();
                return interfacesComboBoxSelection.WidgetStatus;
            }

            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(() =>
                interfacesComboBoxSelection.WidgetStatus = value,
                this);
            }
        }

        /// <summary>
        /// Gets or sets the status message of the selected interface component.
        /// </summary>
        public string SelectedDimInterfaceStatusMessage
        {
            get
            {
                CheckDisposedStatus();
                return _interfaceDecorator.StatusMessage;
            }

            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(() =>
                    _interfaceDecorator.StatusMessage = value, 
                    this);
            }
        }

        /// <summary>
        /// Gets or sets if the interface can be configured by the user.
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
                    // Runs only when the flag actually changes.
                    Threading.ExecuteAction(ExecuteUpdates, this);
                }
            }
        }

        /// <summary>
        /// Sets the value that should be selected in the combobox.
        /// </summary>
        /// <param name="value">The value that should be selected in the combobox.</param>
        public void SetSelectedComboboxSelectedValue(int value)
        {
            CheckDisposedStatus();
            // The value is stored in _selectedInterface and then passed to the combo box's
            // SetSelectedValue.
            _selectedInterface = value;
            InitSelectedInterface();
        }

        /// <summary>
        /// Sets the values that should be available for the user to select.
        /// </summary>
        /// <param name="value">The values that should be available.</param>
        public void SetAvailableInterfaces(Dictionary<int, string> value)
        {
            CheckDisposedStatus();
            // An empty dictionary leaves the current combo box entries in place, and a null one
            // makes Any throw ArgumentNullException.
            if (value.Any())
            {
                Threading.ExecuteAction(() => interfacesComboBoxSelection.SetDataSource(value), this);
            }
        }

        /// <summary>
        /// Sets the values that should be available for interfaces.
        /// </summary>
        /// <param name="value">The values that should be available.</param>
        public void SetAvailableOverrideInterfaces(Dictionary<string, bool> value)
        {
            CheckDisposedStatus();
            // The old dictionary and old checkboxes are dropped first, so names from an earlier
            // call do not survive unless they are passed again.
            _overrideInterfaces = new Dictionary<string, bool>();
            Threading.ExecuteAction(() => tlpOverrideOptions.Controls.Clear(), this);
            if (value.Any())
            {
                var index = 0;
                // Each entry becomes a checkbox named and labelled with its key and ticked from
                // its flag. OnOverrideInterfacesSelectionChanged later uses that name to find the
                // dictionary entry. Each row number comes from the shared index counter at the
                // moment its add action runs.
                foreach (var item in value)
                {
                    _overrideInterfaces.Add(item.Key, item.Value);

                    var chk = new ZentevikCheckBox { Name = item.Key, LabelText = item.Key, Checked = item.Value, Width = 300 };
                    chk.CheckChangedEvent += OnOverrideInterfacesSelectionChanged;
                    Threading.ExecuteAction(
                        () => tlpOverrideOptions.Controls.Add(chk, 0, index++),
                        this);
                }
            }

            // The override group is shown only when at least one option was passed, and is hidden
            // again for an empty dictionary.
            Threading.ExecuteAction(() => grpInterfacesOverride.Visible = value.Any(), this);
        }

        /// <summary>
        /// Suspends all events; can be used to set values without selection indexchange events are fired.
        /// </summary>
        public void SuspendEvents()
        {
            CheckDisposedStatus();
            // Events stay off until ResumeEvents. Calls do not nest, so a single ResumeEvents
            // turns them back on after any number of SuspendEvents calls.
            _fireEvents = false;
        }

        /// <summary>
        /// Resumes all events.
        /// </summary>
        public void ResumeEvents()
        {
            CheckDisposedStatus();
            _fireEvents = true;
        }

        /// <summary>
        /// Frees resources.
        /// </summary>
        /// <param name="disposing"><b>True</b> if managed resources should be disposed; otherwise, <b>false</b>.</param>
        protected override void Dispose(bool disposing)
        {
            // The decorator is disposed on every call, whether or not disposing is true.
            _interfaceDecorator.Dispose();
            base.Dispose(disposing);
        }

        private void CheckDisposedStatus()
        {
            if (IsDisposed)
            {
                throw new ObjectDisposedException(GetType().Name);
            }
        }

        private void InitInterfacesComboBox()
        {
            _interfaces.Clear();
            // The combo box starts with one empty string entry, which stays until
            // SetAvailableInterfaces supplies real ones.
            Threading.ExecuteAction(
                () => interfacesComboBoxSelection.Values = new List<string> { string.Empty },
                this);
        }

        private void InitSelectedInterface()
        {
            Threading.ExecuteAction(() => interfacesComboBoxSelection.SetSelectedValue(_selectedInterface), this);
        }

        private void ExecuteUpdates()
        {
            // Disabling the outer layout disables the combo box and the override group, along with
            // all its checkboxes, in one step.
            tableLayoutPanel1.Enabled = _configuringAllowed;
        }

        private void InterfacesComboBoxSelection1SelectionChanged(object sender, EventArgs e)
        {
            // The index is stored even while events are suspended, so _selectedInterface always
            // follows the user's choice.
            _selectedInterface = interfacesComboBoxSelection.SelectedIndex;
            OnInterfacesSelectionChanged();
        }

        private void OnInterfacesSelectionChanged()
        {
            if (_fireEvents)
            {
                InterfacesSelectionChanged?.Invoke(this, new EventArgs());
            }
        }

        private void OnOverrideInterfacesSelectionChanged(object sender, EventArgs eventArgs)
        {
            // This handler is attached only to checkboxes created in
            // SetAvailableOverrideInterfaces, so the cast holds. The checkbox is then passed on as
            // the sender of the event.
            var chk = (ZentevikCheckBox)sender;
            _overrideInterfaces[chk.Name] = chk.Checked;
            OverrideInterfacesSelectionChanged?.Invoke(chk, eventArgs);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(ZentevikControlsInterfaceSelectionControl));
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.interfacesComboBoxSelection = new LordeMex.ZentevikComboBoxSelection();
            this.grpInterfacesOverride = new ZentevikGroupBox();
            this.tlpOverrideOptions = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel1.SuspendLayout();
            this.grpInterfacesOverride.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 122F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Controls.Add(this.interfacesComboBoxSelection, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.grpInterfacesOverride, 1, 1);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(400, 200);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // interfacesComboBoxSelection
            // 
            this.interfacesComboBoxSelection.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanel1.SetColumnSpan(this.interfacesComboBoxSelection, 2);
            this.interfacesComboBoxSelection.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.interfacesComboBoxSelection.LabelText = "label1";
            this.interfacesComboBoxSelection.Location = new System.Drawing.Point(3, 3);
            this.interfacesComboBoxSelection.Name = "interfacesComboBoxSelection";
            this.interfacesComboBoxSelection.SelectedIndex = -1;
            this.interfacesComboBoxSelection.SelectedItem = "";
            this.interfacesComboBoxSelection.Size = new System.Drawing.Size(311, 29);
            this.interfacesComboBoxSelection.TabIndex = 0;
            this.interfacesComboBoxSelection.Values = ((System.Collections.Generic.List<string>)(resources.GetObject("interfacesComboBoxSelection.Values")));
            this.interfacesComboBoxSelection.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.interfacesComboBoxSelection.SelectionChanged += new System.EventHandler(this.InterfacesComboBoxSelection1SelectionChanged);
            // 
            // grpInterfacesOverride
            // 
            this.grpInterfacesOverride.Controls.Add(this.tlpOverrideOptions);
            this.grpInterfacesOverride.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpInterfacesOverride.Font = new System.Drawing.Font("Verdana", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grpInterfacesOverride.Location = new System.Drawing.Point(125, 43);
            this.grpInterfacesOverride.Name = "grpInterfacesOverride";
            this.grpInterfacesOverride.Size = new System.Drawing.Size(272, 154);
            this.grpInterfacesOverride.TabIndex = 1;
            this.grpInterfacesOverride.TabStop = false;
            this.grpInterfacesOverride.Text = "Can be overridden by";
            this.grpInterfacesOverride.Visible = false;
            this.grpInterfacesOverride.WidgetStatus = LordeMex.BorderStatus.Valid;
            // 
            // tlpOverrideOptions
            // 
            this.tlpOverrideOptions.ColumnCount = 1;
            this.tlpOverrideOptions.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpOverrideOptions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpOverrideOptions.Location = new System.Drawing.Point(3, 16);
            this.tlpOverrideOptions.Name = "tlpOverrideOptions";
            this.tlpOverrideOptions.RowCount = 1;
            this.tlpOverrideOptions.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpOverrideOptions.Size = new System.Drawing.Size(266, 135);
            this.tlpOverrideOptions.TabIndex = 0;
            // 
            // ZentevikControlsInterfaceSelectionControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "ZentevikControlsInterfaceSelectionControl";
            this.Size = new System.Drawing.Size(400, 200);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.grpInterfacesOverride.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
