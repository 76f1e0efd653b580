/*
 * Holds an Enable and a Reset checkbox stacked in a one-column layout, and forwards each box's
 * CheckChangedEvent as EnabledChangedEvent or ResetChangedEvent. IsEnabled and Reset read and
 * write the checked state of each box. EnablingAllowed and ConfiguringAllowed each decide
 * separately whether one box can be used, and UpdateViewState applies both.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Utility;

namespace LordeMex.Features
{
    /// <summary>
    /// Feature-specific user control with an enable and a reset checkbox.
    /// </summary>
    public class ZentevikCloHidControl : UserControl
    {
        private TableLayoutPanel tableLayoutPanel1;
        private ZentevikCheckBox enabledCheckBox;
        private ZentevikCheckBox resetCheckBox;

        /// <summary>
        /// Controls only whether the Enable checkbox can be used; starts true.
        /// </summary>
        private bool _enablingAllowed= true;
        /// <summary>
        /// Controls only whether the Reset checkbox can be used; starts true.
        /// </summary>
        private bool _configuringAllowed = true;
        /// <summary>
        /// Initializes a new instance of the <see cref="ZentevikCloHidControl"/> class.
        /// </summary>
        public ZentevikCloHidControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Represents the event to be invoked when the enable checkbox changes.
        /// </summary>
        public event EventHandler<EventArgs> EnabledChangedEvent;
        /// <summary>
        /// Represents the event to be invoked when the reset checkbox changes.
        /// </summary>
        public event EventHandler<EventArgs> ResetChangedEvent;


        /// <summary>
        /// Gets or sets if the enable checkbox is checked.
        /// </summary>
        public bool IsEnabled
        {
            get
            {
                CheckDisposedStatus();
                // Reads the checkbox directly, so the result reflects the user's last click as
                // well as any value set in code.
                return enabledCheckBox.Checked;
            }

            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(() =>  enabledCheckBox.Checked = value, this);
            }
        }

        /// <summary>
        /// Gets or sets if the reset checkbox is checked.
        /// </summary>
        public bool Reset
        {
            get
            {
                CheckDisposedStatus();
                return resetCheckBox.Checked;
            }

            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(() =>resetCheckBox.Checked = value, this);
            }
        }

        /// <summary>
        /// Gets or sets if the values can be configured by the user.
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
                // The view is refreshed only when the flag actually changes, and UpdateViewState
                // then applies both flags to both boxes.
                if (_configuringAllowed != value)
                {
                    _configuringAllowed = value;
                    Threading.ExecuteAction(UpdateViewState, this);
                }
            }
        }

        /// <summary>
        /// Gets or sets if the feature can be enabled by the user.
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
                if (_enablingAllowed != value)
                {
                    _enablingAllowed = value;
                    Threading.ExecuteAction(UpdateViewState, this);
                }
            }
        }

        private void UpdateViewState()
        {
            // Both flags are applied on each call, so changing one of them never alters the other
            // box's enabled state.
            enabledCheckBox.Enabled = _enablingAllowed;
            resetCheckBox.Enabled = _configuringAllowed;
        }

        private void CheckDisposedStatus()
        {
            if (IsDisposed)
            {
                throw new ObjectDisposedException(GetType().Name);
            }
        }



        /// <summary>
        /// Each checkbox has its own forwarding handler, which keeps the two public events
        /// separate.
        /// </summary>
        private void ResetCheckBoxOnCheckChangedEvent(object sender, EventArgs eventArgs)
        {
            InvokeResetChanged();
        }

        private void EnabledCheckBoxOnCheckChangedEvent(object sender, EventArgs eventArgs)
        {
            InvokeEnabledChanged();
        }

        /// <summary>
        /// The delegate is copied before the null check, so a handler removed in between is not
        /// called through a null reference.
        /// </summary>
        private void InvokeResetChanged()
        {
            var handler = ResetChangedEvent;

            if (handler != null) 
            {
                handler(this, new EventArgs());
            }
        }

        private void InvokeEnabledChanged()
        {
            var handler = EnabledChangedEvent;

            if (handler != null)
            {
                handler(this, new EventArgs());
            }
        }


        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        //lint -save -e720 Ignore boolean variable when calling methods; this is Designer generated code
        private void InitializeComponent()
        {
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.enabledCheckBox = new LordeMex.ZentevikCheckBox();
            this.resetCheckBox = new LordeMex.ZentevikCheckBox();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.BackColor = System.Drawing.Color.White;
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.enabledCheckBox, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.resetCheckBox, 0, 1);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 35F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 35F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(150, 150);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // enabledCheckBox
            // 
            this.enabledCheckBox.Checked = false;
            this.enabledCheckBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.enabledCheckBox.Font = new System.Drawing.Font("Verdana", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.enabledCheckBox.LabelText = "Enable";
            this.enabledCheckBox.Location = new System.Drawing.Point(3, 3);
            this.enabledCheckBox.Name = "enabledCheckBox";
            this.enabledCheckBox.Size = new System.Drawing.Size(144, 29);
            this.enabledCheckBox.TabIndex = 0;
            this.enabledCheckBox.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.enabledCheckBox.CheckChangedEvent += new EventHandler(this.EnabledCheckBoxOnCheckChangedEvent);
            // 
            // resetCheckBox
            // 
            this.resetCheckBox.Checked = false;
            this.resetCheckBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.resetCheckBox.Font = new System.Drawing.Font("Verdana", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.resetCheckBox.LabelText = "Reset";
            this.resetCheckBox.Location = new System.Drawing.Point(3, 38);
            this.resetCheckBox.Name = "resetCheckBox";
            this.resetCheckBox.Size = new System.Drawing.Size(144, 29);
            this.resetCheckBox.TabIndex = 1;
            this.resetCheckBox.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.resetCheckBox.CheckChangedEvent += new EventHandler(this.ResetCheckBoxOnCheckChangedEvent);
            // 
            // ZentevikCloHidControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "ZentevikCloHidControl";
            this.tableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        //lint -restore
        #pragma warning restore 162
        #endregion
    }
}
