/*
 * A WinForms user control that edits touch-and-dim settings through check boxes and two sliders,
 * one for the power-on (brown-out) level and one for the power-on colour temperature. Public
 * properties read child controls directly and route writes through Threading.ExecuteAction with
 * this control. Visibility comes from the show flags via ExecuteUpdates, which collapses unused
 * table rows to zero height. Enabled state comes from the three permission flags via
 * UpdateViewState or UpdateViewEnabledState. Child change events are re-raised as this control's
 * own events, and only FeatureEnabledChanged honours SuspendEvents.
 */
namespace LordeMex.Features
{
  using System;
  using System.ComponentModel;
  using System.Drawing;
  using System.Windows.Forms;
  using Utility;

  public class ZentevikTouchAndDimControl : UserControl
  {
    /// <summary>
    /// Height given by ExecuteUpdates to a row that is shown; a hidden row gets 0 so the table
    /// collapses it instead of leaving a gap.
    /// </summary>
    private const int ROW_HEIGHT = 35;
    private readonly ZentevikStatusDecorator _brownOutDecorator;
    private readonly ZentevikStatusDecorator _powerOnCCTDecorator;
    /// <summary>
    /// Set by SuspendEvents and cleared by ResumeEvents; only FeatureEnableValueChangedEvent reads
    /// it, so every other event still fires while suspended.
    /// </summary>
    private bool _suspendEvent = false;
    private int _minimum = 0;
    private bool _showEnabled = false;
    private bool _showEnabledTW = false;
    private TableLayoutPanel touchAndDimTableLayoutPanel;
    private ZentevikSlider brownOutLevelSlider;
    private ZentevikCheckBox useLastKnownLevelCheckBox;
    private ZentevikLabel powerOnLevelLabel;
    private ZentevikCheckBox ignoreToggleLimitsCheckBox;
    private ZentevikCheckBox chkEnabled;
    private ZentevikLabel warning1Label;
    private ZentevikSlider powerOnCCTValueSlider;
    private ZentevikLabel powerOnCCTLabel;
    private ZentevikCheckBox chkEnableTW;
    /// <summary>
    /// Bounds for the power-on CCT slider, applied once in the constructor; no property changes
    /// them afterwards.
    /// </summary>
    private int _minimumCCT = 2116;
    private int _maximumCCT = 7042;
    private int _maximum = 254;
    private bool _showIgnoreToggleLimits = true;
    /// <summary>
    /// The three permission flags are read by UpdateViewState and UpdateViewEnabledState and
    /// default to allowing everything.
    /// </summary>
    private bool _enablingTunableWhiteAllowed = true;
    private bool _enablingAllowed = true;
    private bool _configuringAllowed = true;

    /// <summary>
    /// InitializeComponent must run first because every later line uses the child controls it
    /// creates. The constructor then overrides designer defaults: ignore-toggle-limits is set
    /// unchecked and the Enable box is hidden. Because both show flags start false, the closing
    /// ExecuteUpdates collapses the Enable and tunable-white rows.
    /// </summary>
    public ZentevikTouchAndDimControl()
    {
      this.InitializeComponent();

      // Slider bounds are set before the slider is disabled and the decorator wraps it.
      this.brownOutLevelSlider.Minimum = this._minimum;
      this.brownOutLevelSlider.Maximum = this._maximum;
      this.brownOutLevelSlider.Enabled = false;
      this.brownOutLevelSlider.ForceSliderChangedEvent();
      this.useLastKnownLevelCheckBox.Checked = true;
      this.ignoreToggleLimitsCheckBox.Checked = false;
      chkEnabled.Visible = false;
      this._brownOutDecorator = new ZentevikStatusDecorator(this.brownOutLevelSlider);
      chkEnableTW.Enabled = false;
      chkEnableTW.Visible = true;
      powerOnCCTValueSlider.Minimum = _minimumCCT;
      powerOnCCTValueSlider.Maximum = _maximumCCT;
      powerOnCCTValueSlider.Enabled = false;
      powerOnCCTValueSlider.ForceSliderChangedEvent();
      this._powerOnCCTDecorator = new ZentevikStatusDecorator(this.powerOnCCTValueSlider);
      warning1Label.Visible = false;
      ExecuteUpdates();
    }

    public event EventHandler FeatureEnabledChanged;

    public event EventHandler<EventArgs> PowerOnCCTLevelChanged;

    public event EventHandler<EventArgs> BrownOutLevelChanged;

    public event EventHandler<EventArgs> LastKnowLevelEnabledChanged;

    public event EventHandler<EventArgs> IgnoreToggleLimitsChanged;

    public event EventHandler<EventArgs> EnabledCheckBoxChanged;

    public event EventHandler<EventArgs> EnabledTunableWhiteCheckBoxChanged;

    [Description("BackColor")]
    [Category("Appearance")]
    public override Color BackColor
    {
      // Only the getter is overridden, so any colour assigned, including White in
      // InitializeComponent, is stored by the base class but never read back; reads always return
      // the scheme background.
      get
      {
        this.CheckDisposedStatus();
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
        this.CheckDisposedStatus();
        return this._minimum;
      }

      // Only the brown-out slider takes the new bound; the CCT slider keeps the bounds set in the
      // constructor.
      set
      {
        this.CheckDisposedStatus();
        this._minimum = value;
        this.brownOutLevelSlider.Minimum = this._minimum;
      }
    }

    [Description("Maximum")]
    [Category("Behavior")]
    [DefaultValue(254)]
    public int Maximum
    {
      get
      {
        this.CheckDisposedStatus();
        return this._maximum;
      }

      set
      {
        this.CheckDisposedStatus();
        this._maximum = value;
        this.brownOutLevelSlider.Maximum = this._maximum;
      }
    }

    public bool FeatureEnabled
    {
      get
      {
        this.CheckDisposedStatus();
        return this.chkEnabled.Checked;
      }

      // Two separate actions run in this order so that UpdateViewEnabledState reads the check box
      // after it already holds the new value.
      set
      {
        this.CheckDisposedStatus();
        Threading.ExecuteAction(() => this.chkEnabled.Checked = value, this);
        Threading.ExecuteAction(this.UpdateViewEnabledState, this);
      }
    }

    public bool TunableWhiteFeatureEnabled
    {
      get
      {
        this.CheckDisposedStatus();
        return this.chkEnableTW.Checked;
      }

      // Unlike FeatureEnabled, this setter does not recompute enabled state, so dependent controls
      // keep their current Enabled values.
      set
      {
        this.CheckDisposedStatus();
        Threading.ExecuteAction(() => this.chkEnableTW.Checked = value, this);
      }
    }

    public bool ShowEnabled
    {
      get
      {
        this.CheckDisposedStatus();
        return this._showEnabled;
      }

      // The equality test skips ExecuteUpdates when the value is unchanged.
      set
      {
        this.CheckDisposedStatus();
        if (this._showEnabled != value)
        {
          this._showEnabled = value;
          Threading.ExecuteAction(this.ExecuteUpdates, this);
        }
      }
    }

    public bool ShowEnabledTW
    {
      get
      {
        this.CheckDisposedStatus();
        return this._showEnabledTW;
      }

      set
      {
        this.CheckDisposedStatus();
        if (this._showEnabledTW != value)
        {
          this._showEnabledTW = value;
          Threading.ExecuteAction(this.ExecuteUpdates, this);
        }
      }
    }

    public bool LastKnowLevelEnabled
    {
      get
      {
        this.CheckDisposedStatus();
        return this.useLastKnownLevelCheckBox.Checked;
      }

      set
      {
        this.CheckDisposedStatus();
        Threading.ExecuteAction(() => this.useLastKnownLevelCheckBox.Checked = value, this);
      }
    }

    public bool ShowIgnoreToggleLimits
    {
      get
      {
        this.CheckDisposedStatus();
        return this._showIgnoreToggleLimits;
      }

      // This setter calls ExecuteUpdates directly; each step inside it is still routed through
      // Threading.ExecuteAction.
      set
      {
        this.CheckDisposedStatus();
        if (this._showIgnoreToggleLimits != value)
        {
          this._showIgnoreToggleLimits = value;
          this.ExecuteUpdates();
        }
      }
    }

    public bool IgnoreToggleLimitsEnabled
    {
      get
      {
        this.CheckDisposedStatus();
        return this.ignoreToggleLimitsCheckBox.Checked;
      }

      set
      {
        this.CheckDisposedStatus();
        Threading.ExecuteAction(() => this.ignoreToggleLimitsCheckBox.Checked = value, this);
      }
    }

    public int BrownOutValue
    {
      get
      {
        this.CheckDisposedStatus();
        return this.brownOutLevelSlider.Value;
      }

      set
      {
        this.CheckDisposedStatus();
        Threading.ExecuteAction(() => this.brownOutLevelSlider.Value = value, this);
      }
    }

    public BorderStatus BrownOutValueStatus
    {
      get
      {
        this.CheckDisposedStatus();
        return this.brownOutLevelSlider.WidgetStatus;
      }

      set
      {
        this.CheckDisposedStatus();
        Threading.ExecuteAction(() => this.brownOutLevelSlider.WidgetStatus = value, this);
      }
    }

    public string BrownOutValueStatusMessage
    {
      get
      {
        this.CheckDisposedStatus();
        return this._brownOutDecorator.StatusMessage;
      }

      set
      {
        this.CheckDisposedStatus();
        Threading.ExecuteAction(() => this._brownOutDecorator.StatusMessage = value, this);
      }
    }

    public bool ConfiguringAllowed
    {
      get
      {
        this.CheckDisposedStatus();
        return this._configuringAllowed;
      }

      // This setter refreshes through UpdateViewState, which ignores FeatureEnabled and
      // last-known-level. The stricter rules apply again only when the FeatureEnabled setter runs
      // UpdateViewEnabledState.
      set
      {
        this.CheckDisposedStatus();
        if (this._configuringAllowed != value)
        {
          this._configuringAllowed = value;
          Threading.ExecuteAction(this.UpdateViewState, this);
        }
      }
    }

    public bool EnablingAllowed
    {
      get
      {
        this.CheckDisposedStatus();
        return this._enablingAllowed;
      }

      set
      {
        this.CheckDisposedStatus();
        if (this._enablingAllowed != value)
        {
          this._enablingAllowed = value;
          Threading.ExecuteAction(this.UpdateViewState, this);
        }
      }
    }

    public bool EnablingTunableWhiteAllowed
    {
      get
      {
        this.CheckDisposedStatus();
        return this._enablingTunableWhiteAllowed;
      }

      set
      {
        this.CheckDisposedStatus();
        if (this._enablingTunableWhiteAllowed != value)
        {
          this._enablingTunableWhiteAllowed = value;
          Threading.ExecuteAction(this.UpdateViewState, this);
        }
      }
    }

    public int PowerOnCCTValue
    {
      get
      {
        CheckDisposedStatus();
        return powerOnCCTValueSlider.Value;
      }
      set
      {
        CheckDisposedStatus();
        Threading.ExecuteAction(() => powerOnCCTValueSlider.Value = value, this);
      }
    }

    public BorderStatus PowerOnCCTValueStatus
    {
      get
      {
        this.CheckDisposedStatus();
        return powerOnCCTValueSlider.WidgetStatus;
      }

      set
      {
        this.CheckDisposedStatus();
        Threading.ExecuteAction(() => powerOnCCTValueSlider.WidgetStatus = value, this);
      }
    }

    public string PowerOnCCTValueStatusMessage
    {
      get
      {
        this.CheckDisposedStatus();
        return this._powerOnCCTDecorator.StatusMessage;
      }

      set
      {
        this.CheckDisposedStatus();
        Threading.ExecuteAction(() => this._powerOnCCTDecorator.StatusMessage = value, this);
      }
    }

    /// <summary>
    /// Affects FeatureEnabledChanged only; check-box and slider events are still raised.
    /// </summary>
    public void SuspendEvents()
    {
      this.CheckDisposedStatus();
      this._suspendEvent = true;
    }

    public void ResumeEvents()
    {
      this.CheckDisposedStatus();
      this._suspendEvent = false;
    }

    /// <summary>
    /// The decorators wrap the two sliders, so they are released before the base class disposes the
    /// child controls.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      this._brownOutDecorator.Dispose();
      this._powerOnCCTDecorator.Dispose();
      base.Dispose(disposing);
    }

    /// <summary>
    /// Every public property and method here calls this first, so any use after disposal throws
    /// ObjectDisposedException carrying the type name.
    /// </summary>
    private void CheckDisposedStatus()
    {
      if (this.IsDisposed)
      {
        throw new ObjectDisposedException(this.GetType().Name);
      }
    }

    /// <summary>
    /// This path ignores FeatureEnabled and the last-known-level box. For example, with configuring
    /// allowed and tunable white not allowed, the brown-out slider is enabled even while "use last
    /// known level" is checked, and the CCT slider is disabled. The tunable-white box follows
    /// _showEnabledTW alone.
    /// </summary>
    private void UpdateViewState()
    {
      this.chkEnabled.Enabled = this._enablingAllowed;
      this.brownOutLevelSlider.Enabled = this._configuringAllowed;
      this.ignoreToggleLimitsCheckBox.Enabled = this._configuringAllowed;
      this.useLastKnownLevelCheckBox.Enabled = this._configuringAllowed;
      this.chkEnableTW.Enabled = _showEnabledTW;
      this.powerOnCCTValueSlider.Enabled = this._configuringAllowed && this._enablingTunableWhiteAllowed;
    }

    /// <summary>
    /// For a value v from 0 to 254, Dali.ArcPowerToLightLevel(v) gives p, and the unit text becomes
    /// "(≈ p %)". For any other value the previous unit text stays. BrownOutLevelChanged is raised
    /// in both cases.
    /// </summary>
    private void BrownOutLevlSliderValueChangedEvent(object sender, EventArgs e)
    {
      if (this.brownOutLevelSlider.Value >= 0 && this.brownOutLevelSlider.Value <= 254)
      {
        int logarithmicArcPower = Dali.ArcPowerToLightLevel(this.brownOutLevelSlider.Value);
        brownOutLevelSlider.Unit = string.Format("({0} {1} %)", '≈', logarithmicArcPower);
      }

      this.InvokeBrownOutLevelChanged();
    }

    private void PowerOnCCTSliderValueChangedEvent(object sender, EventArgs e)
    {
      // The default bounds of 2116 to 7042 lie inside 1000 to 10000, so the unit is normally "K".
      // The change event is raised whatever the value.
      if(powerOnCCTValueSlider.Value >= 1000 && powerOnCCTValueSlider.Value <= 10000)
      {
        powerOnCCTValueSlider.Unit = "K";   
      }
      InvokePowerOnCCTSliderValueChanged();
    }

    private void LastKnowLevelEnabledCheckBoxCheckChangedEvent(object sender, EventArgs e)
    {
      // Checking the box disables the brown-out slider and unchecking it re-enables it, without
      // looking at FeatureEnabled or _configuringAllowed.
      this.brownOutLevelSlider.Enabled = !this.useLastKnownLevelCheckBox.Checked;
      this.InvokeLastKnowLevelEnabledChanged();
    }

    private void IgnoreToggleLimitsCheckBoxCheckChangedEvent(object sender, EventArgs e)
    {
      this.InvokeIgnoreToggleLimitsChanged();
    }

    private void EnabledCheckBoxCheckChangedEvent(object sender, EventArgs e)
    {
      this.InvokeEnabledChanged();
    }

    private void EnabledTUnableWhiteCheckBoxCheckChangedEvent(object sender, EventArgs e)
    {
      this.InvokeEnabledTunableWhiteChanged();
    }

    /// <summary>
    /// Each raiser skips the call when there are no subscribers and passes a fresh EventArgs with
    /// this control as sender.
    /// </summary>
    private void InvokeBrownOutLevelChanged()
    {
      if (this.BrownOutLevelChanged != null)
      {
        this.BrownOutLevelChanged.Invoke(this, new EventArgs());
      }
    }

    private void InvokePowerOnCCTSliderValueChanged()
    {
      if (PowerOnCCTLevelChanged != null)
      {
        PowerOnCCTLevelChanged.Invoke(this, new EventArgs());
      }
    }

    private void InvokeLastKnowLevelEnabledChanged()
    {
      if (this.LastKnowLevelEnabledChanged != null)
      {
        this.LastKnowLevelEnabledChanged.Invoke(this, new EventArgs());
      }
    }

    private void InvokeIgnoreToggleLimitsChanged()
    {
      if (this.IgnoreToggleLimitsChanged != null)
      {
        this.IgnoreToggleLimitsChanged.Invoke(this, new EventArgs());
      }
    }

    private void InvokeEnabledChanged()
    {
      if (this.EnabledCheckBoxChanged != null)
      {
        this.EnabledCheckBoxChanged.Invoke(this, new EventArgs());
      }
    }

    private void InvokeEnabledTunableWhiteChanged()
    {
      if (this.EnabledTunableWhiteCheckBoxChanged != null)
      {
        this.EnabledTunableWhiteCheckBoxChanged.Invoke(this, new EventArgs());
      }
    }

    /// <summary>
    /// Row indices follow the layout set in InitializeComponent: row 0 holds Enable, row 1 the
    /// tunable-white box, row 4 the CCT label and slider, and the warning label starts in row 6 and
    /// spans two rows. With _showEnabledTW true, rows 1, 4, 7 and 8 become 35 high. Rows 7 and 8
    /// start at 20 in the designer, so showing them makes them taller. With _showEnabledTW false,
    /// all four rows become 0.
    /// </summary>
    private void ExecuteUpdates()
    {
      Threading.ExecuteAction(() => ignoreToggleLimitsCheckBox.Visible = ShowIgnoreToggleLimits, this);
      Threading.ExecuteAction(() => chkEnabled.Visible = _showEnabled, this);
      Threading.ExecuteAction(() => this.touchAndDimTableLayoutPanel.RowStyles[0].Height = _showEnabled ? ROW_HEIGHT : 0, this);
      
      Threading.ExecuteAction(() => warning1Label.Visible = _showEnabledTW, this);
      Threading.ExecuteAction(() => chkEnableTW.Visible = _showEnabledTW, this);
      Threading.ExecuteAction(() => this.touchAndDimTableLayoutPanel.RowStyles[1].Height = _showEnabledTW ? ROW_HEIGHT : 0, this);

      Threading.ExecuteAction(() => this.touchAndDimTableLayoutPanel.RowStyles[4].Height = _showEnabledTW ? ROW_HEIGHT : 0, this);

      Threading.ExecuteAction(() => this.touchAndDimTableLayoutPanel.RowStyles[7].Height = _showEnabledTW ? ROW_HEIGHT : 0, this);

      Threading.ExecuteAction(() => this.touchAndDimTableLayoutPanel.RowStyles[8].Height = _showEnabledTW ? ROW_HEIGHT : 0, this);
    }

    /// <summary>
    /// Each control's state is an AND of the flags it depends on. For example, with the feature
    /// enabled, configuring allowed and last-known-level checked, both check boxes stay enabled
    /// while the power-on label and slider are disabled. The CCT label does not test
    /// _showEnabledTW, but the CCT slider does.
    /// </summary>
    private void UpdateViewEnabledState()
    {
      this.chkEnabled.Enabled = this._enablingAllowed;
      this.ignoreToggleLimitsCheckBox.Enabled = this.FeatureEnabled && this._configuringAllowed;
      this.useLastKnownLevelCheckBox.Enabled = this.FeatureEnabled && this._configuringAllowed;
      this.chkEnableTW.Enabled = this.FeatureEnabled && this._configuringAllowed && this._showEnabledTW;
      this.powerOnLevelLabel.Enabled = this.FeatureEnabled && !this.LastKnowLevelEnabled && this._configuringAllowed;
      this.brownOutLevelSlider.Enabled = this.FeatureEnabled && !this.LastKnowLevelEnabled && this._configuringAllowed;
      this.powerOnCCTLabel.Enabled = FeatureEnabled && _enablingTunableWhiteAllowed && !LastKnowLevelEnabled && _configuringAllowed;
      this.powerOnCCTValueSlider.Enabled = this.FeatureEnabled && this._showEnabledTW && !this.LastKnowLevelEnabled && _enablingTunableWhiteAllowed && this._configuringAllowed;
    }

    /// <summary>
    /// This handler is subscribed to chkEnabled after EnabledCheckBoxCheckChangedEvent, so
    /// EnabledCheckBoxChanged is raised first and is never suppressed.
    /// </summary>
    private void FeatureEnableValueChangedEvent(object sender, EventArgs e)
    {
      if(!_suspendEvent)
      {
        FeatureEnabledChanged?.Invoke(this, EventArgs.Empty);
      }
    }

    /// <summary>
    /// Builds a 10-row, 3-column table with a fixed 105-pixel first column. The rows hold Enable,
    /// tunable white, last known level, power-on level, power-on CCT and ignore toggle limits,
    /// followed by the warning. Designer Checked values are overridden for ignore-toggle-limits in
    /// the constructor.
    /// </summary>
    private void InitializeComponent()
    {
      this.touchAndDimTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
      this.warning1Label = new LordeMex.ZentevikLabel();
      this.powerOnCCTValueSlider = new LordeMex.ZentevikSlider();
      this.powerOnCCTLabel = new LordeMex.ZentevikLabel();
      this.ignoreToggleLimitsCheckBox = new LordeMex.ZentevikCheckBox();
      this.useLastKnownLevelCheckBox = new LordeMex.ZentevikCheckBox();
      this.brownOutLevelSlider = new LordeMex.ZentevikSlider();
      this.powerOnLevelLabel = new LordeMex.ZentevikLabel();
      this.chkEnabled = new LordeMex.ZentevikCheckBox();
      this.chkEnableTW = new LordeMex.ZentevikCheckBox();
      this.touchAndDimTableLayoutPanel.SuspendLayout();
      this.SuspendLayout();
      // 
      // touchAndDimTableLayoutPanel
      // 
      this.touchAndDimTableLayoutPanel.ColumnCount = 3;
      this.touchAndDimTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 105F));
      this.touchAndDimTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 60.06005F));
      this.touchAndDimTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 39.93995F));
      this.touchAndDimTableLayoutPanel.Controls.Add(this.chkEnableTW, 0, 1);
      this.touchAndDimTableLayoutPanel.Controls.Add(this.warning1Label, 2, 6);
      this.touchAndDimTableLayoutPanel.Controls.Add(this.powerOnCCTValueSlider, 1, 4);
      this.touchAndDimTableLayoutPanel.Controls.Add(this.powerOnCCTLabel, 0, 4);
      this.touchAndDimTableLayoutPanel.Controls.Add(this.ignoreToggleLimitsCheckBox, 0, 5);
      this.touchAndDimTableLayoutPanel.Controls.Add(this.useLastKnownLevelCheckBox, 0, 2);
      this.touchAndDimTableLayoutPanel.Controls.Add(this.brownOutLevelSlider, 1, 3);
      this.touchAndDimTableLayoutPanel.Controls.Add(this.powerOnLevelLabel, 0, 3);
      this.touchAndDimTableLayoutPanel.Controls.Add(this.chkEnabled, 0, 0);
      this.touchAndDimTableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
      this.touchAndDimTableLayoutPanel.Location = new System.Drawing.Point(0, 0);
      this.touchAndDimTableLayoutPanel.Name = "touchAndDimTableLayoutPanel";
      this.touchAndDimTableLayoutPanel.RowCount = 10;
      this.touchAndDimTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 35F));
      this.touchAndDimTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 35F));
      this.touchAndDimTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
      this.touchAndDimTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
      this.touchAndDimTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 35F));
      this.touchAndDimTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
      this.touchAndDimTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
      this.touchAndDimTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
      this.touchAndDimTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
      this.touchAndDimTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
      this.touchAndDimTableLayoutPanel.Size = new System.Drawing.Size(591, 301);
      this.touchAndDimTableLayoutPanel.TabIndex = 0;
      // 
      // warning1Label
      // 
      this.warning1Label.AutoSize = true;
      this.warning1Label.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
      this.touchAndDimTableLayoutPanel.SetColumnSpan(this.warning1Label, 2);
      this.warning1Label.Dock = System.Windows.Forms.DockStyle.Fill;
      this.warning1Label.Font = new System.Drawing.Font("Verdana", 8F);
      this.warning1Label.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
      this.warning1Label.Location = new System.Drawing.Point(3, 225);
      this.warning1Label.Name = "warning1Label";
      this.touchAndDimTableLayoutPanel.SetRowSpan(this.warning1Label, 2);
      this.warning1Label.Size = new System.Drawing.Size(390, 40);
      this.warning1Label.TabIndex = 6;
      this.warning1Label.Text = "Note: when Touch and Dim for Tunable White is enabled, the settings in the Flex Tu" +
    "ne menu must also be configured.";
      this.warning1Label.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // powerOnCCTValueSlider
      // 
      this.powerOnCCTValueSlider.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
      this.touchAndDimTableLayoutPanel.SetColumnSpan(this.powerOnCCTValueSlider, 2);
      this.powerOnCCTValueSlider.Dock = System.Windows.Forms.DockStyle.Fill;
      this.powerOnCCTValueSlider.Location = new System.Drawing.Point(108, 153);
      this.powerOnCCTValueSlider.Name = "powerOnCCTValueSlider";
      this.powerOnCCTValueSlider.Size = new System.Drawing.Size(480, 29);
      this.powerOnCCTValueSlider.TabIndex = 3;
      this.powerOnCCTValueSlider.Unit = "K";
      this.powerOnCCTValueSlider.WidgetStatus = LordeMex.BorderStatus.Valid;
      this.powerOnCCTValueSlider.ValueChangedEvent += new System.EventHandler(this.PowerOnCCTSliderValueChangedEvent);
      // 
      // powerOnCCTLabel
      // 
      this.powerOnCCTLabel.AutoSize = true;
      this.powerOnCCTLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
      this.powerOnCCTLabel.Dock = System.Windows.Forms.DockStyle.Fill;
      this.powerOnCCTLabel.Font = new System.Drawing.Font("Verdana", 8F);
      this.powerOnCCTLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
      this.powerOnCCTLabel.Location = new System.Drawing.Point(3, 150);
      this.powerOnCCTLabel.Name = "powerOnCCTLabel";
      this.powerOnCCTLabel.Size = new System.Drawing.Size(99, 35);
      this.powerOnCCTLabel.TabIndex = 5;
      this.powerOnCCTLabel.Text = "Power on CCT:";
      this.powerOnCCTLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // ignoreToggleLimitsCheckBox
      // 
      this.ignoreToggleLimitsCheckBox.Checked = true;
      this.ignoreToggleLimitsCheckBox.ChildTag = null;
      this.touchAndDimTableLayoutPanel.SetColumnSpan(this.ignoreToggleLimitsCheckBox, 3);
      this.ignoreToggleLimitsCheckBox.Dock = System.Windows.Forms.DockStyle.Fill;
      this.ignoreToggleLimitsCheckBox.Font = new System.Drawing.Font("Verdana", 8F);
      this.ignoreToggleLimitsCheckBox.LabelText = "Ignore toggle limits";
      this.ignoreToggleLimitsCheckBox.Location = new System.Drawing.Point(3, 188);
      this.ignoreToggleLimitsCheckBox.Name = "ignoreToggleLimitsCheckBox";
      this.ignoreToggleLimitsCheckBox.ParentTag = null;
      this.ignoreToggleLimitsCheckBox.Size = new System.Drawing.Size(585, 14);
      this.ignoreToggleLimitsCheckBox.TabIndex = 5;
      this.ignoreToggleLimitsCheckBox.WidgetStatus = LordeMex.BorderStatus.Valid;
      this.ignoreToggleLimitsCheckBox.CheckChangedEvent += new System.EventHandler(this.IgnoreToggleLimitsCheckBoxCheckChangedEvent);
      // 
      // useLastKnownLevelCheckBox
      // 
      this.useLastKnownLevelCheckBox.Checked = true;
      this.useLastKnownLevelCheckBox.ChildTag = null;
      this.touchAndDimTableLayoutPanel.SetColumnSpan(this.useLastKnownLevelCheckBox, 3);
      this.useLastKnownLevelCheckBox.Dock = System.Windows.Forms.DockStyle.Fill;
      this.useLastKnownLevelCheckBox.Font = new System.Drawing.Font("Verdana", 8F);
      this.useLastKnownLevelCheckBox.LabelText = "Use last known level";
      this.useLastKnownLevelCheckBox.Location = new System.Drawing.Point(3, 73);
      this.useLastKnownLevelCheckBox.Name = "useLastKnownLevelCheckBox";
      this.useLastKnownLevelCheckBox.ParentTag = null;
      this.useLastKnownLevelCheckBox.Size = new System.Drawing.Size(585, 34);
      this.useLastKnownLevelCheckBox.TabIndex = 1;
      this.useLastKnownLevelCheckBox.WidgetStatus = LordeMex.BorderStatus.Valid;
      this.useLastKnownLevelCheckBox.CheckChangedEvent += new System.EventHandler(this.LastKnowLevelEnabledCheckBoxCheckChangedEvent);
      // 
      // brownOutLevelSlider
      // 
      this.brownOutLevelSlider.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
      this.touchAndDimTableLayoutPanel.SetColumnSpan(this.brownOutLevelSlider, 2);
      this.brownOutLevelSlider.Dock = System.Windows.Forms.DockStyle.Fill;
      this.brownOutLevelSlider.Location = new System.Drawing.Point(108, 113);
      this.brownOutLevelSlider.Name = "brownOutLevelSlider";
      this.brownOutLevelSlider.Size = new System.Drawing.Size(480, 34);
      this.brownOutLevelSlider.TabIndex = 2;
      this.brownOutLevelSlider.Unit = "";
      this.brownOutLevelSlider.WidgetStatus = LordeMex.BorderStatus.Valid;
      this.brownOutLevelSlider.ValueChangedEvent += new System.EventHandler(this.BrownOutLevlSliderValueChangedEvent);
      // 
      // powerOnLevelLabel
      // 
      this.powerOnLevelLabel.AutoSize = true;
      this.powerOnLevelLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
      this.powerOnLevelLabel.Dock = System.Windows.Forms.DockStyle.Fill;
      this.powerOnLevelLabel.Font = new System.Drawing.Font("Verdana", 8F);
      this.powerOnLevelLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
      this.powerOnLevelLabel.Location = new System.Drawing.Point(3, 110);
      this.powerOnLevelLabel.Name = "powerOnLevelLabel";
      this.powerOnLevelLabel.Size = new System.Drawing.Size(99, 40);
      this.powerOnLevelLabel.TabIndex = 3;
      this.powerOnLevelLabel.Text = "Power on level:";
      this.powerOnLevelLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // chkEnabled
      // 
      this.chkEnabled.Checked = true;
      this.chkEnabled.ChildTag = null;
      this.touchAndDimTableLayoutPanel.SetColumnSpan(this.chkEnabled, 3);
      this.chkEnabled.Dock = System.Windows.Forms.DockStyle.Fill;
      this.chkEnabled.Font = new System.Drawing.Font("Verdana", 8F);
      this.chkEnabled.LabelText = "Enable";
      this.chkEnabled.Location = new System.Drawing.Point(3, 3);
      this.chkEnabled.Name = "chkEnabled";
      this.chkEnabled.ParentTag = null;
      this.chkEnabled.Size = new System.Drawing.Size(585, 29);
      this.chkEnabled.TabIndex = 0;
      this.chkEnabled.WidgetStatus = LordeMex.BorderStatus.Valid;
      this.chkEnabled.CheckChangedEvent += new System.EventHandler(this.EnabledCheckBoxCheckChangedEvent);
      this.chkEnabled.CheckChangedEvent += new System.EventHandler(this.FeatureEnableValueChangedEvent);
      // 
      // chkEnableTW
      // 
      this.chkEnableTW.Checked = true;
      this.chkEnableTW.ChildTag = null;
      this.touchAndDimTableLayoutPanel.SetColumnSpan(this.chkEnableTW, 3);
      this.chkEnableTW.Dock = System.Windows.Forms.DockStyle.Fill;
      this.chkEnableTW.Font = new System.Drawing.Font("Verdana", 8F);
      this.chkEnableTW.LabelText = "Enable Tunable White control";
      this.chkEnableTW.Location = new System.Drawing.Point(3, 38);
      this.chkEnableTW.Name = "chkEnableTW";
      this.chkEnableTW.ParentTag = null;
      this.chkEnableTW.Size = new System.Drawing.Size(585, 29);
      this.chkEnableTW.TabIndex = 7;
      this.chkEnableTW.WidgetStatus = LordeMex.BorderStatus.Valid;
      this.chkEnableTW.CheckChangedEvent += new System.EventHandler(this.EnabledTUnableWhiteCheckBoxCheckChangedEvent);
      // 
      // ZentevikTouchAndDimControl
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.BackColor = System.Drawing.Color.White;
      this.Controls.Add(this.touchAndDimTableLayoutPanel);
      this.Name = "ZentevikTouchAndDimControl";
      this.Size = new System.Drawing.Size(591, 301);
      this.touchAndDimTableLayoutPanel.ResumeLayout(false);
      this.touchAndDimTableLayoutPanel.PerformLayout();
      this.ResumeLayout(false);

    }
  }
}
