/*
 * A WinForms user control that puts a check box above a slider with a unit and a hidden warning
 * row. The check box turns a feature on or off, and the slider sets the feature's value. Public
 * setters store their value only when it changes, then call ExecuteUpdates through
 * Threading.ExecuteAction. ExecuteUpdates derives the check box label, the enabled state of both
 * widgets and the check box visibility from the stored flags and EnablingMode. The slider and
 * check box events lead to ValueChanged and FeatureEnabledChanged, and SuspendEvents can silence
 * both.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Utility;
using Widgets.Properties;

namespace LordeMex.Features
{
  public class ZentevikAocControl : System.Windows.Forms.UserControl
  {
    /// <summary>
    /// Wraps slrValue to show ValueStatusMessage, and is disposed together with this control.
    /// </summary>
    private readonly ZentevikStatusDecorator _valueStatusDecorator;
    /// <summary>
    /// These three defaults are copied into the slider by the constructor and override the
    /// "DefaultUnit" that InitializeComponent sets.
    /// </summary>
    private int _minimum = 0;
    private int _maximum = 2500;
    private string _unit = "mA";
    private bool _enablingAllowed = true;

    private bool _configuringAllowed = true;
    private bool _showEnabled = true;
    /// <summary>
    /// A plain flag, not a counter, so one ResumeEvents call undoes any number of SuspendEvents
    /// calls.
    /// </summary>
    private bool _suspendEvents = false;

    private System.Windows.Forms.TableLayoutPanel tlpAoc;
    private ZentevikSlider slrValue;
    private ZentevikCheckBox chkEnabled;
    private System.Windows.Forms.PictureBox pictureBoxNTConLedSetWarning;
    private ZentevikLabel lblNTConLedSetWarning;

    private AocEnablingMode _enablingMode = AocEnablingMode.Enable;
    /// <summary>
    /// Off has the same value as Disabled, and After the same as Enable, so switches and
    /// comparisons cannot tell them apart.
    /// </summary>
    public enum AocEnablingMode
    {
      Enable,
      ExternalRSet,
      Disabled,
      Off = Disabled,
      After = Enable
    }

    public event EventHandler ValueChanged;
    public event EventHandler FeatureEnabledChanged;

    /// <summary>
    /// ExecuteUpdates is not run here, so until a property changes the check box keeps the designer
    /// state from InitializeComponent: checked, with the label "Enable".
    /// </summary>
    public ZentevikAocControl()
    {
      InitializeComponent();
      slrValue.Minimum = _minimum;
      slrValue.Maximum = _maximum;
      slrValue.Unit = _unit;
      _valueStatusDecorator = new ZentevikStatusDecorator(slrValue);
    }

    [Description("BackColor")]
    [Category("Appearance")]
    public override Color BackColor
    {
      // Returns the scheme's background colour and ignores any stored colour; only the getter is
      // overridden, so assignments still reach the base setter.
      get
      {
        CheckDisposedStatus();
        return ColorScheme.GeneralColors.BackgroundColor1;
      }
    }

    [Description("Minimum")]
    [Category("Behavior")]
    [DefaultValue(0)]
    public int Minimum
    {
      get
      {
        CheckDisposedStatus();
        return _minimum;
      }
      set
      {
        CheckDisposedStatus();
        if (_minimum != value)
        {
          _minimum = value;
          slrValue.Minimum = _minimum;
          // The slider bound is set directly; only the refresh goes through ExecuteAction.
          Threading.ExecuteAction(ExecuteUpdates, this);
        }
      }
    }

    [Description("Maximum")]
    [Category("Behavior")]
    [DefaultValue(2500)]
    public int Maximum
    {
      get
      {
        CheckDisposedStatus();
        return _maximum;
      }
      set
      {
        CheckDisposedStatus();
        if (_maximum != value)
        {
          _maximum = value;
          slrValue.Maximum = _maximum;
          Threading.ExecuteAction(ExecuteUpdates, this);
        }
      }
    }

    [Description("Unit")]
    [Category("Behavior")]
    [DefaultValue("mA")]
    public string Unit
    {
      get
      {
        CheckDisposedStatus();
        return _unit;
      }
      set
      {
        CheckDisposedStatus();
        if (_unit != value)
        {
          _unit = value;
          slrValue.Unit = _unit;
          Threading.ExecuteAction(ExecuteUpdates, this);
        }
      }
    }

    [Description("How to enable or disable this feature")]
    [Category("Behavior")]
    [DefaultValue(true)]
    public AocEnablingMode EnablingMode
    {
      get
      {
        CheckDisposedStatus();
        return _enablingMode;
      }
      set
      {
        CheckDisposedStatus();
        if (_enablingMode != value)
        {
          _enablingMode = value;
          Threading.ExecuteAction(ExecuteUpdates, this);
        }
      }
    }

    [Description("Show enabled")]
    [Category("Behavior")]
    [DefaultValue(true)]
    public bool ShowEnabled
    {
      get
      {
        CheckDisposedStatus();
        return _showEnabled;
      }
      set
      {
        CheckDisposedStatus();
        if (_showEnabled != value)
        {
          _showEnabled = value;
          Threading.ExecuteAction(ExecuteUpdates, this);
        }
      }
    }

    [Description("Configuring allowed")]
    [Category("Behavior")]
    [DefaultValue(true)]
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
          Threading.ExecuteAction(ExecuteUpdates, this);
        }
      }
    }

    [Description("Enabling allowed")]
    [Category("Behavior")]
    [DefaultValue(true)]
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
          Threading.ExecuteAction(ExecuteUpdates, this);
        }
      }
    }

    public bool FeatureEnabled
    {
      get
      {
        CheckDisposedStatus();
        // With ExternalRSet the check box is inverted, so a checked box means the feature is off;
        // in Disabled mode the feature always counts as on.
        switch (EnablingMode)
        {
          case AocEnablingMode.Enable:
            return chkEnabled.Checked;
          case AocEnablingMode.ExternalRSet:
            return !chkEnabled.Checked;
          default:
            return true;
        }
      }
      set
      {
        CheckDisposedStatus();
        // Disabled mode leaves the check box alone and only refreshes. Example: with ExternalRSet,
        // setting true clears the check box.
        switch (EnablingMode)
        {
          case AocEnablingMode.Enable:
            Threading.ExecuteAction(() => { chkEnabled.Checked = value; }, this);
            break;
          case AocEnablingMode.ExternalRSet:
            Threading.ExecuteAction(() => { chkEnabled.Checked = !value; }, this);
            break;
        }
        Threading.ExecuteAction(ExecuteUpdates, this);
      }
    }

    public int Value
    {
      get
      {
        CheckDisposedStatus();
        return slrValue.Value;
      }
      set
      {
        CheckDisposedStatus();
        // The getter reads the slider at once, but the setter goes through ExecuteAction.
        Threading.ExecuteAction(() => { slrValue.Value = value; }, this);
      }
    }

    public BorderStatus ValueStatus
    {
      get
      {
        CheckDisposedStatus();
        return slrValue.WidgetStatus;
      }
      set
      {
        CheckDisposedStatus();
        Threading.ExecuteAction(() => { slrValue.WidgetStatus = value; }, this);
      }
    }

    public string ValueStatusMessage
    {
      get
      {
        CheckDisposedStatus();
        return _valueStatusDecorator.StatusMessage;
      }
      set
      {
        CheckDisposedStatus();
        Threading.ExecuteAction(() => { _valueStatusDecorator.StatusMessage = value; }, this);
      }
    }

    public void SetShowNtcOnLedSetWarning(bool value)
    {
      CheckDisposedStatus();
      // The icon and the label share row 2 of the layout, so they are shown or hidden together.
      Threading.ExecuteAction(() => { pictureBoxNTConLedSetWarning.Visible = value; }, this);
      Threading.ExecuteAction(() => { lblNTConLedSetWarning.Visible = value; },this);
    }

    /// <summary>
    /// Only ValueChanged and FeatureEnabledChanged are blocked; check box changes still run
    /// ExecuteUpdates.
    /// </summary>
    public void SuspendEvents()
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
      // Disposes the decorator before the base control.
      _valueStatusDecorator.Dispose();
      base.Dispose(disposing);
    }

    /// <summary>
    /// Guards every public member, which throw ObjectDisposedException with the type name once the
    /// control is disposed.
    /// </summary>
    private void CheckDisposedStatus()
    {
      if (IsDisposed)
      {
        throw new ObjectDisposedException(GetType().Name);
      }
    }

    private void ExecuteUpdates()
    {
      // Disabled mode gets an empty label and a disabled check box. The slider is enabled only
      // when configuring is allowed and FeatureEnabled is true. Example: in Disabled mode with
      // ConfiguringAllowed true, the slider stays enabled.
      var enableLabelText = string.Empty;
      switch (EnablingMode)
      {
        case AocEnablingMode.Enable:
          enableLabelText = "Enable";
          break;
        case AocEnablingMode.ExternalRSet:
          enableLabelText = "External Rset";
          break;
      }
      chkEnabled.LabelText = enableLabelText;
      chkEnabled.Enabled = (EnablingMode == AocEnablingMode.Enable || EnablingMode == AocEnablingMode.ExternalRSet) && _enablingAllowed;
      chkEnabled.Visible = _showEnabled;
      slrValue.Enabled = _configuringAllowed && FeatureEnabled;
    }

    private void EnabledCheckBoxCheckChangedEvent(object sender, EventArgs e)
    {
      // The refresh runs before the event, so the slider's enabled state already matches the new
      // check box state when handlers run.
      ExecuteUpdates();
      InvokeEnabledChanged();
    }

    private void ZentevikSlider1ValueChangedEvent(object sender, EventArgs e)
    {
      InvokeValueChanged();
    }

    private void InvokeValueChanged()
    {
      if (_suspendEvents)
      {
        return;
      }
      ValueChanged?.Invoke(this, new EventArgs());
    }

    private void InvokeEnabledChanged()
    {
      if (_suspendEvents)
      {
        return;
      }
      FeatureEnabledChanged?.Invoke(this, new EventArgs());
    }

    /// <summary>
    /// Two columns of 40 px and the rest, and rows of 35, 40 and 40 px plus a filler row. The check
    /// box and slider span both columns; the warning icon and label start hidden in row 2.
    /// </summary>
    private void InitializeComponent()
    {
      this.tlpAoc = new System.Windows.Forms.TableLayoutPanel();
      this.pictureBoxNTConLedSetWarning = new System.Windows.Forms.PictureBox();
      this.chkEnabled = new ZentevikCheckBox();
      this.slrValue = new ZentevikSlider();
      this.lblNTConLedSetWarning = new ZentevikLabel();
      this.tlpAoc.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBoxNTConLedSetWarning)).BeginInit();
      this.SuspendLayout();
      // 
      // tlpAoc
      // 
      this.tlpAoc.ColumnCount = 2;
      this.tlpAoc.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 40F));
      this.tlpAoc.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tlpAoc.Controls.Add(this.chkEnabled, 0, 0);
      this.tlpAoc.Controls.Add(this.slrValue, 0, 1);
      this.tlpAoc.Controls.Add(this.pictureBoxNTConLedSetWarning, 0, 2);
      this.tlpAoc.Controls.Add(this.lblNTConLedSetWarning, 1, 2);
      this.tlpAoc.Dock = System.Windows.Forms.DockStyle.Fill;
      this.tlpAoc.Location = new System.Drawing.Point(0, 0);
      this.tlpAoc.Name = "tlpAoc";
      this.tlpAoc.RowCount = 4;
      this.tlpAoc.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 35F));
      this.tlpAoc.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
      this.tlpAoc.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
      this.tlpAoc.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tlpAoc.Size = new System.Drawing.Size(616, 125);
      this.tlpAoc.TabIndex = 0;
      // 
      // pictureBoxNTConLedSetWarning
      // 
      this.pictureBoxNTConLedSetWarning.Dock = System.Windows.Forms.DockStyle.Fill;
      this.pictureBoxNTConLedSetWarning.Image = global::Widgets.Properties.Resources.warning_icon;
      this.pictureBoxNTConLedSetWarning.Location = new System.Drawing.Point(3, 78);
      this.pictureBoxNTConLedSetWarning.Name = "pictureBoxNTConLedSetWarning";
      this.pictureBoxNTConLedSetWarning.Size = new System.Drawing.Size(34, 34);
      this.pictureBoxNTConLedSetWarning.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
      this.pictureBoxNTConLedSetWarning.TabIndex = 10;
      this.pictureBoxNTConLedSetWarning.TabStop = false;
      this.pictureBoxNTConLedSetWarning.Visible = false;
      // 
      // chkEnabled
      // 
      this.chkEnabled.Checked = true;
      this.chkEnabled.ChildTag = null;
      this.tlpAoc.SetColumnSpan(this.chkEnabled, 2);
      this.chkEnabled.Dock = System.Windows.Forms.DockStyle.Fill;
      this.chkEnabled.Font = new System.Drawing.Font("Verdana", 8F);
      this.chkEnabled.LabelText = "Enable";
      this.chkEnabled.Location = new System.Drawing.Point(3, 3);
      this.chkEnabled.Name = "chkEnabled";
      this.chkEnabled.ParentTag = null;
      this.chkEnabled.Size = new System.Drawing.Size(610, 29);
      this.chkEnabled.TabIndex = 1;
      this.chkEnabled.WidgetStatus = BorderStatus.Valid;
      this.chkEnabled.CheckChangedEvent += new System.EventHandler(this.EnabledCheckBoxCheckChangedEvent);
      // 
      // slrValue
      // 
      this.slrValue.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
      this.tlpAoc.SetColumnSpan(this.slrValue, 2);
      this.slrValue.Dock = System.Windows.Forms.DockStyle.Fill;
      this.slrValue.Location = new System.Drawing.Point(3, 38);
      this.slrValue.Name = "slrValue";
      this.slrValue.Size = new System.Drawing.Size(610, 34);
      this.slrValue.TabIndex = 0;
      this.slrValue.Unit = "DefaultUnit";
      this.slrValue.WidgetStatus = BorderStatus.Valid;
      this.slrValue.ValueChangedEvent += new System.EventHandler(this.ZentevikSlider1ValueChangedEvent);
      // 
      // lblNTConLedSetWarning
      // 
      this.lblNTConLedSetWarning.AutoSize = true;
      this.lblNTConLedSetWarning.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
      this.lblNTConLedSetWarning.Dock = System.Windows.Forms.DockStyle.Fill;
      this.lblNTConLedSetWarning.Font = new System.Drawing.Font("Verdana", 8F);
      this.lblNTConLedSetWarning.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
      this.lblNTConLedSetWarning.Location = new System.Drawing.Point(43, 75);
      this.lblNTConLedSetWarning.Name = "lblNTConLedSetWarning";
      this.lblNTConLedSetWarning.Size = new System.Drawing.Size(570, 40);
      this.lblNTConLedSetWarning.TabIndex = 14;
      this.lblNTConLedSetWarning.Text = "When AOC is not enabled, NTC on LedSet cannot be used.";
      this.lblNTConLedSetWarning.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.lblNTConLedSetWarning.Visible = false;
      // 
      // ZentevikAocControl
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.BackColor = System.Drawing.Color.White;
      this.Controls.Add(this.tlpAoc);
      this.Name = "ZentevikAocControl";
      this.Size = new System.Drawing.Size(616, 125);
      this.tlpAoc.ResumeLayout(false);
      this.tlpAoc.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBoxNTConLedSetWarning)).EndInit();
      this.ResumeLayout(false);
    }
  }
}
