/*
 * Shows a titled list of radio buttons, one per relay behavior option, and keeps the chosen
 * option's byte key in _relayBehavior. InitializeRelayBehaviorOptions builds the buttons and the
 * key-to-button map. A user click looks its button up in that map, stores the key and raises
 * ControlOutputChanged. Setting FeatureRelayBehavior stores a key and checks the matching button.
 * Options must be initialized before FeatureRelayBehavior is set, because the initializer sets no
 * button's Checked state.
 */
namespace LordeMex.Features
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    using LordeMex;
    using Utility;

    /// <summary>
    /// Control for switched output 1 in an SR Bridge
    /// </summary>
    public class ZentevikSrBridgeRelaySwitchedOutputControl : UserControl
    {
        /// <summary>
        /// Event raised when the control value has changed
        /// </summary>
        public event EventHandler ControlOutputChanged;

        public ZentevikSrBridgeRelaySwitchedOutputControl()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Height of one radio row; the outer table's second row is sized to options.Count times
        /// this, matching the 25-pixel rows added per option.
        /// </summary>
        private const int RADIO_HEIGHT = 25;

        private TableLayoutPanel tableLayoutPanel1;

        private ZentevikLabel lblRelayBehavior;

        private TableLayoutPanel tlpRelayBehavior;

        /// <summary>
        /// Maps each option key to its radio button. Add throws ArgumentException on a key that is
        /// already present, so the map is cleared on each call to InitializeRelayBehaviorOptions
        /// and in Dispose.
        /// </summary>
        private readonly Dictionary<byte, ZentevikRadioButton> _radioButtons = new Dictionary<byte, ZentevikRadioButton>();

        /// <summary>
        /// The radio button selection
        /// </summary>
        private byte _relayBehavior = 1;

        private bool _configuringAllowed = true;

        /// <summary>
        /// Gets or Sets relay behavior
        /// </summary>
        public byte FeatureRelayBehavior
        {
            get
            {
                this.CheckDisposedStatus();
                return this._relayBehavior;
            }

            set
            {
                this.CheckDisposedStatus();
                // The key is stored even when no button has it, so the getter returns it
                // unchanged; the display follows only if the key exists.
                this._relayBehavior = value;
                Threading.ExecuteAction(this.UpdateRadioButtons, control: this);
            }
        }

        /// <summary>
        /// Gets or Sets configurable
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
                if (this._configuringAllowed != value)
                {
                    this._configuringAllowed = value;
                    Threading.ExecuteAction(
                        () =>
                        {
                            // Disabling tlpRelayBehavior disables every radio button at once while
                            // the title label stays enabled.
                            this.tlpRelayBehavior.Enabled = value;
                        },
                        control: this);
                }
            }
        }

        /// <summary>
        /// Gets the data for the the widget and populates the controls.
        /// </summary>
        /// <param name="options">list of supported relay behavior states</param>
        public void InitializeRelayBehaviorOptions(Dictionary<byte, string> options)
        {
            // For example, 3 options give a 75-pixel row in place of the designer's 35.
            this.tableLayoutPanel1.RowStyles[1].Height = options.Count * RADIO_HEIGHT;

            // Clearing first lets the method run again with a new option set without stacking old
            // buttons and rows.
            this.tlpRelayBehavior.Controls.Clear();
            this.tlpRelayBehavior.RowStyles.Clear();
            this._radioButtons.Clear();
            foreach (var option in options)
            {
                var radio = new ZentevikRadioButton
                {
                    LabelText = option.Value,
                    Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right
                };
                radio.Click += this.RelayBehaviorRadioButtonClick;
                this._radioButtons.Add(option.Key, radio);

                // With a single column, each added button flows into the next row, in the
                // dictionary's enumeration order.
                this.tlpRelayBehavior.Controls.Add(radio);
                this.tlpRelayBehavior.RowStyles.Add(new RowStyle(SizeType.Absolute, 25));
            }
        }

        /// <summary>
        /// Detaches the click handler from every mapped button and empties the panel and the map
        /// before base disposal, so the buttons no longer hold handlers pointing back to this
        /// control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            foreach (var radio in this._radioButtons)
            {
                radio.Value.Click -= this.RelayBehaviorRadioButtonClick;
            }

            this.tlpRelayBehavior.Controls.Clear();
            this.tlpRelayBehavior.RowStyles.Clear();
            this._radioButtons.Clear();

            base.Dispose(disposing);
        }

        /// <summary>
        /// Checks if the control has been disposed of.
        /// </summary>
        private void CheckDisposedStatus()
        {
            if (this.IsDisposed)
            {
                throw new ObjectDisposedException(this.GetType().Name);
            }
        }

        /// <summary>
        /// Updates the feature relay behavior based on which option the user clicked
        /// </summary>
        /// <param name="sender">The Radio button that was clicked.</param>
        /// <param name="e">The Event.</param>
        private void RelayBehaviorRadioButtonClick(object sender, EventArgs e)
        {
            // A sender that is not a ZentevikRadioButton becomes null and matches no entry, so it
            // is ignored.
            var radio = sender as ZentevikRadioButton;
            if (this._radioButtons.ContainsValue(radio))
            {
                // The check above guarantees exactly one match, since each option gets its own new
                // button.
                var option = this._radioButtons.SingleOrDefault(x => x.Value == radio);
                this._relayBehavior = option.Key;
                // This is the only place ControlOutputChanged is raised, on a click of a mapped
                // button.
                this.ControlOutputChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Updates the radio buttons to match the selected mode
        /// </summary>
        private void UpdateRadioButtons()
        {
            // Skips a key with no button, such as one set before options were initialized, and
            // skips a button that is already checked.
            if (this._radioButtons.ContainsKey(this._relayBehavior) && !this._radioButtons[this._relayBehavior].Checked)
            {
                this._radioButtons[this._relayBehavior].Checked = true;
            }
        }

        /// <summary>
        /// Lays out a title row spanning both columns, then the button panel in column 1 behind a
        /// 10-pixel indent column. The panel's three designer rows are replaced when options are
        /// initialized.
        /// </summary>
        private void InitializeComponent()
        {
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.lblRelayBehavior = new ZentevikLabel();
            this.tlpRelayBehavior = new TableLayoutPanel();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();

            // tableLayoutPanel1
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 10F));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.lblRelayBehavior, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.tlpRelayBehavior, 1, 1);
            this.tableLayoutPanel1.Dock = DockStyle.Fill;
            this.tableLayoutPanel1.Location = new Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 35F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 35F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new Size(407, 101);
            this.tableLayoutPanel1.TabIndex = 3;

            // lblRelayBehavior
            this.lblRelayBehavior.AutoSize = true;
            this.lblRelayBehavior.BackColor = Color.FromArgb(255, 255, 255);
            this.tableLayoutPanel1.SetColumnSpan(this.lblRelayBehavior, 2);
            this.lblRelayBehavior.Dock = DockStyle.Fill;
            this.lblRelayBehavior.Font = new Font("Verdana", 8F);
            this.lblRelayBehavior.ForeColor = Color.FromArgb(75, 75, 75);
            this.lblRelayBehavior.Location = new Point(3, 0);
            this.lblRelayBehavior.Name = "lblRelayBehavior";
            this.lblRelayBehavior.Size = new Size(401, 35);
            this.lblRelayBehavior.TabIndex = 19;
            this.lblRelayBehavior.Text = "Internal relay behavior";
            this.lblRelayBehavior.TextAlign = ContentAlignment.MiddleLeft;

            // tlpRelayBehavior
            this.tlpRelayBehavior.ColumnCount = 1;
            this.tlpRelayBehavior.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tlpRelayBehavior.Dock = DockStyle.Fill;
            this.tlpRelayBehavior.Location = new Point(10, 35);
            this.tlpRelayBehavior.Margin = new Padding(0);
            this.tlpRelayBehavior.Name = "tlpRelayBehavior";
            this.tlpRelayBehavior.RowCount = 1;
            this.tlpRelayBehavior.RowStyles.Add(new RowStyle(SizeType.Absolute, 100F));
            this.tlpRelayBehavior.RowStyles.Add(new RowStyle(SizeType.Absolute, 100F));
            this.tlpRelayBehavior.RowStyles.Add(new RowStyle(SizeType.Absolute, 100F));
            this.tlpRelayBehavior.Size = new Size(397, 35);
            this.tlpRelayBehavior.TabIndex = 20;

            // ZentevikSrBridgeRelaySwitchedOutputControl
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "ZentevikSrBridgeRelaySwitchedOutputControl";
            this.Size = new Size(407, 101);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
