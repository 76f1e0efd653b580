/*
 * Builds a connection settings dialog from the view model: one radio button per available
 * protocol, then one tab per settings group with a labelled combobox, text box or spin box row for
 * each setting. Edits go straight into the ItemValue objects kept in each control's Tag, so the
 * view model holds the edited values without a separate copy step. On load the form snapshots
 * every combobox selection, the checked protocol and every spin box value; OK compares the live
 * values against that snapshot and reconnects through a waiting dialog only when the interface is
 * disconnected, something differs, or the controller forces a save. Combobox indices are also
 * remembered per communication mode in a dictionary, so switching protocols and back restores the
 * earlier choices. The controller is initialised on Load and terminated on FormClosing, bracketing
 * the whole dialog session.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using CommLayerInterface;
using LordeMex;
using Utility;

namespace MultiOne.Forms
{
    internal class SettingsForm : Form
    {
        #region Fields

        private readonly SettingsViewModel _viewModel;
        private readonly SettingsController _controller;
        /// <summary>
        /// Remembered combobox selections, keyed first by the mode being selected and then by
        /// combobox Name, holding the index into that box's Items; for example choosing the third
        /// port in mode X stores [X]["Port"] = 2.
        /// </summary>
        private readonly Dictionary<CommunicationMode, Dictionary<string, int>> _selectedItems = new Dictionary<CommunicationMode, Dictionary<string, int>>();
        /// <summary>
        /// Snapshot of all combobox selections taken on Load, sorted and compared with the current
        /// list when OK is pressed.
        /// </summary>
        private List<string> _interfaceConfiguration;
        private string _selectedProtocol;
        /// <summary>
        /// Snapshot of all spin box values taken on Load; compared in tree order, unsorted, against
        /// the values read at OK.
        /// </summary>
        private List<int> _interfaceSettings;
        /// <summary>
        /// Reassigned by every CreateTab call, so it always points at the lower row of the most
        /// recently created tab; SelectedInterfaceChanged clears and refills it.
        /// </summary>
        private TableLayoutPanel _settingsPanel;
        private TableLayoutPanel _protocolPanel;

        private ZentevikTabControl zentevikTabControl1;
        private TableLayoutPanel tableLayoutPanel1;
        private ZentevikButton okButton;
        private ZentevikButton cancelButton;
        private ZentevikButton refreshButton;
        private Panel pnlProtocol;

        #endregion

        #region Constructor
        internal SettingsForm(SettingsViewModel viewModel, SettingsController controller)
        {
            _viewModel = viewModel;
            // Subscribed here and removed again in Dispose, so the view model does not keep
            // raising events into a disposed form.
            _viewModel.ConnectionError += ConnectionError;

            _controller = controller;
            
            InitializeComponent();
        }
        #endregion

        #region Protected methods

        protected override void Dispose(bool disposing)
        {
            _viewModel.ConnectionError -= ConnectionError;
            
            base.Dispose(disposing);
        }
        #endregion

        #region Private methods
        /// <summary>
        /// Shows the error text through Threading.ExecuteAction with this form passed in, then
        /// closes the dialog when the event asks for the settings to be closed.
        /// </summary>
        private void ConnectionError(object sender, ConnectionSettingsEventArgs e)
        {
            Utility.Threading.ExecuteAction(() =>
            {
                ZentevikMessageBox.Show(this, e.Message, e.Title, e.Buttons);
            }, this);

            if (e.CloseConnectionSettings)
            {
                Close();
            }
        }

        /// <summary>
        /// Depth-first pre-order walk: each child is yielded before its own descendants, in
        /// Controls collection order, so a tab, its panel and then the panel's comboboxes come out
        /// in that sequence.
        /// </summary>
        private IEnumerable<Control> GetOffsprings(Control control)
        {
            foreach (Control child in control.Controls)
            {
                yield return child;
                foreach (Control g in GetOffsprings(child))
                    yield return g;
            }
        }

        /// <summary>
        /// Returns the Tag of the first checked radio button, which is a CommunicationMode, as
        /// text; returns an empty string when none is checked.
        /// </summary>
        private string GetSelectedProtocol()
        {
            foreach (Control control in _protocolPanel.Controls)
            {
                if (control is ZentevikRadioButton radioButton && radioButton.Checked)
                    return radioButton.Tag.ToString();
            }
            return string.Empty;
        }

        /// <summary>
        /// Collects one entry per ComboBox anywhere on the form, using an empty string for a box
        /// with no selection so the list length still matches the number of boxes.
        /// </summary>
        private List<string> GetInterfaceConfiguration()
        {
            List<string> selectedItems = new List<string>();

            foreach (Control control in GetOffsprings(this))
            {
                if (control is ComboBox comboBox)
                {
                    string item = comboBox.SelectedIndex != -1 ? comboBox.SelectedItem.ToString() : string.Empty;
                    selectedItems.Add(item);
                }
            }

            return selectedItems;
        }

        /// <summary>
        /// Reads every spin box anywhere on the form in tree order; DecimalPlaces is 0 on the spin
        /// boxes, so the conversion keeps their whole-number values.
        /// </summary>
        private List<int> GetInterfaceSettings()
        {
            List<int> selectedItems = new List<int>();

            foreach (Control control in GetOffsprings(this))
            {
                if (control is NumericUpDown spinBox)
                {
                    int item = Convert.ToInt32(spinBox.Value);
                    selectedItems.Add(item);
                }
            }

            return selectedItems;
        }

        /// <summary>
        /// Lays the protocol radio buttons out in a single row, one absolute-width column each,
        /// sized to the measured display text plus 25 pixels for the button glyph.
        /// </summary>
        private void InitializeAvailableProtocols()
        {
            _protocolPanel = new TableLayoutPanel()
            {
                Dock = DockStyle.Fill,
            };
            _protocolPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100));

            var column = 0;
            foreach (var protocol in _viewModel.AvailableProtocols)
            {
                var radioButton = new ZentevikRadioButton
                {
                    LabelText = GuiUtility.GetDisplayableProtocolString(protocol),
                    Name = protocol.ToString(),
                    Tag = protocol,
                    Width = TextRenderer.MeasureText(GuiUtility.GetDisplayableProtocolString(protocol),
                                ColorScheme.GeneralColors.DefaultFont).Width + 25
                };

                // The current mode is checked here, before the change handler is attached below,
                // so this initial check does not go through RadioProtocolOnCheckChangedEvent.
                if (protocol == _viewModel.SelectedMode)
                    radioButton.Checked = true;

                radioButton.CheckChangedEvent += RadioProtocolOnCheckChangedEvent;
                _protocolPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, radioButton.Width));
                _protocolPanel.Controls.Add(radioButton, column, 0);

                column++;
            }
            _protocolPanel.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            pnlProtocol.Controls.Add(_protocolPanel);
        }

        /// <summary>
        /// Rebuilds all settings tabs from the view model's current CommunicationSettings; when
        /// those are null it returns with the tab control left empty.
        /// </summary>
        private void InitializeSettings()
        {
            zentevikTabControl1.Controls.Clear();
            var settings = _viewModel.CommunicationSettings;
            if (settings == null)
                return;

            foreach (var group in settings.Groups)
            {
                // CreateTab returns null only when the tab control itself is null, in which case
                // the group is skipped.
                var tabPage = CreateTab(group.Name, group.Name);
                if (tabPage != null)
                {
                    // From here the variable holds the two-column panel inside the group box in
                    // row 0 of the tab, which is where the setting rows are added.
                    tabPage = CreateGroupBox(tabPage);
                    foreach (var item in group.Values)
                    {
                        if (item.ItemType == SettingsType.Combobox)
                        {
                            var comboBox = CreateCombobox(tabPage, item);

                            foreach (var i in item.Items)
                            {
                                if (ApplicationState.ApplicationType == ApplicationProfile.Mosaic)
                                {
                                    // In the Mosaic profile, Ace mode lists only the
                                    // "DaliBuster2" interface, and other modes list every item.
                                    if ((_viewModel.ModeBeingSelected != CommunicationMode.Ace) || i.Value == "DaliBuster2")
                                        AddComboboxItem(comboBox, i);
                                }
                                else
                                {
                                    AddComboboxItem(comboBox, i);
                                }
                            }

                            // Attached before SetSelectedItem so that restoring a selection fires
                            // SelectedInterfaceChanged, which records the index and builds the
                            // dependent controls in the lower panel.
                            comboBox.SelectedIndexChanged += SelectedInterfaceChanged;
                            SetSelectedItem(comboBox, item);

                            // Outside the Ace profile, the interface choice cannot be changed
                            // while Ace mode is being configured.
                            if (ApplicationState.ApplicationType != ApplicationProfile.Ace && _viewModel.ModeBeingSelected == CommunicationMode.Ace)
                                comboBox.Enabled = false;
                        }
                        else if (item.ItemType == SettingsType.Text)
                        {
                            CreateTextBox(tabPage, item, item.Value);
                        }
                        else if (item.ItemType == SettingsType.SpinBox)
                        {
                            // The stored value is parsed as an integer here; CreateSpinBox then
                            // clamps it into the item's range.
                            var spinBox = CreateSpinBox(tabPage, item, Convert.ToInt32(item.Value));
                            // Outside the Ace profile, spin box values are locked while ArtNet
                            // mode is being configured.
                            if (ApplicationState.ApplicationType != ApplicationProfile.Ace && _viewModel.ModeBeingSelected == CommunicationMode.ArtNet)
                                spinBox.Enabled = false;
                        }
                    }
                }
            }
            ResumeLayout();
        }

        /// <summary>
        /// Hides the tab control while the controller refreshes and the tabs are rebuilt, then
        /// shows it again.
        /// </summary>
        private void RefreshDevices()
        {
            zentevikTabControl1.Visible = false;
            zentevikTabControl1.TabPages.Clear();

            _controller.Refresh();
            InitializeSettings();

            zentevikTabControl1.Visible = true;
        }

        /// <summary>
        /// A radio change also fires for the button being unchecked, so only the newly checked one
        /// is handled; it pushes the mode to the controller, reloads the settings and rebuilds the
        /// tabs.
        /// </summary>
        private void RadioProtocolOnCheckChangedEvent(object sender, EventArgs eventArgs)
        {
            var radioButton = (ZentevikRadioButton)sender;
            if (!radioButton.Checked)
                return;

            var mode = (CommunicationMode)radioButton.Tag;
            _controller.SetSelectedProtocol(mode);
            _controller.SetCommunicationSettings();

            InitializeSettings();
        }

        /// <summary>
        /// Handles a change of interface: writes the chosen item into the tagged ItemValue,
        /// remembers its index, then rebuilds the lower panel with the chosen item's own
        /// sub-settings as nested comboboxes or text boxes.
        /// </summary>
        private void SelectedInterfaceChanged(object sender, EventArgs e)
        {
            _settingsPanel.Controls.Clear();

            var comboBox = (ComboBox)sender;
            var tagItem = (ItemValue)comboBox.SelectedItem;
            ((ItemValue)comboBox.Tag).ChosenValue = tagItem;

            UpdateSelectedItems(comboBox);
            
            // Only an interface with child items gets a lower group box; otherwise the cleared
            // panel stays empty.
            if (tagItem.Items != null)
            {
                var panel = CreateGroupBox(_settingsPanel);
                if (tagItem.ItemType == SettingsType.Combobox)
                {
                    foreach (var i in tagItem.Items)
                    {
                        if (i.ItemType == SettingsType.Combobox)
                        {
                            var secondComboBox = CreateCombobox(panel, i);
                            foreach (var j in i.Items)
                            {
                                AddComboboxItem(secondComboBox, j);
                            }
                            // Nested boxes only need their index remembered here;
                            // ComboBoxValueChanged, attached in CreateCombobox, already writes
                            // their ChosenValue.
                            secondComboBox.SelectedIndexChanged += SelectedPortChanged;
                            SetSelectedItem(secondComboBox, i);
                        }
                        else
                        {
                            CreateTextBox(panel, i, i.Value);
                        }
                    }
                }
            }
        }

        private void SelectedPortChanged(object sender, EventArgs e)
        {
            var comboBox = (ComboBox)sender;
            UpdateSelectedItems(comboBox);
        }

        /// <summary>
        /// Inserts or overwrites the remembered index for this box under the mode being selected,
        /// creating that mode's inner dictionary on first use.
        /// </summary>
        private void UpdateSelectedItems(ComboBox box)
        {
            if (_selectedItems.ContainsKey(_viewModel.ModeBeingSelected))
            {
                if (_selectedItems[_viewModel.ModeBeingSelected].ContainsKey(box.Name))
                {
                    _selectedItems[_viewModel.ModeBeingSelected][box.Name] = box.Items.IndexOf(box.SelectedItem);
                }
                else
                {
                    _selectedItems[_viewModel.ModeBeingSelected].Add(box.Name, box.Items.IndexOf(box.SelectedItem));
                }
            }
            else
            {
                var tempItem = new Dictionary<string, int>();
                tempItem.Add(box.Name, box.Items.IndexOf(box.SelectedItem));

                _selectedItems.Add(_viewModel.ModeBeingSelected, tempItem);
            }
        }

        /// <summary>
        /// Restores a selection, preferring the remembered index when it is below the box's item
        /// count, else the ItemValue's ChosenValue; for example a remembered index 3 with only 2
        /// items falls through to ChosenValue.
        /// </summary>
        private void SetSelectedItem(ComboBox box, ItemValue itemValue)
        {
            if ((_selectedItems.ContainsKey(_viewModel.ModeBeingSelected) &&
                 _selectedItems[_viewModel.ModeBeingSelected].ContainsKey(box.Name)) &&
                (box.Items.Count > _selectedItems[_viewModel.ModeBeingSelected][box.Name]))
            {
                box.SelectedItem = box.Items[_selectedItems[_viewModel.ModeBeingSelected][box.Name]];
            }
            else if (itemValue.ChosenValue != null)
            {
                box.SelectedItem = itemValue.ChosenValue;
            }
        }

        /// <summary>
        /// Attached to every combobox, so the tagged ItemValue always reflects what is shown.
        /// </summary>
        private void ComboBoxValueChanged(object sender, EventArgs e)
        {
            var comboBox = (ComboBox)sender;
            var tagItem = (ItemValue)comboBox.SelectedItem;
            ((ItemValue)comboBox.Tag).ChosenValue = tagItem;
        }

        /// <summary>
        /// Runs on each text change: an out-of-range value marks the box with a warning border and
        /// flags the ItemValue invalid, which blocks OK; a valid value is stored back as an
        /// invariant-culture string only when it differs.
        /// </summary>
        private void SpinBoxValueChanged(object sender, EventArgs e)
        {
            var spinBox = (ZentevikNumericUpDown)sender;
            var spinItem = (ItemValue)spinBox.Tag;
            if (spinBox.Value > spinItem.MaxValue || spinBox.Value < spinItem.MinValue)
            {
                spinBox.WidgetStatus = BorderStatus.Warning;
                spinItem.IsValid = false;
            }
            else
            {
                spinBox.WidgetStatus = BorderStatus.Valid;
                spinItem.IsValid = true;
                if (spinBox.Value.ToString(System.Globalization.CultureInfo.InvariantCulture) != spinItem.Value)
                    spinItem.Value = spinBox.Value.ToString(System.Globalization.CultureInfo.InvariantCulture);
            }
        }

        /// <summary>
        /// Adds a tab page under the given key and splits it into two 50% rows: row 0 receives the
        /// group box from CreateGroupBox, row 1 becomes the new _settingsPanel.
        /// </summary>
        private TableLayoutPanel CreateTab(string key, string text)
        {
            if (zentevikTabControl1 == null)
                return null;

            zentevikTabControl1.TabPages.Add(key, text);
            var rowStyle100Percent = new RowStyle { SizeType = SizeType.Percent, Height = 50 };
            var rowStyle100Percent1 = new RowStyle { SizeType = SizeType.Percent, Height = 50 };
            TableLayoutPanel tableLayoutPanel = new TableLayoutPanel();
            tableLayoutPanel.RowStyles.Clear();
            tableLayoutPanel.ColumnStyles.Clear();
            tableLayoutPanel.Dock = DockStyle.Fill;
            tableLayoutPanel.RowStyles.Add(rowStyle100Percent);
            tableLayoutPanel.RowStyles.Add(rowStyle100Percent1);
            zentevikTabControl1.TabPages[key].Controls.Add(tableLayoutPanel);

            _settingsPanel = new TableLayoutPanel()
            {
                Dock = DockStyle.Fill,
            };
            tableLayoutPanel.Controls.Add(_settingsPanel, 0, 1);
            return tableLayoutPanel;
        }

        /// <summary>
        /// Places a group box at cell (0,0) of the given panel and returns a scrollable inner panel
        /// with two 50% columns, labels in column 0 and editors in column 1.
        /// </summary>
        private TableLayoutPanel CreateGroupBox(TableLayoutPanel panel)
        {
            var zentevikGroupBox = new ZentevikGroupBox();
            panel.Controls.Add(zentevikGroupBox, 0, 0);
            var columnStyle50Percent1 = new ColumnStyle { SizeType = SizeType.Percent, Width = 50 };
            var columnStyle50Percent2 = new ColumnStyle { SizeType = SizeType.Percent, Width = 50 };
            TableLayoutPanel tableLayoutPanel = new TableLayoutPanel();
            tableLayoutPanel.RowStyles.Clear();
            tableLayoutPanel.ColumnStyles.Clear();
            tableLayoutPanel.Dock = DockStyle.Fill;
            tableLayoutPanel.ColumnStyles.Add(columnStyle50Percent1);
            tableLayoutPanel.ColumnStyles.Add(columnStyle50Percent2);
            tableLayoutPanel.AutoScroll = true;
            zentevikGroupBox.Controls.Add(tableLayoutPanel);
            zentevikGroupBox.Dock = DockStyle.Fill;
            return tableLayoutPanel;
        }

        /// <summary>
        /// Appends a row and puts the label in column 0 and the combobox in column 1; DropDownList
        /// limits input to the listed items, and the Tag links the box to its ItemValue.
        /// </summary>
        private ComboBox CreateCombobox(TableLayoutPanel panel, ItemValue item)
        {
            ComboBox comboBox = new ComboBox
            {
                Name = item.Name,
                Tag = item,
                Width = panel.Width,
                Anchor = AnchorStyles.Left | AnchorStyles.Right,
                DropDownStyle = ComboBoxStyle.DropDownList
            };
            comboBox.SelectedIndexChanged += ComboBoxValueChanged;

            Label label = new Label() { Text = item.Name, TextAlign = ContentAlignment.MiddleCenter, Dock = DockStyle.Fill };

            RowStyle autosizeRow = new RowStyle();

            panel.RowStyles.Add(autosizeRow);
            // RowStyles.Count - 1 is the index of the row just added, so each call fills a fresh
            // row below the previous ones.
            panel.Controls.Add(label, 0, panel.RowStyles.Count - 1);
            panel.Controls.Add(comboBox, 1, panel.RowStyles.Count - 1);

            return comboBox;
        }

        private void AddComboboxItem(ComboBox box, Object item)
        {
            box.Items.Add(item);
        }

        /// <summary>
        /// Adds a fixed 30-pixel row with a label and a text box tagged with its ItemValue.
        /// </summary>
        private void CreateTextBox(TableLayoutPanel panel, ItemValue item, string text)
        {
            var zentevikTextBox = new ZentevikTextBox()
            { Text = text, Tag = item };
            
            Label label = new Label() { Text = item.Name, TextAlign = ContentAlignment.MiddleCenter, Dock = DockStyle.Fill };
            
            RowStyle row30pixelSize = new RowStyle() { SizeType = SizeType.Absolute, Height = 30 };
            
            panel.RowStyles.Add(row30pixelSize);
            panel.Controls.Add(label, 0, panel.RowStyles.Count - 1);
            panel.Controls.Add(zentevikTextBox, 1, panel.RowStyles.Count - 1);

            // Width is copied from Parent only after the Add above, because Parent is not set
            // until the control is placed in the panel.
            zentevikTextBox.Width = zentevikTextBox.Parent.Width;
            zentevikTextBox.Anchor = AnchorStyles.Left | AnchorStyles.Right;
        }

        /// <summary>
        /// Creates a spin box whose starting value is clamped into the item's range, e.g. with
        /// MaxValue 255 a stored 300 starts at 255.
        /// </summary>
        private ZentevikNumericUpDown CreateSpinBox(TableLayoutPanel panel, ItemValue item, int value)
        {
            ZentevikNumericUpDown spinBox = new ZentevikNumericUpDown
            {
                Maximum = item.MaxValue,              
            };
            if (value > item.MaxValue)
                spinBox.Value = item.MaxValue;
            else if (value < item.MinValue)
                spinBox.Value = item.MinValue;
            else
                spinBox.Value = value;

            spinBox.Tag = item;
            spinBox.DecimalPlaces = 0;
            // Subscribed after the initial Value is set, so the clamped starting value is not
            // validated through this handler.
            spinBox.TextChanged += SpinBoxValueChanged;
            
            Label label = new Label() { Text = item.Name, TextAlign = ContentAlignment.MiddleCenter, Dock = DockStyle.Fill };

            RowStyle row30pixelSize = new RowStyle() { SizeType = SizeType.Absolute, Height = 30 };

            panel.RowStyles.Add(row30pixelSize);
            panel.Controls.Add(label, 0, panel.RowStyles.Count - 1);
            panel.Controls.Add(spinBox, 1, panel.RowStyles.Count - 1);

            spinBox.Width = spinBox.Parent.Width;
            spinBox.Anchor = AnchorStyles.Left | AnchorStyles.Right;

            return spinBox;
        }

        /// <summary>
        /// Confirms the dialog: rejects it if any setting is marked invalid, otherwise reconnects
        /// only when needed and then closes the form.
        /// </summary>
        private void OkButtonClick(object sender, EventArgs e)
        {
            var settings = _viewModel.CommunicationSettings;
            
            if (settings == null)
                return;

            // Flattens every value of every group; a single IsValid false shows the error message
            // and keeps the form open.
            if (settings.Groups.SelectMany(settingsGroup => settingsGroup.Values).Any(itemValue => !itemValue.IsValid))
            {
                ZentevikMessageBox.Show(this, SettingsFormStrings.IncorrectValues);
                return;
            }
            List<string> interfaceConfiguration = GetInterfaceConfiguration();
            string protocol = GetSelectedProtocol();
            List<int> interfaceSettings = GetInterfaceSettings();
            
            // Both lists are sorted so that only which interface values are selected matters, not
            // the order the comboboxes were walked in.
            interfaceConfiguration.Sort();
            _interfaceConfiguration.Sort();

           // A disconnected interface is always reconnected, even when nothing was changed.
           if (_controller.ConnectionStatus.InterfaceConnectionStatus == InterfaceConnectionStatus.Disconnected)
           {
               ConnectToProtocol();
           }
           else if (!interfaceConfiguration.SequenceEqual(_interfaceConfiguration) || (_selectedProtocol != protocol) || !interfaceSettings.SequenceEqual(_interfaceSettings) || _controller.ForceFileSave)
           {
                    // Reconnect when the combobox selections, protocol or spin box values differ
                    // from the Load snapshot, or when the controller forces a save.
                    ConnectToProtocol();
           }
            Close();
        }

        private void RefreshButtonClick(object sender, EventArgs e)
        {
            RefreshDevices();
        }

        /// <summary>
        /// Shows a modal waiting dialog that runs the controller's connect routine; when the
        /// controller raises Connected the dialog stops and the settings are saved, so a save
        /// happens only after a successful connection event.
        /// </summary>
        private void ConnectToProtocol()
        {
            using (var waitingForm = new WaitingForm(_controller.ConnectToProtocol))
            {
                EventHandler handler = (sender, args) =>
                {
                    waitingForm.Stop();
                    _controller.Save();
                };

                try
                {
                    waitingForm.CustomTextLine1 = SettingsFormStrings.Connecting;
                    _controller.Connected += handler;
                    waitingForm.ShowDialog(this);
                }
                finally
                {
                    // Removed in finally so the handler, which refers to the disposed waiting
                    // form, cannot fire on a later connection.
                    _controller.Connected -= handler;
                }
            }
        }

        /// <summary>
        /// Order matters: the controller is initialised first, then the controls are built, and
        /// only then is the snapshot taken, since a snapshot of empty controls would make every OK
        /// look like a change.
        /// </summary>
        private void SettingsForm_Load(object sender, EventArgs e)
        {
            _controller.InitConnectionSettings();
            
            InitializeAvailableProtocols();
            InitializeSettings();
            _interfaceConfiguration = GetInterfaceConfiguration();
            _selectedProtocol = GetSelectedProtocol();
            _interfaceSettings = GetInterfaceSettings();
        }

        private void SettingsForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Runs on every close path, including Cancel, the Escape key and a close requested by
            // a connection error.
            _controller.TerminateConnectionSettings();
        }
        #endregion

        #region Designer

        /// <summary>
        /// Lays out three rows in a four-column grid: the protocol strip spans row 0, the tabs span
        /// row 1, and row 2 holds Refresh in column 0 with OK and Cancel in columns 2 and 3; Enter
        /// and Escape map to OK and Cancel.
        /// </summary>
        private void InitializeComponent()
        {
            zentevikTabControl1 = new ZentevikTabControl();
            tableLayoutPanel1 = new TableLayoutPanel();
            cancelButton = new ZentevikButton();
            okButton = new ZentevikButton();
            refreshButton = new ZentevikButton();
            pnlProtocol = new Panel();
            tableLayoutPanel1.SuspendLayout();
            SuspendLayout();

            // zentevikTabControl1
            tableLayoutPanel1.SetColumnSpan(zentevikTabControl1, 4);
            zentevikTabControl1.Dock = DockStyle.Fill;
            zentevikTabControl1.Location = new Point(3, 38);
            zentevikTabControl1.Name = "zentevikTabControl1";
            zentevikTabControl1.SelectedIndex = 0;
            zentevikTabControl1.Size = new Size(501, 199);
            zentevikTabControl1.TabIndex = 0;

            // tableLayoutPanel1
            tableLayoutPanel1.ColumnCount = 4;
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 83F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 83F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 83F));
            tableLayoutPanel1.Controls.Add(cancelButton, 3, 2);
            tableLayoutPanel1.Controls.Add(okButton, 2, 2);
            tableLayoutPanel1.Controls.Add(zentevikTabControl1, 0, 1);
            tableLayoutPanel1.Controls.Add(refreshButton, 0, 2);
            tableLayoutPanel1.Controls.Add(pnlProtocol, 0, 0);
            tableLayoutPanel1.Dock = DockStyle.Fill;
            tableLayoutPanel1.Location = new Point(0, 0);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 3;
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 35F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanel1.Size = new Size(507, 270);
            tableLayoutPanel1.TabIndex = 1;

            // cancelButton
            cancelButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            cancelButton.BorderColor = Color.Transparent;
            cancelButton.DialogResult = DialogResult.Cancel;
            cancelButton.FocusRectangleEnabled = true;
            cancelButton.Font = new Font("Verdana", 8F);
            cancelButton.Image = null;
            cancelButton.ImageBorderColor = Color.Chocolate;
            cancelButton.ImageBorderEnabled = true;
            cancelButton.ImageDropShadow = true;
            cancelButton.ImageFocused = null;
            cancelButton.ImageInactive = null;
            cancelButton.ImageMouseOver = null;
            cancelButton.ImageNormal = null;
            cancelButton.ImagePressed = null;
            cancelButton.InnerBorderColor = Color.LightGray;
            cancelButton.InnerBorderColor_Focus = Color.LightBlue;
            cancelButton.InnerBorderColor_MouseOver = Color.Gold;
            cancelButton.Location = new Point(429, 243);
            cancelButton.Name = "cancelButton";
            cancelButton.OffsetPressedContent = true;
            cancelButton.Pressed = false;
            cancelButton.Size = new Size(75, 23);
            cancelButton.StretchImage = false;
            cancelButton.TabIndex = 2;
            cancelButton.Text = "Cancel";
            cancelButton.TextDropShadow = false;
            cancelButton.UseVisualStyleBackColor = true;

            // okButton
            okButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            okButton.BorderColor = Color.Transparent;
            okButton.DialogResult = DialogResult.OK;
            okButton.FocusRectangleEnabled = true;
            okButton.Font = new Font("Verdana", 8F);
            okButton.Image = null;
            okButton.ImageBorderColor = Color.Chocolate;
            okButton.ImageBorderEnabled = true;
            okButton.ImageDropShadow = true;
            okButton.ImageFocused = null;
            okButton.ImageInactive = null;
            okButton.ImageMouseOver = null;
            okButton.ImageNormal = null;
            okButton.ImagePressed = null;
            okButton.InnerBorderColor = Color.LightGray;
            okButton.InnerBorderColor_Focus = Color.LightBlue;
            okButton.InnerBorderColor_MouseOver = Color.Gold;
            okButton.Location = new Point(346, 243);
            okButton.Name = "okButton";
            okButton.OffsetPressedContent = true;
            okButton.Pressed = false;
            okButton.Size = new Size(75, 23);
            okButton.StretchImage = false;
            okButton.TabIndex = 1;
            okButton.Text = "OK";
            okButton.TextDropShadow = false;
            okButton.UseVisualStyleBackColor = true;
            okButton.Click += OkButtonClick;

            // refreshButton
            refreshButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            refreshButton.BorderColor = Color.Transparent;
            refreshButton.FocusRectangleEnabled = true;
            refreshButton.Font = new Font("Verdana", 8F);
            refreshButton.Image = null;
            refreshButton.ImageBorderColor = Color.Chocolate;
            refreshButton.ImageBorderEnabled = true;
            refreshButton.ImageDropShadow = true;
            refreshButton.ImageFocused = null;
            refreshButton.ImageInactive = null;
            refreshButton.ImageMouseOver = null;
            refreshButton.ImageNormal = null;
            refreshButton.ImagePressed = null;
            refreshButton.InnerBorderColor = Color.LightGray;
            refreshButton.InnerBorderColor_Focus = Color.LightBlue;
            refreshButton.InnerBorderColor_MouseOver = Color.Gold;
            refreshButton.Location = new Point(5, 243);
            refreshButton.Name = "refreshButton";
            refreshButton.OffsetPressedContent = true;
            refreshButton.Pressed = false;
            refreshButton.Size = new Size(75, 23);
            refreshButton.StretchImage = false;
            refreshButton.TabIndex = 3;
            refreshButton.Text = "Refresh";
            refreshButton.TextDropShadow = false;
            refreshButton.UseVisualStyleBackColor = true;
            refreshButton.Click += RefreshButtonClick;

            // pnlProtocol
            pnlProtocol.BackColor = Color.White;
            tableLayoutPanel1.SetColumnSpan(pnlProtocol, 4);
            pnlProtocol.Dock = DockStyle.Fill;
            pnlProtocol.Location = new Point(3, 3);
            pnlProtocol.Name = "pnlProtocol";
            pnlProtocol.Size = new Size(501, 29);
            pnlProtocol.TabIndex = 4;

            // SettingsForm
            AcceptButton = okButton;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.White;
            CancelButton = cancelButton;
            ClientSize = new Size(507, 270);
            Controls.Add(tableLayoutPanel1);
            FormBorderStyle = FormBorderStyle.SizableToolWindow;
            MinimumSize = new Size(478, 294);
            Name = "SettingsForm";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Connection settings";
            FormClosing += SettingsForm_FormClosing;
            Load += SettingsForm_Load;
            tableLayoutPanel1.ResumeLayout(false);
            ResumeLayout(false);
        }

        #endregion
    }
}
