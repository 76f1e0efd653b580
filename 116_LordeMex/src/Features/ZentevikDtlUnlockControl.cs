/*
 * A WinForms control that shows a DTL lock status line with an unlock check box, or a static "not
 * read yet" message in their place. Whether the message or the table layout shows depends on the
 * static IsUnLockStatusAvailable flag, which only takes effect when UpdateVisibilityOfControls
 * runs. Setting LockStatus runs ProcessLockStatus, which rewrites the status text, sets the check
 * box's enabled and checked state, and raises FeatureLockStatusChanged. Toggling the check box
 * raises FeatureEnabledChanged. Widget updates from these members are passed to
 * Threading.ExecuteAction together with this control.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using Utility;

namespace LordeMex.Features {

  /// <summary>
  /// Widget for showing the DTL lock status and unlocking the device
  /// </summary>
  public class ZentevikDtlUnlockControl : UserControl {
    #region private data

    /// <summary>
    /// Static, so one lock is shared by every instance; it guards the availability flag, creation
    /// of the shared message label and the Controls membership checks.
    /// </summary>
    private static object _sync = new object();
    private ZentevikLabel lockStatusDtlLock;
    private ZentevikCheckBox enableCheckBoxDtlUnlock;
    /// <summary>
    /// Static: one message label is shared by all instances, and a WinForms control can have only
    /// one parent at a time.
    /// </summary>
    private static Control _message;
    /// <summary>
    /// Applies to every instance at once; changing it does not refresh any control until
    /// UpdateVisibilityOfControls is called.
    /// </summary>
    private static bool _isUnlockStatusAvailable = false;
    private ZentevikLabel noteLabel;
    private ZentevikLabel warningLabel;
    private TableLayoutPanel tableLayoutPanel1DtlUnlock;
    private bool _lockStatus = false;
    private bool _enablingAllowed = true;
    #endregion private data

    #region contructor

    /// <summary>
    /// Contructs the ZentevikDtlUnlockControl object
    /// </summary>
    public ZentevikDtlUnlockControl() {
      InitializeComponent();
      UpdateVisibilityOfControls();
      // _lockStatus is still false here, so the status reads Unlocked and the box is disabled and
      // unchecked; the event fires before anyone can have subscribed.
      ProcessLockStatus();
    }
    #endregion

    #region events

    /// <summary>
    /// event for subscribing Feature Enabled state changed
    /// </summary>
    public event EventHandler FeatureEnabledChanged;

    public event EventHandler<bool> FeatureLockStatusChanged;
    #endregion

    #region Public members
    public static bool IsUnLockStatusAvailable {
      get {
        return _isUnlockStatusAvailable;
      }
      // Only stores the value, with no event and no change to what is shown.
      set {
        lock (_sync) {
          if (_isUnlockStatusAvailable != value) {
            _isUnlockStatusAvailable = value;
          }
        }
      }
    }

    /// <summary>
    /// Property to store the DTL Unlock Check Box value
    /// </summary>
    public bool UnlockCommand {
      get {
        CheckDisposedStatus();
        return enableCheckBoxDtlUnlock.Checked;
      }
      set {
        CheckDisposedStatus();
        Threading.ExecuteAction(() => enableCheckBoxDtlUnlock.Checked = value, this);
      }
    }

    /// <summary>
    /// Property to allow or disallow enabling the DTL Unlock Check Box
    /// </summary>
    public bool EnablingAllowed {
      get {
        CheckDisposedStatus();
        return _enablingAllowed;
      }
      set {
        CheckDisposedStatus();
        // Only a real change queues ExecuteUpdates, so repeated assignments of the same value cost
        // nothing.
        if (_enablingAllowed != value) {
          _enablingAllowed = value;
          Threading.ExecuteAction(ExecuteUpdates, this);
        }
      }
    }

    /// <summary>
    /// Property to store Lock Statusreference
    /// </summary>
    public bool LockStatus {
      get {
        CheckDisposedStatus();
        return _lockStatus;
      }
      set {
        CheckDisposedStatus();
        // Assigning the current value again skips ProcessLockStatus, so FeatureLockStatusChanged
        // is not raised.
        if (value != _lockStatus) {
          _lockStatus = value;
          // set Lock Status Value
          ProcessLockStatus();
        }
      }
    }
    #endregion Public members

    #region private members

    private void CheckDisposedStatus() {
      if (this.IsDisposed) {
        throw new ObjectDisposedException(this.GetType().Name);
      }
    }

    /// <summary>
    /// control dtl unlock value
    /// </summary>
    public void ProcessLockStatus() {
      CheckDisposedStatus();
      // The lock status drives both the Enabled and Checked state of the box and ignores
      // _enablingAllowed, while ExecuteUpdates ignores _lockStatus; whichever ran last decides
      // Enabled.
      if (_lockStatus) {
        Threading.ExecuteAction(() => lockStatusDtlLock.Text = "Dtl Lock Status:  (un-) Locked", this);
        Threading.ExecuteAction(() => enableCheckBoxDtlUnlock.Enabled = true, this);
        Threading.ExecuteAction(() => enableCheckBoxDtlUnlock.Checked = true, this);
      } else {
        Threading.ExecuteAction(() => lockStatusDtlLock.Text = "Dtl Lock Status:  Unlocked", this);
        Threading.ExecuteAction(() => enableCheckBoxDtlUnlock.Enabled = false, this);
        Threading.ExecuteAction(() => enableCheckBoxDtlUnlock.Checked = false, this);
      }
      // Raised after the three updates have been passed on, carrying the stored value; a direct
      // call re-raises it even when nothing changed.
      FeatureLockStatusChanged?.Invoke(this, _lockStatus);
    }

    /// <summary>
    /// Execute updates
    /// </summary>
    private void ExecuteUpdates() {
      // Reached only through Threading.ExecuteAction from the EnablingAllowed setter.
      enableCheckBoxDtlUnlock.Enabled = _enablingAllowed;
    }

    /// <summary>
    /// event for handling the checkbox checked changed event
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void EnableCheckBoxCheckChangedEvent(object sender, EventArgs e) {
      InvokeFeatureEnabledChanged();
    }

    /// <summary>
    /// This method will raise event "FeatureEnableChanged"
    /// </summary>
    private void InvokeFeatureEnabledChanged() {
      FeatureEnabledChanged?.Invoke(this, new EventArgs());
    }

    //Update Controls
    public void UpdateVisibilityOfControls() {
      // Each branch calls CreateMessage first, so _message is non-null before its Visible property
      // is set.
      if (!IsUnLockStatusAvailable) {
        Threading.ExecuteAction(() => {
          this.SuspendLayout();
          try {
            CreateMessage();
            lock (_sync) {
              // The Contains check keeps repeated calls from adding the shared label twice.
              if (!this.Controls.Contains(_message)) {
                this.Controls.Add(_message);
              }
            }
            _message.Visible = true;
            tableLayoutPanel1DtlUnlock.Visible = false;
          } finally {
            this.ResumeLayout();
          }
        }, this);
      } else {

        Threading.ExecuteAction(() => {
          this.SuspendLayout();
          try {
            CreateMessage();
            lock (_sync) {
              if (this.Controls.Contains(_message)) {
                this.Controls.Remove(_message);
              }
            }
            tableLayoutPanel1DtlUnlock.Visible = true;
            _message.Visible = false;
          } finally {
            this.ResumeLayout();
          }
        }, this);
      }
    }

    private Control CreateMessage() {
      // Double-checked locking: the outer test avoids taking the lock once the label exists, and
      // the inner test stops two threads that both passed the outer test from each creating one.
      if (_message == null) {
        lock (_sync) {
          if (_message == null) {
            _message = new ZentevikLabel {
              Anchor = AnchorStyles.Top | AnchorStyles.Left,
              Padding = new Padding(0, 3, 0, 0),
              TextAlign = ContentAlignment.TopLeft,
              AutoSize = true,
              Text = "The DTL Unlock values of the selected device have not been read yet."
                    + Environment.NewLine
                    + Environment.NewLine
                    + "Press Read to retrieve the DTL Unlock values."
            };
          }
        }
      }
      return _message;
    }
    #endregion private members

    #region Component Designer generated code
    /// <summary>
    /// initialise the Component
    /// </summary>
    private void InitializeComponent() {
            tableLayoutPanel1DtlUnlock = new TableLayoutPanel();
            tableLayoutPanel1DtlUnlock.Visible = false;
            lockStatusDtlLock = new ZentevikLabel();
            enableCheckBoxDtlUnlock = new ZentevikCheckBox();
            noteLabel = new ZentevikLabel();
            warningLabel = new ZentevikLabel();
            tableLayoutPanel1DtlUnlock.SuspendLayout();
            SuspendLayout();
            // 
            // tableLayoutPanel1DtlUnlock
            // 
            tableLayoutPanel1DtlUnlock.ColumnCount = 2;
            tableLayoutPanel1DtlUnlock.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 100F));
            tableLayoutPanel1DtlUnlock.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel1DtlUnlock.Controls.Add(lockStatusDtlLock, 0, 0);
            tableLayoutPanel1DtlUnlock.Controls.Add(enableCheckBoxDtlUnlock, 0, 1);
            tableLayoutPanel1DtlUnlock.Controls.Add(noteLabel, 0, 3);
            tableLayoutPanel1DtlUnlock.Controls.Add(warningLabel, 0, 5);
            tableLayoutPanel1DtlUnlock.Dock = DockStyle.Fill;
            tableLayoutPanel1DtlUnlock.Location = new Point(0, 0);
            tableLayoutPanel1DtlUnlock.Name = "tableLayoutPanel1DtlUnlock";
            tableLayoutPanel1DtlUnlock.RowCount = 7;
            tableLayoutPanel1DtlUnlock.RowStyles.Add(new RowStyle(SizeType.Absolute, 32F));
            tableLayoutPanel1DtlUnlock.RowStyles.Add(new RowStyle(SizeType.Absolute, 32F));
            tableLayoutPanel1DtlUnlock.RowStyles.Add(new RowStyle(SizeType.Absolute, 100F));
            tableLayoutPanel1DtlUnlock.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanel1DtlUnlock.RowStyles.Add(new RowStyle(SizeType.Absolute, 10F));
            tableLayoutPanel1DtlUnlock.RowStyles.Add(new RowStyle(SizeType.Absolute, 40F));
            tableLayoutPanel1DtlUnlock.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            tableLayoutPanel1DtlUnlock.Size = new Size(587, 223);
            tableLayoutPanel1DtlUnlock.TabIndex = 3;
            // 
            // lockStatusDtlLock
            // 
            lockStatusDtlLock.AutoSize = true;
            lockStatusDtlLock.BackColor = Color.FromArgb(255, 255, 255);
            tableLayoutPanel1DtlUnlock.SetColumnSpan(lockStatusDtlLock, 2);
            lockStatusDtlLock.Dock = DockStyle.Fill;
            lockStatusDtlLock.Font = new Font("Verdana", 8F);
            lockStatusDtlLock.ForeColor = Color.FromArgb(75, 75, 75);
            lockStatusDtlLock.Location = new Point(3, 0);
            lockStatusDtlLock.Name = "lockStatusDtlLock";
            lockStatusDtlLock.Size = new Size(581, 32);
            lockStatusDtlLock.TabIndex = 6;
            lockStatusDtlLock.Text = "Dtl Lock Status - Unavailable";
            lockStatusDtlLock.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // enableCheckBoxDtlUnlock
            // 
            enableCheckBoxDtlUnlock.Checked = false;
            enableCheckBoxDtlUnlock.ChildTag = null;
            tableLayoutPanel1DtlUnlock.SetColumnSpan(enableCheckBoxDtlUnlock, 2);
            enableCheckBoxDtlUnlock.Dock = DockStyle.Fill;
            enableCheckBoxDtlUnlock.Font = new Font("Verdana", 8F);
            enableCheckBoxDtlUnlock.LabelText = "Unlock DTL";
            enableCheckBoxDtlUnlock.Location = new Point(3, 35);
            enableCheckBoxDtlUnlock.Name = "enableCheckBoxDtlUnlock";
            enableCheckBoxDtlUnlock.ParentTag = null;
            enableCheckBoxDtlUnlock.Size = new Size(581, 26);
            enableCheckBoxDtlUnlock.TabIndex = 16;
            enableCheckBoxDtlUnlock.WidgetStatus = BorderStatus.Valid;
            enableCheckBoxDtlUnlock.CheckChangedEvent += EnableCheckBoxCheckChangedEvent;
            // 
            // noteLabel
            // 
            noteLabel.AutoSize = true;
            noteLabel.BackColor = Color.FromArgb(255, 255, 255);
            tableLayoutPanel1DtlUnlock.SetColumnSpan(noteLabel, 2);
            noteLabel.Dock = DockStyle.Fill;
            noteLabel.Font = new Font("Verdana", 8F);
            noteLabel.ForeColor = Color.FromArgb(75, 75, 75);
            noteLabel.Location = new Point(3, 104);
            noteLabel.Name = "noteLabel";
            noteLabel.Size = new Size(581, 30);
            noteLabel.TabIndex = 6;
            noteLabel.Text = "Note: When the driver lock state is Locked, the driver is locked in standby mode because \r\nDriver Temperature Limit (DTL) was exceeded. The driver can be unlocked in this screen.";
            noteLabel.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // warningLabel
            // 
            warningLabel.AutoSize = true;
            warningLabel.BackColor = Color.FromArgb(255, 255, 255);
            tableLayoutPanel1DtlUnlock.SetColumnSpan(warningLabel, 2);
            warningLabel.Dock = DockStyle.Fill;
            warningLabel.Font = new Font("Verdana", 8F);
            warningLabel.ForeColor = Color.FromArgb(75, 75, 75);
            warningLabel.Location = new Point(3, 144);
            warningLabel.Name = "warningLabel";
            warningLabel.Size = new Size(581, 40);
            warningLabel.TabIndex = 6;
            warningLabel.Text = "Warning: The condition that triggered the protection of the driver (e.g. high temperature) should also be removed.";
            warningLabel.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // ZentevikDtlUnlockControl
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.White;
            Controls.Add(tableLayoutPanel1DtlUnlock);
            Name = "ZentevikDtlUnlockControl";
            Size = new Size(587, 223);
            tableLayoutPanel1DtlUnlock.ResumeLayout(false);
            tableLayoutPanel1DtlUnlock.PerformLayout();
            ResumeLayout(false);

        }

    #endregion
  }
}
