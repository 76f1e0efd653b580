/*
 * A user control with a single Randomize check box that starts unchecked. It exposes the box's
 * checked state as FeatureEnabled and its clickability as EnablingAllowed. Each property access
 * first throws ObjectDisposedException once the control is disposed. Setters pass their UI change
 * to Threading.ExecuteAction along with this control. The box's CheckChangedEvent is forwarded as
 * FeatureEnabledChanged.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using LordeMex;
using Threading = Utility.Threading;

namespace LordeMex.Features
{
    public class ZentevikCodedLightRandomizeControl : UserControl
    {
        #region Constructors
        public ZentevikCodedLightRandomizeControl()
        {
            InitializeComponent();
            //// Feature disabled default
            enableCheckBoxRandomize.Checked = false;

        }
        #endregion //Constructors

        #region Events
        /// <summary>
        /// Event occurs when feature (CodedLight) Enabled state is changed.
        /// </summary>
        public event EventHandler FeatureEnabledChanged;
        #endregion //Events

        #region Properties
        /// <summary>
        /// Gets or sets Feature enable (CheckBox) state.
        /// </summary>
        public bool FeatureEnabled
        {
            get
            {
                CheckDisposedStatus();
                return enableCheckBoxRandomize.Checked;
            }
            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(() => { enableCheckBoxRandomize.Checked = value; }, this);
            }
        }

        /// <summary>
        /// Starts true, and the box's Enabled is written only when this value actually changes.
        /// </summary>
        private bool _enablingAllowed = true;
        /// <summary>
        /// Gets or sets FeatureEnabler clickability state.
        /// </summary>
        public bool EnablingAllowed
        {
            get
            {
                CheckDisposedStatus();
                return _enablingAllowed;
            }
            set
            {
                CheckDisposedStatus();
                // Assigning the same value again is a no-op, so no redundant update is dispatched.
                if (_enablingAllowed != value)
                {
                    _enablingAllowed = value;
                    Threading.ExecuteAction(ExecuteUpdates, this);
                }
            }
        }
        #endregion //Properties

        #region Methods
        private void CheckDisposedStatus()
        {
            // Called first by every getter and setter, so use after disposal fails at once with
            // the control's type name.
            if (IsDisposed == true)
            {
                throw new ObjectDisposedException(GetType().Name);
            }
        }

        /// <summary>
        /// Copies the cached flag onto the check box, and runs through Threading.ExecuteAction from
        /// the EnablingAllowed setter.
        /// </summary>
        private void ExecuteUpdates()
        {
            enableCheckBoxRandomize.Enabled = _enablingAllowed;
        }
        #endregion //Methods

        #region Event Methods

        /// <summary>
        /// Executes on enableCheckBox ChangeEvent .
        /// </summary>
        /// <param name="sender">Trigger sender object.</param>
        /// <param name="e">Standard event arguments.</param>
        private void EnableCheckBoxCheckChangedEvent(Object sender, EventArgs e)
        {
            InvokeFeatureEnabledChanged();
        }

        #endregion //Event Methods

        #region Localization

        private void InvokeFeatureEnabledChanged()
        {
            // When no handler is subscribed, nothing is raised. The sender is this control rather
            // than the inner check box.
            FeatureEnabledChanged?.Invoke(this, new EventArgs());
        }

        #endregion

        /// <summary>
        /// Places the check box in the top-left cell of a two-column, two-row table that fills the
        /// control. That cell is 100 wide and 35 high.
        /// </summary>
        private void InitializeComponent()
        {
            this.enableCheckBoxRandomize = new LordeMex.ZentevikCheckBox();
            this.tableLayoutPanel1Randomize = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel1Randomize.SuspendLayout();
            this.SuspendLayout();
            // 
            // enableCheckBoxRandomize
            // 
            this.enableCheckBoxRandomize.Checked = false;
            this.enableCheckBoxRandomize.Dock = System.Windows.Forms.DockStyle.Fill;
            this.enableCheckBoxRandomize.Font = new System.Drawing.Font("Verdana", 8F);
            this.enableCheckBoxRandomize.LabelText = "Randomize";
            this.enableCheckBoxRandomize.Location = new System.Drawing.Point(3, 3);
            this.enableCheckBoxRandomize.Name = "enableCheckBox";
            this.enableCheckBoxRandomize.Size = new System.Drawing.Size(94, 29);
            this.enableCheckBoxRandomize.TabIndex = 16;
            this.enableCheckBoxRandomize.CheckChangedEvent += EnableCheckBoxCheckChangedEvent;

            // 
            // tableLayoutPanel1Randomize
            // 
            this.tableLayoutPanel1Randomize.ColumnCount = 2;
            this.tableLayoutPanel1Randomize.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tableLayoutPanel1Randomize.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1Randomize.Controls.Add(this.enableCheckBoxRandomize, 0, 0);
            this.tableLayoutPanel1Randomize.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1Randomize.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1Randomize.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1Randomize.RowCount = 2;
            this.tableLayoutPanel1Randomize.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 35F));
            this.tableLayoutPanel1Randomize.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1Randomize.Size = new System.Drawing.Size(609, 44);
            this.tableLayoutPanel1Randomize.TabIndex = 3;
            // 
            // ZentevikFeatureEnabler
            // 

            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;

            this.Controls.Add(this.tableLayoutPanel1Randomize);
            this.Name = "ZentevikFeatureEnabler";
            this.Size = new System.Drawing.Size(609, 44);
            this.tableLayoutPanel1Randomize.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private ZentevikCheckBox enableCheckBoxRandomize;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1Randomize;
    }
}
