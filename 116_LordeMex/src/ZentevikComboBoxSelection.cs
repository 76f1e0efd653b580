/*
 * A composite control that puts a label and a combo box side by side in a table layout and exposes
 * them as one selection widget. Every public member first checks that the control is not disposed.
 * Writes go through Threading.ExecuteAction with this control, and reads of SelectedIndex and
 * SelectedItem use a synchronous Invoke when the caller is off the combo box's thread. The combo
 * box is filled either with plain strings through Values or with an int-keyed dictionary through
 * SetDataSource, which SetSelectedValue then selects by key. The combo box's SelectedIndexChanged
 * is relayed as SelectionChanged, except while SetDataSource is rebinding.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Utility;

namespace LordeMex
{
    /// <summary>
    ///     This class provides a specific ComboBox for the ZENTEVIK applications.
    /// </summary>
    public class ZentevikComboBoxSelection : UserControl, IWidgetStatus
    {
        /// <summary>
        /// True only while SetDataSource rebinds the combo box, so the index changes caused by
        /// rebinding are not forwarded as SelectionChanged.
        /// </summary>
        private bool _suspendEvent;
        private ZentevikComboBox comboBox1;
        private ZentevikLabel label1;
        private TableLayoutPanel tableLayoutPanel1;

        /// <summary>
        ///     Constructor
        /// </summary>
        public ZentevikComboBoxSelection()
        {
            // Creates comboBox1 and label1, so it must run before anything below touches them; the
            // designer settings made here raise no SelectionChanged because the handler is
            // attached afterwards.
            InitializeComponent();

            //This must be the last one
            comboBox1.SelectedIndexChanged += ComboBox1SelectedIndexChanged;
            //this call the CreateControl on this control, and then run each one of the child controls.
            CreateControl();
        }

        /// <summary>
        ///     The event is raised every time the user changes the selected item in the combo box,
        ///     either by using the mouse or the keyboard
        /// </summary>
        public event EventHandler SelectionChanged;

        /// <summary>
        ///     Gets or sets the text on the label
        /// </summary>
        public string LabelText
        {
            get
            {
                CheckDisposedStatus();
                return label1.Text;
            }
            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(() => { label1.Text = value; }, this);
            }
        }

        /// <summary>
        ///     Gets or sets the index specifying the currently selected item
        /// </summary>
        public int SelectedIndex
        {
            get
            {
                CheckDisposedStatus();
                // Stays -1 if the Invoke path does not assign it; -1 is also the combo box's own
                // value for no selection.
                var selectedIndex = -1;

                //This logic is manage when the called of this method is in other thread
                if (comboBox1.InvokeRequired)
                {
                    Action<ZentevikComboBox> a = delegate(ZentevikComboBox c) { selectedIndex = c.SelectedIndex; };
                    // Invoke is synchronous, so the delegate has written selectedIndex before the
                    // next line returns it.
                    comboBox1.Invoke(a, comboBox1);
                }
                else
                    selectedIndex = comboBox1.SelectedIndex;
                return selectedIndex;
            }
            set
            {
                CheckDisposedStatus();
                // Indexes at or past the item count are dropped without error, e.g. with 3 items 3
                // is ignored and 2 selects the third; -1 passes through and clears the selection.
                if (value < comboBox1.Items.Count)
                    Threading.ExecuteAction(() => { comboBox1.SelectedIndex = value; }, this);
            }
        }

        /// <summary>
        ///     Gets or sets currently selected item in the combo box
        /// </summary>
        public string SelectedItem
        {
            get
            {
                CheckDisposedStatus();
                var selectedItem = string.Empty;
                if (comboBox1.InvokeRequired)
                {
                    Action<ZentevikComboBox> a = delegate(ZentevikComboBox c)
                    {
                        // No selection reads as an empty string rather than null.
                        selectedItem = c.SelectedItem == null ? string.Empty : c.SelectedItem.ToString();
                    };
                    comboBox1.Invoke(a, comboBox1);
                }
                else
                    selectedItem = comboBox1.SelectedItem == null ? string.Empty : comboBox1.SelectedItem.ToString();
                return selectedItem;
            }
            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(() => { comboBox1.SelectedItem = value; }, this);
            }
        }

        /// <summary>
        ///     Insert new elements into the list.
        /// </summary>
        public List<string> Values
        {
            set
            {
                CheckDisposedStatus();
                // Null leaves the current items untouched, while an empty list clears them.
                if (value != null)
                {
                    Threading.ExecuteAction(() => { comboBox1.Items.Clear(); }, this);
                    foreach (var item in value)
                    {
                        // Each delegate captures its own copy of the item, so every queued add
                        // inserts the right string.
                        var entry = item;
                        Threading.ExecuteAction(() => { comboBox1.Items.Add(entry); }, this);
                    }
                }
            }
            get
            {
                CheckDisposedStatus();
                var list = new List<string>();
                // Builds a new list from each item's ToString, so editing the result does not
                // change the combo box; after SetDataSource the items are dictionary entries and
                // read back as "[1, A]".
                foreach (var item in comboBox1.Items)
                    list.Add(item.ToString());
                return list;
            }
        }

        /// <summary>
        ///    Gets a value indicating the style of dropdown the combo box uses.
        /// </summary>
        public ComboBoxStyle DropDownStyle
        {
            get
            {
                CheckDisposedStatus();
                return comboBox1.DropDownStyle;
            }
            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(() => { comboBox1.DropDownStyle = value; }, this);
            }
        }

        #region Implementation of IWidgetStatus
        /// <summary>
        /// Gets or sets the widget status
        /// </summary>
        public BorderStatus WidgetStatus
        {
            get
            {
                CheckDisposedStatus();
                return comboBox1.WidgetStatus;
            }
            set
            {
                CheckDisposedStatus();
                // The status is held by the inner combo box, not by this control.
                comboBox1.WidgetStatus = value;
            }
        }
        #endregion
        /// <summary>
        /// Sets the combo data source
        /// </summary>
        /// <param name="dataSource"></param>
        public void SetDataSource(Dictionary<int, string> dataSource)
        {
            CheckDisposedStatus();
            // Set before the rebind so the index changes it causes are not relayed by
            // ComboBox1SelectedIndexChanged.
            _suspendEvent = true;
            Threading.ExecuteAction(() =>
                                                   {
                                                       // Clearing to null first detaches the previous
                                                       // binding before the new source is attached.
                                                       comboBox1.DataSource = null;
                                                       comboBox1.DataSource = new BindingSource(dataSource, null);
                                                       // Entries are KeyValuePair<int, string>, so the
                                                       // string is shown and the int key becomes
                                                       // SelectedValue; for {1:"A", 2:"B"} the list shows A
                                                       // and B, and SetSelectedValue(2) picks B.
                                                       comboBox1.DisplayMember = "Value";
                                                       comboBox1.ValueMember = "Key";
                                                   }, this);


            _suspendEvent = false;
        }

        /// <summary>
        /// Sets the selected value
        /// </summary>
        /// <param name="selectedValue"></param>
        public void SetSelectedValue(int selectedValue)
        {
            CheckDisposedStatus();
            // Matches against the Key member set by SetDataSource, so it relies on that binding.
            Threading.ExecuteAction(() => { comboBox1.SelectedValue = selectedValue; }, this);
        }

        /// <summary>
        /// Release associated data
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {            
            //unregister from all events
            comboBox1.SelectedIndexChanged -= ComboBox1SelectedIndexChanged;
            // The handler is removed before base disposal, so teardown of the combo box raises no
            // SelectionChanged.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Called at the top of every public member, so any use after disposal throws
        /// ObjectDisposedException carrying the type name.
        /// </summary>
        private void CheckDisposedStatus()
        {
            if( IsDisposed )
                throw new ObjectDisposedException(GetType().Name);
        }

        /// <summary>
        /// Re-raises with this control as sender and the combo box's original event args.
        /// </summary>
        private void ComboBox1SelectedIndexChanged(object sender, EventArgs e)
        {
            if( !_suspendEvent )
                SelectionChanged?.Invoke(this, e);
        }

        /// <summary>
        /// Layout is three columns, 120 px for the label, 180 px for the combo box and the rest
        /// filler, with a 35 px first row; DropDownList limits the user to listed items.
        /// </summary>
        private void InitializeComponent()
        {
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.comboBox1 = new ZentevikComboBox();
            this.label1 = new ZentevikLabel();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 120F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 180F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.label1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.comboBox1, 1, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 35F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(345, 29);
            this.tableLayoutPanel1.TabIndex = 2;
            // 
            // comboBox1
            // 
            this.comboBox1.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.comboBox1.BackColor = System.Drawing.Color.White;
            this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox1.Font = new System.Drawing.Font("Verdana", 8F);
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Location = new System.Drawing.Point(123, 7);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(174, 21);
            this.comboBox1.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.label1.Font = new System.Drawing.Font("Verdana", 8F);
            this.label1.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            this.label1.Location = new System.Drawing.Point(3, 11);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(41, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "label1";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ZentevikComboBoxSelection
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "ZentevikComboBoxSelection";
            this.Size = new System.Drawing.Size(345, 29);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
