/*
 * Presents four labeled drop-down lists, one per color group, each filled from the same
 * byte-to-name dictionary by InitializeComboBoxes. Each list's byte key is read and written
 * through its matching GroupSetting property. Any selection change in a list is forwarded as that
 * group's public changed event, with this control as sender. InitializeComboBoxes must run before
 * the getters are useful: with no data bound, no item is selected and the getters throw.
 * ConfiguringAllowed enables or disables the whole grid at once, and every public property first
 * checks that the control is not disposed.
 */
namespace LordeMex.Features
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    using LordeMex;
    using Utility;

    public class ZentevikLcu2070Control : UserControl
    {
        /// <summary>
        /// Notification that the Red Group Setting changed
        /// </summary>
        public event EventHandler RedGroupSettingChanged;

        /// <summary>
        /// Notification that the Purple Group Setting changed
        /// </summary>
        public event EventHandler PurpleGroupSettingChanged;

        /// <summary>
        /// Notification that the Green Group Setting changed
        /// </summary>
        public event EventHandler GreenGroupSettingChanged;

        /// <summary>
        /// Notification that the Yellow Group Setting changed
        /// </summary>
        public event EventHandler YellowGroupSettingChanged;

        /// <summary>
        /// Designer integration
        /// </summary>
        private IContainer components;

        /// <summary>
        /// Two-column grid: labels in column 0 and combo boxes in column 1, one color group per row
        /// 0 to 3.
        /// </summary>
        private TableLayoutPanel tableLayoutPanel1;

        private ZentevikComboBox cboRed;

        private ZentevikComboBox cboPurple;

        private ZentevikComboBox cboGreen;

        private ZentevikComboBox cboYellow;

        private ZentevikLabel lblRed;

        private ZentevikLabel lblPurple;

        private ZentevikLabel lblGreen;

        private ZentevikLabel lblYellow;

        public ZentevikLcu2070Control()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Gets or sets the audio service red group setting
        /// </summary>
        public byte RedGroupSetting
        {
            get
            {
                this.CheckDisposedStatus();
                // SelectedIndex is -1 when nothing is bound or when the last assigned value
                // matched no key, and then there is no byte to return.
                if (this.cboRed.SelectedIndex > -1)
                {
                    // Because ValueMember is "Key", SelectedValue is the boxed byte key of the
                    // chosen pair. For example, with {1:"Low", 2:"High"} and "High" picked, this
                    // returns 2.
                    return (byte)this.cboRed.SelectedValue;
                }

                throw new IndexOutOfRangeException("No item was selected");
            }

            set
            {
                this.CheckDisposedStatus();
                // The selection is matched by key, so a value with no key in the bound list leaves
                // nothing selected and the getter then throws. When the index changes, the
                // SelectedIndexChanged handler also raises RedGroupSettingChanged.
                Threading.ExecuteAction(() => this.cboRed.SelectedValue = value, control: this);
            }
        }

        /// <summary>
        /// Gets or sets the audio service purple group setting
        /// </summary>
        public byte PurpleGroupSetting
        {
            get
            {
                this.CheckDisposedStatus();
                // Same pattern as RedGroupSetting, applied to cboPurple.
                if (this.cboPurple.SelectedIndex > -1)
                {
                    return (byte)this.cboPurple.SelectedValue;
                }

                throw new IndexOutOfRangeException("No item was selected");
            }

            set
            {
                this.CheckDisposedStatus();
                Threading.ExecuteAction(() => this.cboPurple.SelectedValue = value, control: this);
            }
        }

        /// <summary>
        /// Gets or sets the audio service green group setting
        /// </summary>
        public byte GreenGroupSetting
        {
            get
            {
                this.CheckDisposedStatus();
                // Same pattern as RedGroupSetting, applied to cboGreen.
                if (this.cboGreen.SelectedIndex > -1)
                {
                    return (byte)this.cboGreen.SelectedValue;
                }

                throw new IndexOutOfRangeException("No item was selected");
            }

            set
            {
                this.CheckDisposedStatus();
                Threading.ExecuteAction(() => this.cboGreen.SelectedValue = value, control: this);
            }
        }

        /// <summary>
        /// Gets or sets the audio service yellow group setting
        /// </summary>
        public byte YellowGroupSetting
        {
            get
            {
                this.CheckDisposedStatus();
                // Same pattern as RedGroupSetting, applied to cboYellow.
                if (this.cboYellow.SelectedIndex > -1)
                {
                    return (byte)this.cboYellow.SelectedValue;
                }

                throw new IndexOutOfRangeException("No item was selected");
            }

            set
            {
                this.CheckDisposedStatus();
                Threading.ExecuteAction(() => this.cboYellow.SelectedValue = value, control: this);
            }
        }

        /// <summary>
        /// Starts true to match the panel's default enabled state, so the setter ignores a first
        /// assignment of true.
        /// </summary>
        private bool _configuringAllowed = true;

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
                // Only a real change touches the panel, so assigning the same value again does
                // nothing.
                if (this._configuringAllowed != value)
                {
                    this._configuringAllowed = value;
                    Threading.ExecuteAction(
                        () =>
                        {
                            // Disabling tableLayoutPanel1 disables all four combo boxes and labels
                            // it holds at once.
                            this.tableLayoutPanel1.Enabled = value;
                        },
                        control: this);
                }
            }
        }

        /// <summary>
        /// Initializes the combo boxes will groups specified by the audio service.
        /// </summary>
        /// <param name="groupSettings">List of groups supported in this configuration</param>
        public void InitializeComboBoxes(System.Collections.Generic.Dictionary<byte, string> groupSettings)
        {
            // Each box binds to key/value pairs: the byte key is the selected value and the name
            // is the displayed text.
            this.cboRed.ValueMember = "Key";
            this.cboRed.DisplayMember = "Value";
            // ToList is called separately for each box so each gets its own list. With one shared
            // list and a shared BindingContext, picking in one box would move the others too. A
            // null dictionary makes ToList throw ArgumentNullException.
            this.cboRed.DataSource = groupSettings.ToList();
            // First throws InvalidOperationException on an empty dictionary, so at least one group
            // is required. The first key is also the first list item, so each box starts on index
            // 0.
            this.cboRed.SelectedValue = groupSettings.First().Key;

            this.cboPurple.ValueMember = "Key";
            this.cboPurple.DisplayMember = "Value";
            this.cboPurple.DataSource = groupSettings.ToList();
            this.cboPurple.SelectedValue = groupSettings.First().Key;

            this.cboGreen.ValueMember = "Key";
            this.cboGreen.DisplayMember = "Value";
            this.cboGreen.DataSource = groupSettings.ToList();
            this.cboGreen.SelectedValue = groupSettings.First().Key;

            this.cboYellow.ValueMember = "Key";
            this.cboYellow.DisplayMember = "Value";
            this.cboYellow.DataSource = groupSettings.ToList();
            this.cboYellow.SelectedValue = groupSettings.First().Key;
        }

        /// <summary>
        /// Checks if the control has been disposed of.
        /// </summary>
        private void CheckDisposedStatus()
        {
            if (this.IsDisposed)
            {
                // Uses the runtime type name, so a subclass reports its own name.
                throw new ObjectDisposedException(this.GetType().Name);
            }
        }

        /// <summary>
        /// Red Group Setting Changed
        /// </summary>
        private void OnRedGroupSettingChanged(object sender, EventArgs e)
        {
            // The sender is replaced by this control and the combo box's event args are dropped.
            // Subscribers therefore cannot tell a user pick from a value set in code.
            this.RedGroupSettingChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Purple Group Setting Changed
        /// </summary>
        private void OnPurpleGroupSettingChanged(object sender, EventArgs e)
        {
            this.PurpleGroupSettingChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Green Group Setting Changed
        /// </summary>
        private void OnGreenGroupSettingChanged(object sender, EventArgs e)
        {
            this.GreenGroupSettingChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Yellow Group Setting Changed
        /// </summary>
        private void OnYellowGroupSettingChanged(object sender, EventArgs e)
        {
            this.YellowGroupSettingChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Releases the unmanaged resources used by the control and optionally releases the managed resources.
        /// </summary>
        /// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            // components is disposed only on the disposing path and only when non-null.
            // base.Dispose then disposes the child controls.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds four 25% rows for the groups plus a fifth fixed 20-pixel row left empty, and
        /// wires each box's SelectedIndexChanged to its forwarding handler. DropDownList style
        /// means only listed entries can be chosen.
        /// </summary>
        private void InitializeComponent()
        {
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.cboRed = new ZentevikComboBox();
            this.cboPurple = new ZentevikComboBox();
            this.cboGreen = new ZentevikComboBox();
            this.cboYellow = new ZentevikComboBox();
            this.lblRed = new ZentevikLabel();
            this.lblPurple = new ZentevikLabel();
            this.lblGreen = new ZentevikLabel();
            this.lblYellow = new ZentevikLabel();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();

            // tableLayoutPanel1
            this.tableLayoutPanel1.BackColor = Color.White;
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 30.54475F));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 69.45525F));
            this.tableLayoutPanel1.Controls.Add(this.cboRed, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.cboPurple, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.cboGreen, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.cboYellow, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.lblRed, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.lblPurple, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblGreen, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.lblYellow, 0, 3);
            this.tableLayoutPanel1.Location = new Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 5;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 25F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 25F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 25F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 25F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Size = new Size(256, 178);
            this.tableLayoutPanel1.TabIndex = 0;

            // cboRed
            this.cboRed.Anchor = AnchorStyles.Left;
            this.cboRed.BackColor = Color.White;
            this.cboRed.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboRed.Font = new Font("Verdana", 8F);
            this.cboRed.ForeColor = Color.FromArgb(25, 25, 25);
            this.cboRed.FormattingEnabled = true;
            this.cboRed.Location = new Point(81, 9);
            this.cboRed.Name = "cboRed";
            this.cboRed.Size = new Size(172, 21);
            this.cboRed.TabIndex = 0;
            this.cboRed.WidgetStatus = BorderStatus.Valid;
            this.cboRed.SelectedIndexChanged += this.OnRedGroupSettingChanged;

            // cboPurple
            this.cboPurple.Anchor = AnchorStyles.Left;
            this.cboPurple.BackColor = Color.White;
            this.cboPurple.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboPurple.Font = new Font("Verdana", 8F);
            this.cboPurple.ForeColor = Color.FromArgb(25, 25, 25);
            this.cboPurple.FormattingEnabled = true;
            this.cboPurple.Location = new Point(81, 48);
            this.cboPurple.Name = "cboPurple";
            this.cboPurple.Size = new Size(172, 21);
            this.cboPurple.TabIndex = 1;
            this.cboPurple.WidgetStatus = BorderStatus.Valid;
            this.cboPurple.SelectedIndexChanged += this.OnPurpleGroupSettingChanged;

            // cboGreen
            this.cboGreen.Anchor = AnchorStyles.Left;
            this.cboGreen.BackColor = Color.White;
            this.cboGreen.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboGreen.Font = new Font("Verdana", 8F);
            this.cboGreen.ForeColor = Color.FromArgb(25, 25, 25);
            this.cboGreen.FormattingEnabled = true;
            this.cboGreen.Location = new Point(81, 87);
            this.cboGreen.Name = "cboGreen";
            this.cboGreen.Size = new Size(172, 21);
            this.cboGreen.TabIndex = 2;
            this.cboGreen.WidgetStatus = BorderStatus.Valid;
            this.cboGreen.SelectedIndexChanged += this.OnGreenGroupSettingChanged;

            // cboYellow
            this.cboYellow.Anchor = AnchorStyles.Left;
            this.cboYellow.BackColor = Color.White;
            this.cboYellow.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboYellow.Font = new Font("Verdana", 8F);
            this.cboYellow.ForeColor = Color.FromArgb(25, 25, 25);
            this.cboYellow.FormattingEnabled = true;
            this.cboYellow.Location = new Point(81, 126);
            this.cboYellow.Name = "cboYellow";
            this.cboYellow.Size = new Size(172, 21);
            this.cboYellow.TabIndex = 3;
            this.cboYellow.WidgetStatus = BorderStatus.Valid;
            this.cboYellow.SelectedIndexChanged += this.OnYellowGroupSettingChanged;

            // lblRed
            this.lblRed.Anchor = AnchorStyles.Left;
            this.lblRed.AutoSize = true;
            this.lblRed.BackColor = Color.FromArgb(255, 255, 255);
            this.lblRed.Font = new Font("Verdana", 8F);
            this.lblRed.ForeColor = Color.FromArgb(75, 75, 75);
            this.lblRed.Location = new Point(3, 13);
            this.lblRed.Name = "lblRed";
            this.lblRed.Size = new Size(34, 13);
            this.lblRed.TabIndex = 4;
            this.lblRed.Text = "Red:";
            this.lblRed.TextAlign = ContentAlignment.MiddleLeft;

            // lblPurple
            this.lblPurple.Anchor = AnchorStyles.Left;
            this.lblPurple.AutoSize = true;
            this.lblPurple.BackColor = Color.FromArgb(255, 255, 255);
            this.lblPurple.Font = new Font("Verdana", 8F);
            this.lblPurple.ForeColor = Color.FromArgb(75, 75, 75);
            this.lblPurple.Location = new Point(3, 52);
            this.lblPurple.Name = "lblPurple";
            this.lblPurple.Size = new Size(48, 13);
            this.lblPurple.TabIndex = 5;
            this.lblPurple.Text = "Purple:";
            this.lblPurple.TextAlign = ContentAlignment.MiddleLeft;

            // lblGreen
            this.lblGreen.Anchor = AnchorStyles.Left;
            this.lblGreen.AutoSize = true;
            this.lblGreen.BackColor = Color.FromArgb(255, 255, 255);
            this.lblGreen.Font = new Font("Verdana", 8F);
            this.lblGreen.ForeColor = Color.FromArgb(75, 75, 75);
            this.lblGreen.Location = new Point(3, 91);
            this.lblGreen.Name = "lblGreen";
            this.lblGreen.Size = new Size(47, 13);
            this.lblGreen.TabIndex = 6;
            this.lblGreen.Text = "Green:";
            this.lblGreen.TextAlign = ContentAlignment.MiddleLeft;

            // lblYellow
            this.lblYellow.Anchor = AnchorStyles.Left;
            this.lblYellow.AutoSize = true;
            this.lblYellow.BackColor = Color.FromArgb(255, 255, 255);
            this.lblYellow.Font = new Font("Verdana", 8F);
            this.lblYellow.ForeColor = Color.FromArgb(75, 75, 75);
            this.lblYellow.Location = new Point(3, 130);
            this.lblYellow.Name = "lblYellow";
            this.lblYellow.Size = new Size(48, 13);
            this.lblYellow.TabIndex = 7;
            this.lblYellow.Text = "Yellow:";
            this.lblYellow.TextAlign = ContentAlignment.MiddleLeft;

            // ZentevikLcu2070Control
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.Transparent;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "ZentevikLcu2070Control";
            this.Size = new Size(256, 167);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
