/*
 * A WinForms user control with two check boxes, one for daylight dependent override and one for
 * daylight dependent switching. Each box also carries a border status and a status message, and
 * the message is held by its own decorator. Public setters compare against the current value and
 * pass the actual change to Threading.ExecuteAction along with this control. Check box changes
 * come back through CheckChangedEvent handlers and are raised as ChangedOverride or
 * ChangedSwitching unless events are suspended. Every public member throws ObjectDisposedException
 * once the control is disposed.
 */
using FeatureGenerics;
using System;
using System.Drawing;
using System.Windows.Forms;
using Utility;

namespace LordeMex.Features
{
    public class ZentevikDloDlsControl : UserControl
    {
        /// <summary>
        /// Starts true, so the constructor's call to ExecuteUpdates leaves both boxes enabled.
        /// </summary>
        private bool _configuringAllowed = true;
        /// <summary>
        /// Each decorator wraps one check box and holds its status message; both are disposed
        /// together with the control.
        /// </summary>
        private readonly ZentevikStatusDecorator _decoratorOverride;
        private readonly ZentevikStatusDecorator _decoratorSwitching;
        /// <summary>
        /// While true, the boxes still change but neither public event is raised.
        /// </summary>
        private bool _suspendEvents = false;

        public ZentevikDloDlsControl()
        {
            // Must run first, because the decorators wrap the check boxes it creates and
            // ExecuteUpdates reads their Enabled flags.
            InitializeComponent();

            _decoratorOverride = new ZentevikStatusDecorator(chkOverrideEnabled);
            _decoratorSwitching = new ZentevikStatusDecorator(chkSwitchingEnabled);

            ExecuteUpdates();
        }

        public event EventHandler ChangedOverride;
        public event EventHandler ChangedSwitching;

        public bool Override
        {
            get
            {
                CheckDisposedStatus();

                return chkOverrideEnabled.Checked;
            }
            set
            {
                CheckDisposedStatus();

                // A setter that passes the current value does nothing, so no work is queued
                // through Threading.ExecuteAction.
                if (chkOverrideEnabled.Checked != value)
                {
                    Threading.ExecuteAction(delegate { chkOverrideEnabled.Checked = value; }, this);
                }
            }
        }

        public BorderStatus OverrideStatus
        {
            get
            {
                CheckDisposedStatus();

                return chkOverrideEnabled.WidgetStatus;
            }
            set
            {
                CheckDisposedStatus();

                if (chkOverrideEnabled.WidgetStatus != value)
                {
                    Threading.ExecuteAction(delegate { chkOverrideEnabled.WidgetStatus = value; }, this);
                }
            }
        }

        public string OverrideStatusMessage
        {
            get
            {
                CheckDisposedStatus();

                return _decoratorOverride.StatusMessage;
            }
            set
            {
                CheckDisposedStatus();

                if (_decoratorOverride.StatusMessage != value)
                {
                    Threading.ExecuteAction(delegate { _decoratorOverride.StatusMessage = value; }, this);
                }
            }
        }

        public bool Switching
        {
            get
            {
                CheckDisposedStatus();

                return chkSwitchingEnabled.Checked;
            }
            set
            {
                CheckDisposedStatus();

                if (chkSwitchingEnabled.Checked != value)
                {
                    Threading.ExecuteAction(delegate { chkSwitchingEnabled.Checked = value; }, this);
                }
            }
        }

        public BorderStatus SwitchingStatus
        {
            get
            {
                CheckDisposedStatus();

                return chkSwitchingEnabled.WidgetStatus;
            }
            set
            {
                CheckDisposedStatus();

                if (chkSwitchingEnabled.WidgetStatus != value)
                {
                    Threading.ExecuteAction(delegate { chkSwitchingEnabled.WidgetStatus = value; }, this);
                }
            }
        }

        public string SwitchingStatusMessage
        {
            get
            {
                CheckDisposedStatus();

                return _decoratorSwitching.StatusMessage;
            }
            set
            {
                CheckDisposedStatus();

                if (_decoratorSwitching.StatusMessage != value)
                {
                    Threading.ExecuteAction(delegate { _decoratorSwitching.StatusMessage = value; }, this);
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

                // The field is stored before the queued calls, so ExecuteUpdates reads the new
                // value; turning this off disables both the whole layout and each box.
                if (_configuringAllowed != value)
                {
                    _configuringAllowed = value;

                    Threading.ExecuteAction(delegate { tlpMain.Enabled = value; }, this);
                    Threading.ExecuteAction(ExecuteUpdates, this);
                }
            }
        }

        /// <summary>
        /// There is no nesting count, so one ResumeEvents call re-enables events after any number
        /// of SuspentEvents calls.
        /// </summary>
        public void SuspentEvents()
        {
            CheckDisposedStatus();

            _suspendEvents = true;
        }

        public void ResumeEvents()
        {
            CheckDisposedStatus();

            _suspendEvents = false;
        }

        protected override void Dispose(bool disposing)
        {
            // The decorators are disposed before base.Dispose, which disposes the child check
            // boxes they wrap.
            _decoratorOverride.Dispose();
            _decoratorSwitching.Dispose();

            base.Dispose(disposing);
        }

        /// <summary>
        /// Called at the start of every public property and method, so using the control after
        /// disposal fails at once.
        /// </summary>
        private void CheckDisposedStatus()
        {
            if (IsDisposed)
            {
                throw new ObjectDisposedException(GetType().Name);
            }
        }

        /// <summary>
        /// Reads ConfiguringAllowed through its getter, so this also throws if the control has been
        /// disposed.
        /// </summary>
        private void ExecuteUpdates()
        {
            chkOverrideEnabled.Enabled = ConfiguringAllowed;
            chkSwitchingEnabled.Enabled = ConfiguringAllowed;
        }

        /// <summary>
        /// Returns early while suspended, so listeners never learn of a change made during
        /// suspension, even after ResumeEvents.
        /// </summary>
        private void OnOverrideChanged()
        {
            if (_suspendEvents)
            {
                return;
            }

            ChangedOverride?.Invoke(this, EventArgs.Empty);
        }

        private void OnSwitchingChanged()
        {
            if (_suspendEvents)
            {
                return;
            }

            ChangedSwitching?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Wired to chkOverrideEnabled.CheckChangedEvent in InitializeComponent;
        /// SwitchingValueChanged is wired the same way for the other box.
        /// </summary>
        private void OverrideValueChanged(object sender, EventArgs e)
        {
            OnOverrideChanged();
        }

        private void SwitchingValueChanged(object sender, EventArgs e)
        {
            OnSwitchingChanged();
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.tlpMain = new System.Windows.Forms.TableLayoutPanel();
            this.chkSwitchingEnabled = new LordeMex.ZentevikCheckBox();
            this.chkOverrideEnabled = new LordeMex.ZentevikCheckBox();
            this.tlpMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // tlpMain
            // 
            this.tlpMain.BackColor = System.Drawing.Color.White;
            this.tlpMain.ColumnCount = 1;
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpMain.Controls.Add(this.chkSwitchingEnabled, 0, 1);
            this.tlpMain.Controls.Add(this.chkOverrideEnabled, 0, 0);
            this.tlpMain.Location = new System.Drawing.Point(0, 0);
            this.tlpMain.Name = "tlpMain";
            this.tlpMain.RowCount = 3;
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpMain.Size = new System.Drawing.Size(347, 75);
            this.tlpMain.TabIndex = 2;
            // 
            // chkSwitchingEnabled
            // 
            this.chkSwitchingEnabled.Checked = false;
            this.chkSwitchingEnabled.ChildTag = null;
            this.chkSwitchingEnabled.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chkSwitchingEnabled.Font = new System.Drawing.Font("Verdana", 8F);
            this.chkSwitchingEnabled.LabelText = "Enable daylight dependent switching";
            this.chkSwitchingEnabled.Location = new System.Drawing.Point(3, 33);
            this.chkSwitchingEnabled.Name = "chkSwitchingEnabled";
            this.chkSwitchingEnabled.ParentTag = null;
            this.chkSwitchingEnabled.Size = new System.Drawing.Size(341, 24);
            this.chkSwitchingEnabled.TabIndex = 2;
            this.chkSwitchingEnabled.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.chkSwitchingEnabled.CheckChangedEvent += new System.EventHandler(this.SwitchingValueChanged);
            // 
            // chkOverrideEnabled
            // 
            this.chkOverrideEnabled.Checked = false;
            this.chkOverrideEnabled.ChildTag = null;
            this.chkOverrideEnabled.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chkOverrideEnabled.Font = new System.Drawing.Font("Verdana", 8F);
            this.chkOverrideEnabled.LabelText = "Enable daylight dependent override";
            this.chkOverrideEnabled.Location = new System.Drawing.Point(3, 3);
            this.chkOverrideEnabled.Name = "chkOverrideEnabled";
            this.chkOverrideEnabled.ParentTag = null;
            this.chkOverrideEnabled.Size = new System.Drawing.Size(341, 24);
            this.chkOverrideEnabled.TabIndex = 1;
            this.chkOverrideEnabled.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.chkOverrideEnabled.CheckChangedEvent += new System.EventHandler(this.OverrideValueChanged);
            // 
            // ZentevikDloDlsControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tlpMain);
            this.Name = "ZentevikDloDlsControl";
            this.Size = new System.Drawing.Size(351, 81);
            this.tlpMain.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Holds the override box in row 0 and the switching box in row 1, each row 30 px high,
        /// while row 2 takes the remaining height.
        /// </summary>
        private System.Windows.Forms.TableLayoutPanel tlpMain;
        private ZentevikCheckBox chkOverrideEnabled;
        private ZentevikCheckBox chkSwitchingEnabled;

        #endregion
    }
}
