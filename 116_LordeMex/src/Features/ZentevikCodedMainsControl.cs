/*
 * A WinForms user control for editing one feature's settings: an enable flag, an override flag,
 * two fade-time drop-downs, two sliders and thirteen scene spinners. Property getters read
 * straight from the widgets. Setters compare against a shadow field and pass the widget write to
 * Threading.ExecuteAction with this control. Widget change handlers go through the On* methods,
 * which raise the public Changed* events unless SuspendEvents has set the hold flag.
 * ExecuteUpdates recomputes row heights, visibility and enabled states from the flags; the
 * constructor and the layout-affecting setters call it. Call FadeTimeConfigurations and
 * FastFadeTimeConfigurations before using FadeTime or FastFadeTime, because both read and write
 * through the bound key list.
 */
namespace LordeMex.Features
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    using Utility;


    /// <summary>
    /// Component for widget Coded Mains Control.
    /// </summary>
    public class ZentevikCodedMainsControl : UserControl
    {
        #region Constants

        /// <summary>
        /// Sentinel for Scene0: 255 means the keep-last-dim-level box is ticked, not a spinner
        /// value. The Scene0 setter turns 255 into a tick, and the getter returns 255 whenever the
        /// box is ticked.
        /// </summary>
        private const byte MASK = 0xFF;

        #endregion

        #region Fields
        #region Private

        /// <summary>
        /// Each decorator wraps one widget and stores the status message shown for it. The
        /// *StatusMessage properties read and write through these, and Dispose releases all six.
        /// </summary>
        private readonly ZentevikStatusDecorator _decoratorOverride;
        private readonly ZentevikStatusDecorator _decoratorFadeTime;
        private readonly ZentevikStatusDecorator _decoratorFastFadeTime;
        private readonly ZentevikStatusDecorator _decoratorFallbackDetectionTime;
        private readonly ZentevikStatusDecorator _decoratorPowerOnLevel;
        private readonly ZentevikStatusDecorator _decoratorScenes;

        /// <summary>
        /// When true, ExecuteUpdates shows the override note row (row 2, height 27) with its
        /// warning icon and text; when false that row collapses to height 0.
        /// </summary>
        private bool _overrideHandledByInterfaceSelection;
        /// <summary>
        /// Set by SuspendEvents and cleared by ResumeEvents; while true, every On* method returns
        /// before raising its event.
        /// </summary>
        private bool _holdEvents;
        /// <summary>
        /// Like the other value and status fields below, this holds the last value passed to the
        /// setter and is used only to skip a repeated write. Getters read the widget, so after user
        /// edits this field and the widget can differ.
        /// </summary>
        private bool _override;
        private BorderStatus _overrideStatus;
        private string _overrideStatusMessage;

        private int _fadeTime;
        private BorderStatus _fadeTimeStatus;
        private string _fadeTimeStatusMessage;

        private int _fastFadeTime;
        private BorderStatus _fastFadeTimeStatus;
        private string _fastFadeTimeStatusMessage;

        private int _fallbackDetectionTime;
        /// <summary>
        /// Shadow copies of the slider range, used only to skip repeated Maximum/Minimum writes;
        /// the range getters read the slider itself.
        /// </summary>
        private int _fallbackDetectionTimeMax;
        private int _fallbackDetectionTimeMin;
        private BorderStatus _fallbackDetectionTimeStatus;
        private string _fallbackDetectionTimeStatusMessage;

        private int _powerOnLevel;
        private int _powerOnLevelMax;
        private int _powerOnLevelMin;
        private BorderStatus _powerOnLevelStatus;
        private string _powerOnLevelStatusMessage;

        private BorderStatus _sceneStatus;
        private string _sceneStatusMessage;
        /// <summary>
        /// Shadow values for the thirteen spinners. _scene0 is never set to 255, because the Scene0
        /// setter sends that value to the checkbox instead.
        /// </summary>
        private byte _scene0;
        private byte _scene1;
        private byte _scene2;
        private byte _scene3;
        private byte _scene4;
        private byte _scene5;
        private byte _scene6;
        private byte _scene7;
        private byte _scene8;
        private byte _scene9;
        private byte _scene10;
        private byte _scene11;
        private byte _scene12;

        /// <summary>
        /// Widgets built by InitializeComponent; nudScene0 to nudScene12 are the only
        /// ZentevikNumericUpDown instances it creates, which the exact-type walks in
        /// InitializeSceneDefaults and ExecuteUpdates rely on.
        /// </summary>
        private TableLayoutPanel tlpMain;
        private ZentevikLabel lblFallbackDetectionTime;
        private ZentevikLabel lblPowerOnLevel;
        private ZentevikLabel lblFastFadeTime;
        private ZentevikGroupBox grpScenes;
        private TableLayoutPanel tlpGroups;
        private ZentevikNumericUpDown nudScene12;
        private ZentevikCheckBox enabledCheckBox;
        private ZentevikCheckBox overrideCheckBox;
        private ZentevikComboBox cboFadeTime;
        private ZentevikComboBox cboFastFadeTime;
        private ZentevikSlider slFallbackDetectionTime;
        private ZentevikSlider slPowerOnLevel;
        private ZentevikNumericUpDown nudScene0;
        private ZentevikNumericUpDown nudScene2;
        private ZentevikNumericUpDown nudScene1;
        private ZentevikNumericUpDown nudScene3;
        private ZentevikNumericUpDown nudScene4;
        private ZentevikNumericUpDown nudScene5;
        private ZentevikNumericUpDown nudScene6;
        private ZentevikNumericUpDown nudScene7;
        private ZentevikNumericUpDown nudScene8;
        private ZentevikNumericUpDown nudScene9;
        private ZentevikNumericUpDown nudScene10;
        private ZentevikNumericUpDown nudScene11;
        private ZentevikCheckBox cbScene0KeepLastDimLevel;
        private ZentevikLabel lblFadeTimeValue;
        private ZentevikLabel lblFastFadeTimeValue;
        private TableLayoutPanel tlpOverrideNote;
        private PictureBox pictureBoxOverrideNote;
        private ZentevikLabel lblOverrideNote;

        /// <summary>
        /// Maps a combo box position (SelectedIndex), not a bound key, to the text shown beside the
        /// fade-time combo. FadeTimeConfigurations replaces it. Starts empty, so the label is blank
        /// until configured.
        /// </summary>
        private Dictionary<int, string> _fadeTimeSeconds = new Dictionary<int, string>();
        private Dictionary<int, string> _fastFadeTimeSeconds = new Dictionary<int, string>();

        #endregion

        #region Public

        /// <summary>
        /// Display and permission flags read by ExecuteUpdates. All start true, so a new control
        /// shows the enabled and override rows with every input usable.
        /// </summary>
        private bool _showEnabled = true;
        private bool _showOverride = true;
        private bool _enablingAllowed = true;
        private bool _configuringAllowed = true;

        #endregion
        #endregion
        #region Constructors

        /// <summary>
        /// InitializeComponent must run first so the decorators wrap real widgets rather than null.
        /// ExecuteUpdates then applies the default flags. At that point no DataSource is bound, so
        /// cboFadeTime.SelectedValue is null and the fast-fade combo starts disabled.
        /// </summary>
        public ZentevikCodedMainsControl()
        {
            InitializeComponent();

            _decoratorOverride = new ZentevikStatusDecorator(overrideCheckBox);
            _decoratorFadeTime = new ZentevikStatusDecorator(cboFadeTime);
            _decoratorFastFadeTime = new ZentevikStatusDecorator(cboFastFadeTime);
            _decoratorFallbackDetectionTime = new ZentevikStatusDecorator(slFallbackDetectionTime);
            _decoratorPowerOnLevel = new ZentevikStatusDecorator(slPowerOnLevel);
            _decoratorScenes = new ZentevikStatusDecorator(grpScenes);

            ExecuteUpdates();
        }

        #endregion
        #region Events
        #region Public

        /// <summary>
        /// Raised from widget change handlers, including changes caused by the setters below when
        /// the widget raises its own change event, unless SuspendEvents is active.
        /// </summary>
        public event EventHandler ChangedEnable;
        public event EventHandler ChangedOverride;
        public event EventHandler ChangedFadeTime;
        public event EventHandler ChangedFastFadeTime;
        public event EventHandler ChangedFallbackDetectionTime;
        public event EventHandler ChangedPowerOnLevel;
        /// <summary>
        /// The args carry the Name of the spinner that changed, e.g. "nudScene3"; toggling the
        /// keep-last-dim-level box reports "nudScene0".
        /// </summary>
        public event EventHandler<PropertyEventArgs> ChangedScenes;
        #endregion
        #endregion
        #region Properties
        #region Public
        /// <summary>
        /// Gets or sets a value indicating whether the widget displays token Override.
        /// </summary>
        public bool ShowOverride
        {
            get
            {
                CheckDisposedStatus();
                return _showOverride;
            }
            set
            {
                CheckDisposedStatus();

                // The setter only relayouts on an actual change; ExecuteUpdates reads the property
                // back through the getter.
                if (_showOverride != value)
                {
                    _showOverride = value;
                    ExecuteUpdates();
                }
            }
        }

        /// <summary>
        /// Override token value is handled through dimming interface radio button selection.
        /// </summary>
        public bool OverrideHandledByInterfaceSelection
        {
            get
            {
                CheckDisposedStatus();
                return _overrideHandledByInterfaceSelection;
            }
            set
            {
                CheckDisposedStatus();

                if (_overrideHandledByInterfaceSelection != value)
                {
                    _overrideHandledByInterfaceSelection = value;
                    ExecuteUpdates();
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the override flag is checked.
        /// </summary>
        public bool Override
        {
            get
            {
                CheckDisposedStatus();
                // Returns the checkbox state, so a user click is visible here even though
                // _override is not updated by it.
                return overrideCheckBox.Checked;
            }
            set
            {
                CheckDisposedStatus();

                if (_override != value)
                {
                    _override = value;
                    // Only the checkbox is written; whether OverrideValueChanged then fires
                    // depends on the checkbox raising CheckChangedEvent for programmatic changes.
                    Threading.ExecuteAction(() => overrideCheckBox.Checked = value, this);
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating the current override status.
        /// </summary>
        public BorderStatus OverrideStatus
        {
            get
            {
                CheckDisposedStatus();
                return overrideCheckBox.WidgetStatus;
            }
            set
            {
                CheckDisposedStatus();

                if (_overrideStatus != value)
                {
                    _overrideStatus = value;
                    Threading.ExecuteAction(() => overrideCheckBox.WidgetStatus = value, this);
                }
            }
        }

        /// <summary>
        /// Gets or sets the message for Override's status.
        /// </summary>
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

                if (_overrideStatusMessage != value)
                {
                    _overrideStatusMessage = value;
                    Threading.ExecuteAction(() => _decoratorOverride.StatusMessage = value, this);
                }
            }
        }

        /// <summary>
        /// Gets or sets Fade time value.
        /// </summary>
        public int FadeTime
        {
            get
            {
                CheckDisposedStatus();
                // Unboxes the bound key. Before FadeTimeConfigurations has bound a list,
                // SelectedValue is null and the unboxing cast throws NullReferenceException.
                return (int)cboFadeTime.SelectedValue;
            }
            set
            {
                CheckDisposedStatus();

                if (_fadeTime != value)
                {
                    _fadeTime = value;
                    // SetComboBoxValue falls back to the first key when the value is not in the
                    // list, e.g. FadeTime = 7 with keys {0, 2, 4} selects 0 while _fadeTime still
                    // holds 7.
                    Threading.ExecuteAction(() => SetComboBoxValue(cboFadeTime, value), this);
                    // Runs separately from the selection write because fast-fade enablement
                    // depends on the fade-time value being 0.
                    Threading.ExecuteAction(ExecuteUpdates, this);
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating Fade time status.
        /// </summary>
        public BorderStatus FadeTimeStatus
        {
            get
            {
                CheckDisposedStatus();
                return cboFadeTime.WidgetStatus;
            }
            set
            {
                CheckDisposedStatus();

                if (_fadeTimeStatus != value)
                {
                    _fadeTimeStatus = value;
                    Threading.ExecuteAction(() => cboFadeTime.WidgetStatus = value, this);
                }
            }
        }

        /// <summary>
        /// Gets or sets the status message of Fade time.
        /// </summary>
        public string FadeTimeStatusMessage
        {
            get
            {
                CheckDisposedStatus();
                return _decoratorFadeTime.StatusMessage;
            }
            set
            {
                CheckDisposedStatus();

                if (_fadeTimeStatusMessage != value)
                {
                    _fadeTimeStatusMessage = value;
                    Threading.ExecuteAction(() => _decoratorFadeTime.StatusMessage = value, this);
                }
            }
        }

        /// <summary>
        /// Gets or sets the Fast Fade time.
        /// </summary>
        public int FastFadeTime
        {
            get
            {
                CheckDisposedStatus();
                // Same precondition as FadeTime: FastFadeTimeConfigurations must have bound a key
                // list first, or the cast throws.
                return (int)cboFastFadeTime.SelectedValue;
            }
            set
            {
                CheckDisposedStatus();

                if (_fastFadeTime != value)
                {
                    _fastFadeTime = value;
                    // No ExecuteUpdates here, since no enabled or visible state depends on the
                    // fast fade time.
                    Threading.ExecuteAction(() => SetComboBoxValue(cboFastFadeTime, value), this);
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating Fast fade time status.
        /// </summary>
        public BorderStatus FastFadeTimeStatus
        {
            get
            {
                CheckDisposedStatus();
                return cboFastFadeTime.WidgetStatus;
            }
            set
            {
                CheckDisposedStatus();

                if (_fastFadeTimeStatus != value)
                {
                    _fastFadeTimeStatus = value;
                    Threading.ExecuteAction(() => cboFastFadeTime.WidgetStatus = value, this);
                }
            }
        }

        /// <summary>
        /// Gets or sets the status message of Fast fade time.
        /// </summary>
        public string FastFadeTimeStatusMessage
        {
            get
            {
                CheckDisposedStatus();
                return _decoratorFastFadeTime.StatusMessage;
            }
            set
            {
                CheckDisposedStatus();

                if (_fastFadeTimeStatusMessage != value)
                {
                    _fastFadeTimeStatusMessage = value;
                    Threading.ExecuteAction(() => _decoratorFastFadeTime.StatusMessage = value, this);
                }
            }
        }

        /// <summary>
        /// Gets or sets Fallback detection time.
        /// </summary>
        public int FallbackDetectionTime
        {
            get
            {
                CheckDisposedStatus();
                // Getter and range getters read the slider directly; the shadow fields only guard
                // against rewriting the same value.
                return slFallbackDetectionTime.Value;
            }
            set
            {
                CheckDisposedStatus();

                if (_fallbackDetectionTime != value)
                {
                    _fallbackDetectionTime = value;
                    Threading.ExecuteAction(() => slFallbackDetectionTime.Value = value, this);
                }
            }
        }

        /// <summary>
        /// Gets or sets Fallback detection time's maximum value.
        /// </summary>
        public int FallbackDetectionTimeMax
        {
            get
            {
                CheckDisposedStatus();
                return slFallbackDetectionTime.Maximum;
            }
            set
            {
                CheckDisposedStatus();

                if (_fallbackDetectionTimeMax != value)
                {
                    _fallbackDetectionTimeMax = value;
                    Threading.ExecuteAction(() => slFallbackDetectionTime.Maximum = value, this);
                }
            }
        }

        /// <summary>
        /// Gets or sets Fallback detection time's minimum value.
        /// </summary>
        public int FallbackDetectionTimeMin
        {
            get
            {
                CheckDisposedStatus();
                return slFallbackDetectionTime.Minimum;
            }
            set
            {
                CheckDisposedStatus();

                if (_fallbackDetectionTimeMin != value)
                {
                    _fallbackDetectionTimeMin = value;
                    Threading.ExecuteAction(() => slFallbackDetectionTime.Minimum = value, this);
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating Fallback detection status.
        /// </summary>
        public BorderStatus FallbackDetectionTimeStatus
        {
            get
            {
                CheckDisposedStatus();
                return slFallbackDetectionTime.WidgetStatus;
            }
            set
            {
                CheckDisposedStatus();

                if (_fallbackDetectionTimeStatus != value)
                {
                    _fallbackDetectionTimeStatus = value;
                    Threading.ExecuteAction(() => slFallbackDetectionTime.WidgetStatus = value, this);
                }
            }
        }

        /// <summary>
        /// Gets or sets the status message of Fallback detection.
        /// </summary>
        public string FallbackDetectionTimeStatusMessage
        {
            get
            {
                CheckDisposedStatus();
                return _decoratorFallbackDetectionTime.StatusMessage;
            }
            set
            {
                CheckDisposedStatus();

                if (_fallbackDetectionTimeStatusMessage != value)
                {
                    _fallbackDetectionTimeStatusMessage = value;
                    Threading.ExecuteAction(() => _decoratorFallbackDetectionTime.StatusMessage = value, this);
                }
            }
        }

        /// <summary>
        /// Gets or sets Power on level.
        /// </summary>
        public int PowerOnLevel
        {
            get
            {
                CheckDisposedStatus();
                return slPowerOnLevel.Value;
            }
            set
            {
                CheckDisposedStatus();

                if (_powerOnLevel != value)
                {
                    _powerOnLevel = value;
                    Threading.ExecuteAction(() => slPowerOnLevel.Value = value, this);
                }
            }
        }

        /// <summary>
        /// Gets or sets Power on level's maximum value.
        /// </summary>
        public int PowerOnLevelMax
        {
            get
            {
                CheckDisposedStatus();
                return slPowerOnLevel.Maximum;
            }
            set
            {
                CheckDisposedStatus();

                if (_powerOnLevelMax != value)
                {
                    _powerOnLevelMax = value;
                    Threading.ExecuteAction(() => slPowerOnLevel.Maximum = value, this);
                }
            }
        }

        /// <summary>
        /// Gets or sets Power on level's minimum value.
        /// </summary>
        public int PowerOnLevelMin
        {
            get
            {
                CheckDisposedStatus();
                return slPowerOnLevel.Minimum;
            }
            set
            {
                CheckDisposedStatus();

                if (_powerOnLevelMin != value)
                {
                    _powerOnLevelMin = value;
                    Threading.ExecuteAction(() => slPowerOnLevel.Minimum = value, this);
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating Power on level status.
        /// </summary>
        public BorderStatus PowerOnLevelStatus
        {
            get
            {
                CheckDisposedStatus();
                return slPowerOnLevel.WidgetStatus;
            }
            set
            {
                CheckDisposedStatus();

                if (_powerOnLevelStatus != value)
                {
                    _powerOnLevelStatus = value;
                    Threading.ExecuteAction(() => slPowerOnLevel.WidgetStatus = value, this);
                }
            }
        }

        /// <summary>
        /// Gets or sets the status message of Power on level.
        /// </summary>
        public string PowerOnLevelStatusMessage
        {
            get
            {
                CheckDisposedStatus();
                return _decoratorPowerOnLevel.StatusMessage;
            }
            set
            {
                CheckDisposedStatus();

                if (_powerOnLevelStatusMessage != value)
                {
                    _powerOnLevelStatusMessage = value;
                    Threading.ExecuteAction(() => _decoratorPowerOnLevel.StatusMessage = value, this);
                }
            }
        }

        /// <summary>
        /// Gets or sets value indicating Scenes status.
        /// </summary>
        public BorderStatus ScenesStatus
        {
            get
            {
                CheckDisposedStatus();
                return grpScenes.WidgetStatus;
            }
            set
            {
                CheckDisposedStatus();

                if (_sceneStatus != value)
                {
                    _sceneStatus = value;
                    Threading.ExecuteAction(() => grpScenes.WidgetStatus = value, this);
                }
            }
        }

        /// <summary>
        /// Gets or sets the status message of Scenes.
        /// </summary>
        public string ScenesStatusMessage
        {
            get
            {
                CheckDisposedStatus();
                return _decoratorScenes.StatusMessage;
            }
            set
            {
                CheckDisposedStatus();

                if (_sceneStatusMessage != value)
                {
                    _sceneStatusMessage = value;
                    Threading.ExecuteAction(() => _decoratorScenes.StatusMessage = value, this);
                }
            }
        }

        /// <summary>
        /// Gets or sets Scene 0.
        /// </summary>
        public byte Scene0
        {
            get
            {
                CheckDisposedStatus();
                // A ticked box wins over the spinner: with the box ticked and the spinner at 40,
                // this returns 255. The decimal-to-byte cast throws OverflowException if the
                // spinner holds more than 255.
                return (byte)(cbScene0KeepLastDimLevel.Checked ? MASK : nudScene0.Value);
            }

            set
            {
                CheckDisposedStatus();

                // For 255, only the checkbox is ticked; the spinner and _scene0 keep their
                // previous value, so unticking later shows that old number again.
                if (value == MASK)
                {
                    Threading.ExecuteAction(() => cbScene0KeepLastDimLevel.Checked = true, this);
                }
                else
                {
                    // The spinner is written only when the value differs from the last one set
                    // here; e.g. 30 twice writes the spinner once.
                    if (_scene0 != value)
                    {
                        _scene0 = value;
                        Threading.ExecuteAction(() => nudScene0.Value = value, this);
                    }

                    // Runs whenever the value is not 255, even when the spinner was not rewritten,
                    // so Scene0 = 30 after Scene0 = 255 clears the tick.
                    Threading.ExecuteAction(() => cbScene0KeepLastDimLevel.Checked = false, this);
                }
            }
        }

        /// <summary>
        /// Gets or sets Scene 1.
        /// </summary>
        public byte Scene1
        {
            get
            {
                CheckDisposedStatus();
                // Same cast as Scene0: spinner values above 255, possible only if
                // InitializeSceneDefaults raised Maximum past 255, make this throw
                // OverflowException.
                return (byte)nudScene1.Value;
            }
            set
            {
                CheckDisposedStatus();

                if (_scene1 != value)
                {
                    _scene1 = value;
                    Threading.ExecuteAction(() => nudScene1.Value = value, this);
                }
            }
        }

        /// <summary>
        /// Gets or sets Scene 2.
        /// </summary>
        public byte Scene2
        {
            get
            {
                CheckDisposedStatus();
                return (byte)nudScene2.Value;
            }
            set
            {
                CheckDisposedStatus();

                if (_scene2 != value)
                {
                    _scene2 = value;
                    Threading.ExecuteAction(() => nudScene2.Value = value, this);
                }
            }
        }

        /// <summary>
        /// Gets or sets Scene 3.
        /// </summary>
        public byte Scene3
        {
            get
            {
                CheckDisposedStatus();
                return (byte)nudScene3.Value;
            }
            set
            {
                CheckDisposedStatus();

                if (_scene3 != value)
                {
                    _scene3 = value;
                    Threading.ExecuteAction(() => nudScene3.Value = value, this);
                }
            }
        }

        /// <summary>
        /// Gets or sets Scene 4.
        /// </summary>
        public byte Scene4
        {
            get
            {
                CheckDisposedStatus();
                return (byte)nudScene4.Value;
            }
            set
            {
                CheckDisposedStatus();

                if (_scene4 != value)
                {
                    _scene4 = value;
                    Threading.ExecuteAction(() => nudScene4.Value = value, this);
                }
            }
        }

        /// <summary>
        /// Gets or sets Scene 5.
        /// </summary>
        public byte Scene5
        {
            get
            {
                CheckDisposedStatus();
                return (byte)nudScene5.Value;
            }
            set
            {
                CheckDisposedStatus();

                if (_scene5 != value)
                {
                    _scene5 = value;
                    Threading.ExecuteAction(() => nudScene5.Value = value, this);
                }
            }
        }

        /// <summary>
        /// Gets or sets Scene 6.
        /// </summary>
        public byte Scene6
        {
            get
            {
                CheckDisposedStatus();
                return (byte)nudScene6.Value;
            }
            set
            {
                CheckDisposedStatus();

                if (_scene6 != value)
                {
                    _scene6 = value;
                    Threading.ExecuteAction(() => nudScene6.Value = value, this);
                }
            }
        }

        /// <summary>
        /// Gets or sets Scene 7.
        /// </summary>
        public byte Scene7
        {
            get
            {
                CheckDisposedStatus();
                return (byte)nudScene7.Value;
            }
            set
            {
                CheckDisposedStatus();

                if (_scene7 != value)
                {
                    _scene7 = value;
                    Threading.ExecuteAction(() => nudScene7.Value = value, this);
                }
            }
        }

        /// <summary>
        /// Gets or sets Scene 8.
        /// </summary>
        public byte Scene8
        {
            get
            {
                CheckDisposedStatus();
                return (byte)nudScene8.Value;
            }
            set
            {
                CheckDisposedStatus();

                if (_scene8 != value)
                {
                    _scene8 = value;
                    Threading.ExecuteAction(() => nudScene8.Value = value, this);
                }
            }
        }

        /// <summary>
        /// Gets or sets Scene 9.
        /// </summary>
        public byte Scene9
        {
            get
            {
                CheckDisposedStatus();
                return (byte)nudScene9.Value;
            }
            set
            {
                CheckDisposedStatus();

                if (_scene9 != value)
                {
                    _scene9 = value;
                    Threading.ExecuteAction(() => nudScene9.Value = value, this);
                }
            }
        }

        /// <summary>
        /// Gets or sets Scene 10.
        /// </summary>
        public byte Scene10
        {
            get
            {
                CheckDisposedStatus();
                return (byte)nudScene10.Value;
            }
            set
            {
                CheckDisposedStatus();

                if (_scene10 != value)
                {
                    _scene10 = value;
                    Threading.ExecuteAction(() => nudScene10.Value = value, this);
                }
            }
        }

        /// <summary>
        /// Gets or sets Scene 11.
        /// </summary>
        public byte Scene11
        {
            get
            {
                CheckDisposedStatus();
                return (byte)nudScene11.Value;
            }
            set
            {
                CheckDisposedStatus();

                if (_scene11 != value)
                {
                    _scene11 = value;
                    Threading.ExecuteAction(() => nudScene11.Value = value, this);
                }
            }
        }

        /// <summary>
        /// Gets or sets Scene 12.
        /// </summary>
        public byte Scene12
        {
            get
            {
                CheckDisposedStatus();
                return (byte)nudScene12.Value;
            }
            set
            {
                CheckDisposedStatus();

                if (_scene12 != value)
                {
                    _scene12 = value;
                    Threading.ExecuteAction(() => nudScene12.Value = value, this);
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether checkbox Enable is checked or not.
        /// </summary>
        public bool FeatureEnabled
        {
            get
            {
                CheckDisposedStatus();
                return enabledCheckBox.Checked;
            }

            set
            {
                CheckDisposedStatus();
                // No equality guard here: every assignment writes the checkbox and reruns
                // ExecuteUpdates.
                Threading.ExecuteAction(() => enabledCheckBox.Checked = value, this);
                Threading.ExecuteAction(ExecuteUpdates, this);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the widget displays the token Enabled.
        /// </summary>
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

                if (value != _showEnabled)
                {
                    _showEnabled = value;
                    Threading.ExecuteAction(ExecuteUpdates, this);
                }
            }
        }

        /// <summary>
        /// Gets or sets whether changing the checkbox Enabled is allowed.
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
                    Threading.ExecuteAction(ExecuteUpdates, this);
                }
            }
        }

        /// <summary>
        /// Gets or sets whether changing the token values is allowed.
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

                if (_configuringAllowed != value)
                {
                    _configuringAllowed = value;
                    // Disabling tlpMain also disables every control inside it, including
                    // enabledCheckBox, so false blocks enabling even when EnablingAllowed is true.
                    Threading.ExecuteAction(() => tlpMain.Enabled = value, this);
                    Threading.ExecuteAction(ExecuteUpdates, this);
                }
            }
        }
        #endregion
        #endregion
        #region Methods
        #region Public
        /// <summary>
        /// Prepares the scenes NumericUpDown according to the specified minimum and maximum value.
        /// </summary>
        /// <param name="max">Maximum Value.</param>
        /// <param name="min">Minimum Value.</param>
        public void InitializeSceneDefaults(int max, int min)
        {
            // Sets Maximum and then Minimum on all thirteen scene spinners, including nudScene0.
            // Keep max at or below 255 so the byte casts in the Scene getters stay valid.
            LoopThroughAllControls(this, (c) =>
            {
                // The match must be exact. A subclass of ZentevikNumericUpDown would be skipped.
                if (c.GetType() == typeof(ZentevikNumericUpDown))
                {
                    if (c as ZentevikNumericUpDown != null)
                    {
                        ((ZentevikNumericUpDown)c).Maximum = max;
                        ((ZentevikNumericUpDown)c).Minimum = min;
                    }
                }
            });
        }

        /// <summary>
        /// Preparation for filling fade time ComboBox.
        /// </summary>
        /// <param name="fadeTimeIndexes">Fade time indexes.</param>
        /// <param name="fadeTimeSeconds">Fade time seconds.</param>
        public void FadeTimeConfigurations(Dictionary<int, string> fadeTimeIndexes, Dictionary<int, string> fadeTimeSeconds)
        {
            // The map is stored before binding because assigning the DataSource can fire
            // SelectedIndexChanged, whose handler reads _fadeTimeSeconds to fill the label and
            // raises ChangedFadeTime unless suspended.
            _fadeTimeSeconds = fadeTimeSeconds;
            InitializeComboBox(cboFadeTime, fadeTimeIndexes);
        }

        /// <summary>
        /// Preparation for filling fast fade time ComboBox.
        /// </summary>
        /// <param name="configurations">Fade time configurations.</param>
        /// <param name="fastFadeTimeSeconds">Fast fade time seconds.</param>
        public void FastFadeTimeConfigurations(Dictionary<int, string> configurations, Dictionary<int, string> fastFadeTimeSeconds)
        {
            // Same order as FadeTimeConfigurations: the seconds map must be in place before
            // binding triggers SynchronizeFastFadeTimesLabel.
            _fastFadeTimeSeconds = fastFadeTimeSeconds;
            InitializeComboBox(cboFastFadeTime, configurations);
        }

        /// <summary>
        /// Prevents firing events to the subscribing parties. E.g. when devices repeat their values cyclically,
        /// the change events are prevented from firing by holding bit "on".
        /// </summary>
        public void SuspendEvents()
        {
            // A single flag, not a counter: two SuspendEvents calls are undone by one
            // ResumeEvents.
            CheckDisposedStatus();
            _holdEvents = true;
        }

        /// <summary>
        /// Releases the holding of the change events bit.
        /// </summary>
        public void ResumeEvents()
        {
            CheckDisposedStatus();
            _holdEvents = false;
        }
        #endregion

        #region Protected
        /// <summary>
        /// The decorators are disposed whatever the value of disposing, before the base class tears
        /// down the widgets they wrap. Afterwards every public member throws through
        /// CheckDisposedStatus.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            _decoratorOverride.Dispose();
            _decoratorFadeTime.Dispose();
            _decoratorFastFadeTime.Dispose();
            _decoratorFallbackDetectionTime.Dispose();
            _decoratorPowerOnLevel.Dispose();
            _decoratorScenes.Dispose();

            base.Dispose(disposing);
        }
        #endregion
        #region Private
        /// <summary>
        /// Depth-first, each control before its children, e.g. tlpMain, then grpScenes, tlpGroups
        /// and the spinners inside it, so nested spinners are reached at any depth.
        /// </summary>
        private static void LoopThroughAllControls(Control parent, Action<Control> action)
        {
            foreach (Control c in parent.Controls)
            {
                action.Invoke(c);
                LoopThroughAllControls(c, action);
            }
        }

        /// <summary>
        /// Guard used by every public member; the exception message carries the runtime type name,
        /// so a subclass reports its own name.
        /// </summary>
        private void CheckDisposedStatus()
        {
            if (IsDisposed)
            {
                throw new ObjectDisposedException(GetType().Name);
            }
        }

        /// <summary>
        /// Reads the flags through the public getters, which also run the disposed check. Rows 0, 1
        /// and 2 of tlpMain hold the enabled box, the override box and the override note; a height
        /// of 0 collapses a row without removing its control.
        /// </summary>
        private void ExecuteUpdates()
        {
            enabledCheckBox.Visible = ShowEnabled;
            tlpMain.RowStyles[0].Height = ShowEnabled ? 27 : 0;
            // EnablingAllowed governs only the enabled box; the remaining inputs follow
            // ConfiguringAllowed.
            enabledCheckBox.Enabled = EnablingAllowed;

            overrideCheckBox.Visible = ShowOverride;
            tlpMain.RowStyles[1].Height = ShowOverride ? 27 : 0;
            overrideCheckBox.Enabled = ConfiguringAllowed;

            pictureBoxOverrideNote.Visible = OverrideHandledByInterfaceSelection;
            lblOverrideNote.Visible = OverrideHandledByInterfaceSelection;
            tlpMain.RowStyles[2].Height = OverrideHandledByInterfaceSelection ? 27 : 0;

            cboFadeTime.Enabled = ConfiguringAllowed;
            // Fast fade is editable only when the bound fade-time key is 0. E.g. key 0 enables it;
            // key 3, or null before a list is bound, disables it. Equals(0) compares against a
            // boxed int, so the keys must be int.
            cboFastFadeTime.Enabled = ConfiguringAllowed && cboFadeTime.SelectedValue != null && cboFadeTime.SelectedValue.Equals(0);
            slFallbackDetectionTime.Enabled = ConfiguringAllowed;
            slPowerOnLevel.Enabled = ConfiguringAllowed;

            cbScene0KeepLastDimLevel.Enabled = ConfiguringAllowed;

            // Only exact ZentevikNumericUpDown instances are matched; these are the thirteen scene
            // spinners.
            LoopThroughAllControls(this, (c) =>
            {
                if (c.GetType() == typeof(ZentevikNumericUpDown))
                {
                    ZentevikNumericUpDown n = c as ZentevikNumericUpDown;

                    if (n != null)
                    {
                        if (n == nudScene0)
                        {
                            // Scene0 returns 255 while the keep-last box is ticked, so the first
                            // spinner is disabled in that case even when configuring is allowed.
                            n.Enabled = Scene0 != MASK && ConfiguringAllowed;
                        }
                        else
                        {
                            n.Enabled = ConfiguringAllowed;
                        }
                    }
                }
            });
        }

        /// <summary>
        /// Rejects a null or empty source so the fallback in SetComboBoxValue always has a first
        /// entry. The copy is a List&lt;KeyValuePair&lt;int, string&gt;&gt;, the exact type
        /// SetComboBoxValue casts DataSource back to. Keys become the selected values and the
        /// strings become the shown text. The first entry in the dictionary's enumeration order is
        /// selected.
        /// </summary>
        private void InitializeComboBox(ComboBox comboBox, Dictionary<int, string> dataSource)
        {
            if (dataSource == null)
            {
                throw new ArgumentNullException("dataSource");
            }

            if (dataSource.Count == 0)
            {
                throw new ArgumentOutOfRangeException("dataSource", "Data source can't be empty");
            }

            var source = dataSource.ToList();

            comboBox.ValueMember = "Key";
            comboBox.DisplayMember = "Value";
            comboBox.DataSource = source;
            SetComboBoxValue(comboBox, source[0].Key);
        }

        /// <summary>
        /// Selects the value if it is a key in the bound list, otherwise the first key. E.g. keys
        /// {0, 3, 5} with value 4 selects 0. The casts require DataSource to be the list built by
        /// InitializeComboBox.
        /// </summary>
        private void SetComboBoxValue(ComboBox comboBox, int value)
        {
            if (((List<KeyValuePair<int, string>>)comboBox.DataSource).Any(x => x.Key == value))
            {
                comboBox.SelectedValue = value;
            }
            else
            {
                comboBox.SelectedValue = ((List<KeyValuePair<int, string>>)comboBox.DataSource).First().Key;
            }
        }

        private void OnEnabledChanged()
        {
            // Every On* method checks the hold flag the same way, so SuspendEvents silences all
            // seven public events together.
            if (_holdEvents)
            {
                return;
            }

            ChangedEnable?.Invoke(this, EventArgs.Empty);
        }

        private void OnOverrideChanged()
        {
            if (_holdEvents)
            {
                return;
            }

            ChangedOverride?.Invoke(this, EventArgs.Empty);
        }

        private void OnChangedFadeTime()
        {
            if (_holdEvents)
            {
                return;
            }

            ChangedFadeTime?.Invoke(this, EventArgs.Empty);
        }

        private void OnChangedFastFadeTime()
        {
            if (_holdEvents)
            {
                return;
            }

            ChangedFastFadeTime?.Invoke(this, EventArgs.Empty);
        }

        private void OnChangedFallbackDetectionTime()
        {
            if (_holdEvents)
            {
                return;
            }

            ChangedFallbackDetectionTime?.Invoke(this, EventArgs.Empty);
        }

        private void OnChangedPowerOnLevel()
        {
            if (_holdEvents)
            {
                return;
            }

            ChangedPowerOnLevel?.Invoke(this, EventArgs.Empty);
        }

        private void OnChangedScenes(PropertyEventArgs e)
        {
            if (_holdEvents)
            {
                return;
            }

            // The same args object from the spinner handler is passed on unchanged.
            ChangedScenes?.Invoke(this, e);
        }

        private void InitializeComponent()
        {
            tlpMain = new TableLayoutPanel();
            tlpOverrideNote = new TableLayoutPanel();
            pictureBoxOverrideNote = new PictureBox();
            grpScenes = new ZentevikGroupBox();
            tlpGroups = new TableLayoutPanel();
            nudScene12 = new ZentevikNumericUpDown();
            nudScene2 = new ZentevikNumericUpDown();
            nudScene1 = new ZentevikNumericUpDown();
            nudScene3 = new ZentevikNumericUpDown();
            nudScene4 = new ZentevikNumericUpDown();
            nudScene5 = new ZentevikNumericUpDown();
            nudScene6 = new ZentevikNumericUpDown();
            nudScene7 = new ZentevikNumericUpDown();
            nudScene8 = new ZentevikNumericUpDown();
            nudScene9 = new ZentevikNumericUpDown();
            nudScene10 = new ZentevikNumericUpDown();
            nudScene11 = new ZentevikNumericUpDown();
            cbScene0KeepLastDimLevel = new ZentevikCheckBox();
            nudScene0 = new ZentevikNumericUpDown();
            enabledCheckBox = new ZentevikCheckBox();
            overrideCheckBox = new ZentevikCheckBox();
            lblPowerOnLevel = new ZentevikLabel();
            lblFallbackDetectionTime = new ZentevikLabel();
            lblFastFadeTime = new ZentevikLabel();
            cboFastFadeTime = new ZentevikComboBox();
            cboFadeTime = new ZentevikComboBox();
            slFallbackDetectionTime = new ZentevikSlider();
            slPowerOnLevel = new ZentevikSlider();
            lblFadeTimeValue = new ZentevikLabel();
            lblFastFadeTimeValue = new ZentevikLabel();
            lblOverrideNote = new ZentevikLabel();
            ZentevikLabel lblScene0 = new ZentevikLabel();
            ZentevikLabel lblScene1 = new ZentevikLabel();
            ZentevikLabel lblScene2 = new ZentevikLabel();
            ZentevikLabel lblScene3 = new ZentevikLabel();
            ZentevikLabel lblScene4 = new ZentevikLabel();
            ZentevikLabel lblScene7 = new ZentevikLabel();
            ZentevikLabel lblScene6 = new ZentevikLabel();
            ZentevikLabel lblScene5 = new ZentevikLabel();
            ZentevikLabel lblScene8 = new ZentevikLabel();
            ZentevikLabel lblScene9 = new ZentevikLabel();
            ZentevikLabel lblScene12 = new ZentevikLabel();
            ZentevikLabel lblScene11 = new ZentevikLabel();
            ZentevikLabel lblScene10 = new ZentevikLabel();
            ZentevikLabel lblPercentScene1 = new ZentevikLabel();
            ZentevikLabel lblPercentScene2 = new ZentevikLabel();
            ZentevikLabel lblPercentScene3 = new ZentevikLabel();
            ZentevikLabel lblPercentScene4 = new ZentevikLabel();
            ZentevikLabel lblPercentScene5 = new ZentevikLabel();
            ZentevikLabel lblPercentScene6 = new ZentevikLabel();
            ZentevikLabel lblPercentScene7 = new ZentevikLabel();
            ZentevikLabel lblPercentScene8 = new ZentevikLabel();
            ZentevikLabel lblPercentScene9 = new ZentevikLabel();
            ZentevikLabel lblPercentScene10 = new ZentevikLabel();
            ZentevikLabel lblPercentScene11 = new ZentevikLabel();
            ZentevikLabel lblPercentScene12 = new ZentevikLabel();
            ZentevikLabel lblPercentScene0 = new ZentevikLabel();
            ZentevikLabel lblFadeTime = new ZentevikLabel();
            tlpMain.SuspendLayout();
            tlpOverrideNote.SuspendLayout();
            ((ISupportInitialize)pictureBoxOverrideNote).BeginInit();
            grpScenes.SuspendLayout();
            tlpGroups.SuspendLayout();
            ((ISupportInitialize)nudScene12).BeginInit();
            ((ISupportInitialize)nudScene2).BeginInit();
            ((ISupportInitialize)nudScene1).BeginInit();
            ((ISupportInitialize)nudScene3).BeginInit();
            ((ISupportInitialize)nudScene4).BeginInit();
            ((ISupportInitialize)nudScene5).BeginInit();
            ((ISupportInitialize)nudScene6).BeginInit();
            ((ISupportInitialize)nudScene7).BeginInit();
            ((ISupportInitialize)nudScene8).BeginInit();
            ((ISupportInitialize)nudScene9).BeginInit();
            ((ISupportInitialize)nudScene10).BeginInit();
            ((ISupportInitialize)nudScene11).BeginInit();
            ((ISupportInitialize)nudScene0).BeginInit();
            SuspendLayout();

            // tlpMain
            tlpMain.BackColor = Color.Transparent;
            tlpMain.ColumnCount = 5;
            tlpMain.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 160F));
            tlpMain.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 100F));
            tlpMain.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 100F));
            tlpMain.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 150F));
            tlpMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tlpMain.Controls.Add(grpScenes, 0, 10);
            tlpMain.Controls.Add(enabledCheckBox, 0, 0);
            tlpMain.Controls.Add(overrideCheckBox, 0, 1);
            tlpMain.Controls.Add(lblPowerOnLevel, 0, 8);
            tlpMain.Controls.Add(lblFallbackDetectionTime, 0, 7);
            tlpMain.Controls.Add(lblFastFadeTime, 0, 5);
            tlpMain.Controls.Add(lblFadeTime, 0, 4);
            tlpMain.Controls.Add(cboFastFadeTime, 1, 5);
            tlpMain.Controls.Add(cboFadeTime, 1, 4);
            tlpMain.Controls.Add(slFallbackDetectionTime, 1, 7);
            tlpMain.Controls.Add(slPowerOnLevel, 1, 8);
            tlpMain.Controls.Add(lblFadeTimeValue, 2, 4);
            tlpMain.Controls.Add(lblFastFadeTimeValue, 2, 5);
            tlpMain.Controls.Add(tlpOverrideNote, 0, 2);
            tlpMain.Dock = DockStyle.Fill;
            tlpMain.Location = new Point(0, 0);
            tlpMain.Margin = new Padding(0);
            tlpMain.Name = "tlpMain";
            tlpMain.RowCount = 12;
            tlpMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 27F));
            tlpMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 27F));
            tlpMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 27F));
            tlpMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 10F));
            tlpMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 27F));
            tlpMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 27F));
            tlpMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 10F));
            tlpMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 40F));
            tlpMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 40F));
            tlpMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 10F));
            tlpMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 165F));
            tlpMain.RowStyles.Add(new RowStyle());
            tlpMain.Size = new Size(713, 414);
            tlpMain.TabIndex = 1;

            // tlpOverrideNote
            tlpOverrideNote.ColumnCount = 2;
            tlpMain.SetColumnSpan(tlpOverrideNote, 4);
            tlpOverrideNote.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            tlpOverrideNote.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tlpOverrideNote.Controls.Add(pictureBoxOverrideNote, 0, 0);
            tlpOverrideNote.Controls.Add(lblOverrideNote, 1, 0);
            tlpOverrideNote.Dock = DockStyle.Fill;
            tlpOverrideNote.Location = new Point(3, 57);
            tlpOverrideNote.Name = "tlpOverrideNote";
            tlpOverrideNote.RowCount = 1;
            tlpOverrideNote.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tlpOverrideNote.Size = new Size(504, 21);
            tlpOverrideNote.TabIndex = 30;

            // pictureBoxOverrideNote
            pictureBoxOverrideNote.Dock = DockStyle.Fill;
            pictureBoxOverrideNote.Image = global::Widgets.Properties.Resources.warning_icon;
            pictureBoxOverrideNote.Location = new Point(3, 3);
            pictureBoxOverrideNote.Name = "pictureBoxOverrideNote";
            pictureBoxOverrideNote.Size = new Size(14, 15);
            pictureBoxOverrideNote.SizeMode = PictureBoxSizeMode.CenterImage;
            pictureBoxOverrideNote.TabIndex = 0;
            pictureBoxOverrideNote.TabStop = false;
            pictureBoxOverrideNote.Visible = false;

            // grpScenes
            tlpMain.SetColumnSpan(grpScenes, 4);
            grpScenes.Controls.Add(tlpGroups);
            grpScenes.Dock = DockStyle.Fill;
            grpScenes.FlatStyle = FlatStyle.System;
            grpScenes.Font = new Font("Verdana", 8F, FontStyle.Bold);
            grpScenes.Location = new Point(3, 248);
            grpScenes.Name = "grpScenes";
            grpScenes.Size = new Size(504, 159);
            grpScenes.TabIndex = 21;
            grpScenes.TabStop = false;
            grpScenes.Text = "Scenes";
            grpScenes.WidgetStatus = BorderStatus.Valid;

            // tlpGroups
            tlpGroups.ColumnCount = 9;
            tlpGroups.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 15.25665F));
            tlpGroups.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 9.662545F));
            tlpGroups.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 8.414138F));
            tlpGroups.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 15.25665F));
            tlpGroups.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 9.662545F));
            tlpGroups.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 8.414138F));
            tlpGroups.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 15.25665F));
            tlpGroups.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 9.662545F));
            tlpGroups.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 8.414137F));
            tlpGroups.Controls.Add(lblScene0, 0, 0);
            tlpGroups.Controls.Add(lblScene1, 0, 1);
            tlpGroups.Controls.Add(lblScene2, 0, 2);
            tlpGroups.Controls.Add(lblScene3, 0, 3);
            tlpGroups.Controls.Add(lblScene4, 0, 4);
            tlpGroups.Controls.Add(lblScene7, 3, 3);
            tlpGroups.Controls.Add(lblScene6, 3, 2);
            tlpGroups.Controls.Add(lblScene5, 3, 1);
            tlpGroups.Controls.Add(lblScene8, 3, 4);
            tlpGroups.Controls.Add(lblScene9, 6, 1);
            tlpGroups.Controls.Add(lblScene12, 6, 4);
            tlpGroups.Controls.Add(nudScene12, 7, 4);
            tlpGroups.Controls.Add(lblScene11, 6, 3);
            tlpGroups.Controls.Add(lblScene10, 6, 2);
            tlpGroups.Controls.Add(lblPercentScene1, 2, 1);
            tlpGroups.Controls.Add(lblPercentScene2, 2, 2);
            tlpGroups.Controls.Add(lblPercentScene3, 2, 3);
            tlpGroups.Controls.Add(lblPercentScene4, 2, 4);
            tlpGroups.Controls.Add(lblPercentScene5, 5, 1);
            tlpGroups.Controls.Add(lblPercentScene6, 5, 2);
            tlpGroups.Controls.Add(lblPercentScene7, 5, 3);
            tlpGroups.Controls.Add(lblPercentScene8, 5, 4);
            tlpGroups.Controls.Add(lblPercentScene9, 8, 1);
            tlpGroups.Controls.Add(lblPercentScene10, 8, 2);
            tlpGroups.Controls.Add(lblPercentScene11, 8, 3);
            tlpGroups.Controls.Add(lblPercentScene12, 8, 4);
            tlpGroups.Controls.Add(nudScene2, 1, 2);
            tlpGroups.Controls.Add(nudScene1, 1, 1);
            tlpGroups.Controls.Add(nudScene3, 1, 3);
            tlpGroups.Controls.Add(nudScene4, 1, 4);
            tlpGroups.Controls.Add(nudScene5, 4, 1);
            tlpGroups.Controls.Add(nudScene6, 4, 2);
            tlpGroups.Controls.Add(nudScene7, 4, 3);
            tlpGroups.Controls.Add(nudScene8, 4, 4);
            tlpGroups.Controls.Add(nudScene9, 7, 1);
            tlpGroups.Controls.Add(nudScene10, 7, 2);
            tlpGroups.Controls.Add(nudScene11, 7, 3);
            tlpGroups.Controls.Add(cbScene0KeepLastDimLevel, 3, 0);
            tlpGroups.Controls.Add(lblPercentScene0, 2, 0);
            tlpGroups.Controls.Add(nudScene0, 1, 0);
            tlpGroups.Dock = DockStyle.Fill;
            tlpGroups.Location = new Point(3, 16);
            tlpGroups.Name = "tlpGroups";
            tlpGroups.RowCount = 6;
            tlpGroups.RowStyles.Add(new RowStyle());
            tlpGroups.RowStyles.Add(new RowStyle(SizeType.Absolute, 27F));
            tlpGroups.RowStyles.Add(new RowStyle(SizeType.Absolute, 27F));
            tlpGroups.RowStyles.Add(new RowStyle(SizeType.Absolute, 27F));
            tlpGroups.RowStyles.Add(new RowStyle(SizeType.Absolute, 27F));
            tlpGroups.RowStyles.Add(new RowStyle());
            tlpGroups.Size = new Size(498, 140);
            tlpGroups.TabIndex = 0;

            // lblScene0
            lblScene0.AutoSize = true;
            lblScene0.BackColor = Color.FromArgb(255, 255, 255);
            lblScene0.Dock = DockStyle.Fill;
            lblScene0.Font = new Font("Verdana", 8F);
            lblScene0.ForeColor = Color.FromArgb(75, 75, 75);
            lblScene0.Location = new Point(3, 0);
            lblScene0.Name = "lblScene0";
            lblScene0.Size = new Size(69, 30);
            lblScene0.TabIndex = 28;
            lblScene0.Text = "Scene 0 /\r\nFallback:";
            lblScene0.TextAlign = ContentAlignment.MiddleLeft;

            // lblScene1
            lblScene1.AutoSize = true;
            lblScene1.BackColor = Color.FromArgb(255, 255, 255);
            lblScene1.Dock = DockStyle.Fill;
            lblScene1.Font = new Font("Verdana", 8F);
            lblScene1.ForeColor = Color.FromArgb(75, 75, 75);
            lblScene1.Location = new Point(3, 30);
            lblScene1.Name = "lblScene1";
            lblScene1.Size = new Size(69, 27);
            lblScene1.TabIndex = 29;
            lblScene1.Text = "Scene 1:";
            lblScene1.TextAlign = ContentAlignment.MiddleLeft;

            // lblScene2
            lblScene2.AutoSize = true;
            lblScene2.BackColor = Color.FromArgb(255, 255, 255);
            lblScene2.Dock = DockStyle.Fill;
            lblScene2.Font = new Font("Verdana", 8F);
            lblScene2.ForeColor = Color.FromArgb(75, 75, 75);
            lblScene2.Location = new Point(3, 57);
            lblScene2.Name = "lblScene2";
            lblScene2.Size = new Size(69, 27);
            lblScene2.TabIndex = 30;
            lblScene2.Text = "Scene 2:";
            lblScene2.TextAlign = ContentAlignment.MiddleLeft;

            // lblScene3
            lblScene3.AutoSize = true;
            lblScene3.BackColor = Color.FromArgb(255, 255, 255);
            lblScene3.Dock = DockStyle.Fill;
            lblScene3.Font = new Font("Verdana", 8F);
            lblScene3.ForeColor = Color.FromArgb(75, 75, 75);
            lblScene3.Location = new Point(3, 84);
            lblScene3.Name = "lblScene3";
            lblScene3.Size = new Size(69, 27);
            lblScene3.TabIndex = 31;
            lblScene3.Text = "Scene 3:";
            lblScene3.TextAlign = ContentAlignment.MiddleLeft;

            // lblScene4
            lblScene4.AutoSize = true;
            lblScene4.BackColor = Color.FromArgb(255, 255, 255);
            lblScene4.Dock = DockStyle.Fill;
            lblScene4.Font = new Font("Verdana", 8F);
            lblScene4.ForeColor = Color.FromArgb(75, 75, 75);
            lblScene4.Location = new Point(3, 111);
            lblScene4.Name = "lblScene4";
            lblScene4.Size = new Size(69, 27);
            lblScene4.TabIndex = 32;
            lblScene4.Text = "Scene 4:";
            lblScene4.TextAlign = ContentAlignment.MiddleLeft;

            // lblScene7
            lblScene7.AutoSize = true;
            lblScene7.BackColor = Color.FromArgb(255, 255, 255);
            lblScene7.Dock = DockStyle.Fill;
            lblScene7.Font = new Font("Verdana", 8F);
            lblScene7.ForeColor = Color.FromArgb(75, 75, 75);
            lblScene7.Location = new Point(167, 84);
            lblScene7.Name = "lblScene7";
            lblScene7.Size = new Size(69, 27);
            lblScene7.TabIndex = 35;
            lblScene7.Text = "Scene 7:";
            lblScene7.TextAlign = ContentAlignment.MiddleLeft;

            // lblScene6
            lblScene6.AutoSize = true;
            lblScene6.BackColor = Color.FromArgb(255, 255, 255);
            lblScene6.Dock = DockStyle.Fill;
            lblScene6.Font = new Font("Verdana", 8F);
            lblScene6.ForeColor = Color.FromArgb(75, 75, 75);
            lblScene6.Location = new Point(167, 57);
            lblScene6.Name = "lblScene6";
            lblScene6.Size = new Size(69, 27);
            lblScene6.TabIndex = 34;
            lblScene6.Text = "Scene 6:";
            lblScene6.TextAlign = ContentAlignment.MiddleLeft;

            // lblScene5
            lblScene5.AutoSize = true;
            lblScene5.BackColor = Color.FromArgb(255, 255, 255);
            lblScene5.Dock = DockStyle.Fill;
            lblScene5.Font = new Font("Verdana", 8F);
            lblScene5.ForeColor = Color.FromArgb(75, 75, 75);
            lblScene5.Location = new Point(167, 30);
            lblScene5.Name = "lblScene5";
            lblScene5.Size = new Size(69, 27);
            lblScene5.TabIndex = 33;
            lblScene5.Text = "Scene 5:";
            lblScene5.TextAlign = ContentAlignment.MiddleLeft;

            // lblScene8
            lblScene8.AutoSize = true;
            lblScene8.BackColor = Color.FromArgb(255, 255, 255);
            lblScene8.Dock = DockStyle.Fill;
            lblScene8.Font = new Font("Verdana", 8F);
            lblScene8.ForeColor = Color.FromArgb(75, 75, 75);
            lblScene8.Location = new Point(167, 111);
            lblScene8.Name = "lblScene8";
            lblScene8.Size = new Size(69, 27);
            lblScene8.TabIndex = 36;
            lblScene8.Text = "Scene 8:";
            lblScene8.TextAlign = ContentAlignment.MiddleLeft;

            // lblScene9
            lblScene9.AutoSize = true;
            lblScene9.BackColor = Color.FromArgb(255, 255, 255);
            lblScene9.Dock = DockStyle.Fill;
            lblScene9.Font = new Font("Verdana", 8F);
            lblScene9.ForeColor = Color.FromArgb(75, 75, 75);
            lblScene9.Location = new Point(331, 30);
            lblScene9.Name = "lblScene9";
            lblScene9.Size = new Size(69, 27);
            lblScene9.TabIndex = 37;
            lblScene9.Text = "Scene 9:";
            lblScene9.TextAlign = ContentAlignment.MiddleLeft;

            // lblScene12
            lblScene12.AutoSize = true;
            lblScene12.BackColor = Color.FromArgb(255, 255, 255);
            lblScene12.Dock = DockStyle.Fill;
            lblScene12.Font = new Font("Verdana", 8F);
            lblScene12.ForeColor = Color.FromArgb(75, 75, 75);
            lblScene12.Location = new Point(331, 111);
            lblScene12.Name = "lblScene12";
            lblScene12.Size = new Size(69, 27);
            lblScene12.TabIndex = 40;
            lblScene12.Text = "Scene 12:";
            lblScene12.TextAlign = ContentAlignment.MiddleLeft;

            // nudScene12
            nudScene12.BackColor = Color.White;
            nudScene12.Dock = DockStyle.Fill;
            nudScene12.Location = new Point(406, 114);
            nudScene12.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            nudScene12.Name = "nudScene12";
            nudScene12.Size = new Size(42, 20);
            nudScene12.TabIndex = 13;
            nudScene12.WidgetStatus = BorderStatus.Valid;
            nudScene12.ValueChanged += SceneValueChanged;

            // lblScene11
            lblScene11.AutoSize = true;
            lblScene11.BackColor = Color.FromArgb(255, 255, 255);
            lblScene11.Dock = DockStyle.Fill;
            lblScene11.Font = new Font("Verdana", 8F);
            lblScene11.ForeColor = Color.FromArgb(75, 75, 75);
            lblScene11.Location = new Point(331, 84);
            lblScene11.Name = "lblScene11";
            lblScene11.Size = new Size(69, 27);
            lblScene11.TabIndex = 38;
            lblScene11.Text = "Scene 11:";
            lblScene11.TextAlign = ContentAlignment.MiddleLeft;

            // lblScene10
            lblScene10.AutoSize = true;
            lblScene10.BackColor = Color.FromArgb(255, 255, 255);
            lblScene10.Dock = DockStyle.Fill;
            lblScene10.Font = new Font("Verdana", 8F);
            lblScene10.ForeColor = Color.FromArgb(75, 75, 75);
            lblScene10.Location = new Point(331, 57);
            lblScene10.Name = "lblScene10";
            lblScene10.Size = new Size(69, 27);
            lblScene10.TabIndex = 39;
            lblScene10.Text = "Scene 10:";
            lblScene10.TextAlign = ContentAlignment.MiddleLeft;

            // lblPercentScene1
            lblPercentScene1.AutoSize = true;
            lblPercentScene1.BackColor = Color.FromArgb(255, 255, 255);
            lblPercentScene1.Dock = DockStyle.Fill;
            lblPercentScene1.Font = new Font("Verdana", 8F);
            lblPercentScene1.ForeColor = Color.FromArgb(75, 75, 75);
            lblPercentScene1.Location = new Point(126, 30);
            lblPercentScene1.Name = "lblPercentScene1";
            lblPercentScene1.Size = new Size(35, 27);
            lblPercentScene1.TabIndex = 41;
            lblPercentScene1.Text = "%";
            lblPercentScene1.TextAlign = ContentAlignment.MiddleLeft;

            // lblPercentScene2
            lblPercentScene2.AutoSize = true;
            lblPercentScene2.BackColor = Color.FromArgb(255, 255, 255);
            lblPercentScene2.Dock = DockStyle.Fill;
            lblPercentScene2.Font = new Font("Verdana", 8F);
            lblPercentScene2.ForeColor = Color.FromArgb(75, 75, 75);
            lblPercentScene2.Location = new Point(126, 57);
            lblPercentScene2.Name = "lblPercentScene2";
            lblPercentScene2.Size = new Size(35, 27);
            lblPercentScene2.TabIndex = 42;
            lblPercentScene2.Text = "%";
            lblPercentScene2.TextAlign = ContentAlignment.MiddleLeft;

            // lblPercentScene3
            lblPercentScene3.AutoSize = true;
            lblPercentScene3.BackColor = Color.FromArgb(255, 255, 255);
            lblPercentScene3.Dock = DockStyle.Fill;
            lblPercentScene3.Font = new Font("Verdana", 8F);
            lblPercentScene3.ForeColor = Color.FromArgb(75, 75, 75);
            lblPercentScene3.Location = new Point(126, 84);
            lblPercentScene3.Name = "lblPercentScene3";
            lblPercentScene3.Size = new Size(35, 27);
            lblPercentScene3.TabIndex = 43;
            lblPercentScene3.Text = "%";
            lblPercentScene3.TextAlign = ContentAlignment.MiddleLeft;

            // lblPercentScene4
            lblPercentScene4.AutoSize = true;
            lblPercentScene4.BackColor = Color.FromArgb(255, 255, 255);
            lblPercentScene4.Dock = DockStyle.Fill;
            lblPercentScene4.Font = new Font("Verdana", 8F);
            lblPercentScene4.ForeColor = Color.FromArgb(75, 75, 75);
            lblPercentScene4.Location = new Point(126, 111);
            lblPercentScene4.Name = "lblPercentScene4";
            lblPercentScene4.Size = new Size(35, 27);
            lblPercentScene4.TabIndex = 44;
            lblPercentScene4.Text = "%";
            lblPercentScene4.TextAlign = ContentAlignment.MiddleLeft;

            // lblPercentScene5
            lblPercentScene5.AutoSize = true;
            lblPercentScene5.BackColor = Color.FromArgb(255, 255, 255);
            lblPercentScene5.Dock = DockStyle.Fill;
            lblPercentScene5.Font = new Font("Verdana", 8F);
            lblPercentScene5.ForeColor = Color.FromArgb(75, 75, 75);
            lblPercentScene5.Location = new Point(290, 30);
            lblPercentScene5.Name = "lblPercentScene5";
            lblPercentScene5.Size = new Size(35, 27);
            lblPercentScene5.TabIndex = 45;
            lblPercentScene5.Text = "%";
            lblPercentScene5.TextAlign = ContentAlignment.MiddleLeft;

            // lblPercentScene6
            lblPercentScene6.AutoSize = true;
            lblPercentScene6.BackColor = Color.FromArgb(255, 255, 255);
            lblPercentScene6.Dock = DockStyle.Fill;
            lblPercentScene6.Font = new Font("Verdana", 8F);
            lblPercentScene6.ForeColor = Color.FromArgb(75, 75, 75);
            lblPercentScene6.Location = new Point(290, 57);
            lblPercentScene6.Name = "lblPercentScene6";
            lblPercentScene6.Size = new Size(35, 27);
            lblPercentScene6.TabIndex = 46;
            lblPercentScene6.Text = "%";
            lblPercentScene6.TextAlign = ContentAlignment.MiddleLeft;

            // lblPercentScene7
            lblPercentScene7.AutoSize = true;
            lblPercentScene7.BackColor = Color.FromArgb(255, 255, 255);
            lblPercentScene7.Dock = DockStyle.Fill;
            lblPercentScene7.Font = new Font("Verdana", 8F);
            lblPercentScene7.ForeColor = Color.FromArgb(75, 75, 75);
            lblPercentScene7.Location = new Point(290, 84);
            lblPercentScene7.Name = "lblPercentScene7";
            lblPercentScene7.Size = new Size(35, 27);
            lblPercentScene7.TabIndex = 47;
            lblPercentScene7.Text = "%";
            lblPercentScene7.TextAlign = ContentAlignment.MiddleLeft;

            // lblPercentScene8
            lblPercentScene8.AutoSize = true;
            lblPercentScene8.BackColor = Color.FromArgb(255, 255, 255);
            lblPercentScene8.Dock = DockStyle.Fill;
            lblPercentScene8.Font = new Font("Verdana", 8F);
            lblPercentScene8.ForeColor = Color.FromArgb(75, 75, 75);
            lblPercentScene8.Location = new Point(290, 111);
            lblPercentScene8.Name = "lblPercentScene8";
            lblPercentScene8.Size = new Size(35, 27);
            lblPercentScene8.TabIndex = 48;
            lblPercentScene8.Text = "%";
            lblPercentScene8.TextAlign = ContentAlignment.MiddleLeft;

            // lblPercentScene9
            lblPercentScene9.AutoSize = true;
            lblPercentScene9.BackColor = Color.FromArgb(255, 255, 255);
            lblPercentScene9.Dock = DockStyle.Fill;
            lblPercentScene9.Font = new Font("Verdana", 8F);
            lblPercentScene9.ForeColor = Color.FromArgb(75, 75, 75);
            lblPercentScene9.Location = new Point(454, 30);
            lblPercentScene9.Name = "lblPercentScene9";
            lblPercentScene9.Size = new Size(41, 27);
            lblPercentScene9.TabIndex = 49;
            lblPercentScene9.Text = "%";
            lblPercentScene9.TextAlign = ContentAlignment.MiddleLeft;

            // lblPercentScene10
            lblPercentScene10.AutoSize = true;
            lblPercentScene10.BackColor = Color.FromArgb(255, 255, 255);
            lblPercentScene10.Dock = DockStyle.Fill;
            lblPercentScene10.Font = new Font("Verdana", 8F);
            lblPercentScene10.ForeColor = Color.FromArgb(75, 75, 75);
            lblPercentScene10.Location = new Point(454, 57);
            lblPercentScene10.Name = "lblPercentScene10";
            lblPercentScene10.Size = new Size(41, 27);
            lblPercentScene10.TabIndex = 50;
            lblPercentScene10.Text = "%";
            lblPercentScene10.TextAlign = ContentAlignment.MiddleLeft;

            // lblPercentScene11
            lblPercentScene11.AutoSize = true;
            lblPercentScene11.BackColor = Color.FromArgb(255, 255, 255);
            lblPercentScene11.Dock = DockStyle.Fill;
            lblPercentScene11.Font = new Font("Verdana", 8F);
            lblPercentScene11.ForeColor = Color.FromArgb(75, 75, 75);
            lblPercentScene11.Location = new Point(454, 84);
            lblPercentScene11.Name = "lblPercentScene11";
            lblPercentScene11.Size = new Size(41, 27);
            lblPercentScene11.TabIndex = 51;
            lblPercentScene11.Text = "%";
            lblPercentScene11.TextAlign = ContentAlignment.MiddleLeft;

            // lblPercentScene12
            lblPercentScene12.AutoSize = true;
            lblPercentScene12.BackColor = Color.FromArgb(255, 255, 255);
            lblPercentScene12.Dock = DockStyle.Fill;
            lblPercentScene12.Font = new Font("Verdana", 8F);
            lblPercentScene12.ForeColor = Color.FromArgb(75, 75, 75);
            lblPercentScene12.Location = new Point(454, 111);
            lblPercentScene12.Name = "lblPercentScene12";
            lblPercentScene12.Size = new Size(41, 27);
            lblPercentScene12.TabIndex = 52;
            lblPercentScene12.Text = "%";
            lblPercentScene12.TextAlign = ContentAlignment.MiddleLeft;

            // nudScene2
            nudScene2.BackColor = Color.White;
            nudScene2.Dock = DockStyle.Fill;
            nudScene2.Location = new Point(78, 60);
            nudScene2.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            nudScene2.Name = "nudScene2";
            nudScene2.Size = new Size(42, 20);
            nudScene2.TabIndex = 55;
            nudScene2.WidgetStatus = BorderStatus.Valid;
            nudScene2.ValueChanged += SceneValueChanged;

            // nudScene1
            nudScene1.BackColor = Color.White;
            nudScene1.Dock = DockStyle.Fill;
            nudScene1.Location = new Point(78, 33);
            nudScene1.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            nudScene1.Name = "nudScene1";
            nudScene1.Size = new Size(42, 20);
            nudScene1.TabIndex = 54;
            nudScene1.WidgetStatus = BorderStatus.Valid;
            nudScene1.ValueChanged += SceneValueChanged;

            // nudScene3
            nudScene3.BackColor = Color.White;
            nudScene3.Dock = DockStyle.Fill;
            nudScene3.Location = new Point(78, 87);
            nudScene3.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            nudScene3.Name = "nudScene3";
            nudScene3.Size = new Size(42, 20);
            nudScene3.TabIndex = 56;
            nudScene3.WidgetStatus = BorderStatus.Valid;
            nudScene3.ValueChanged += SceneValueChanged;

            // nudScene4
            nudScene4.BackColor = Color.White;
            nudScene4.Dock = DockStyle.Fill;
            nudScene4.Location = new Point(78, 114);
            nudScene4.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            nudScene4.Name = "nudScene4";
            nudScene4.Size = new Size(42, 20);
            nudScene4.TabIndex = 57;
            nudScene4.WidgetStatus = BorderStatus.Valid;
            nudScene4.ValueChanged += SceneValueChanged;

            // nudScene5
            nudScene5.BackColor = Color.White;
            nudScene5.Dock = DockStyle.Fill;
            nudScene5.Location = new Point(242, 33);
            nudScene5.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            nudScene5.Name = "nudScene5";
            nudScene5.Size = new Size(42, 20);
            nudScene5.TabIndex = 58;
            nudScene5.WidgetStatus = BorderStatus.Valid;
            nudScene5.ValueChanged += SceneValueChanged;

            // nudScene6
            nudScene6.BackColor = Color.White;
            nudScene6.Dock = DockStyle.Fill;
            nudScene6.Location = new Point(242, 60);
            nudScene6.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            nudScene6.Name = "nudScene6";
            nudScene6.Size = new Size(42, 20);
            nudScene6.TabIndex = 59;
            nudScene6.WidgetStatus = BorderStatus.Valid;
            nudScene6.ValueChanged += SceneValueChanged;

            // nudScene7
            nudScene7.BackColor = Color.White;
            nudScene7.Dock = DockStyle.Fill;
            nudScene7.Location = new Point(242, 87);
            nudScene7.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            nudScene7.Name = "nudScene7";
            nudScene7.Size = new Size(42, 20);
            nudScene7.TabIndex = 60;
            nudScene7.WidgetStatus = BorderStatus.Valid;
            nudScene7.ValueChanged += SceneValueChanged;

            // nudScene8
            nudScene8.BackColor = Color.White;
            nudScene8.Dock = DockStyle.Fill;
            nudScene8.Location = new Point(242, 114);
            nudScene8.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            nudScene8.Name = "nudScene8";
            nudScene8.Size = new Size(42, 20);
            nudScene8.TabIndex = 61;
            nudScene8.WidgetStatus = BorderStatus.Valid;
            nudScene8.ValueChanged += SceneValueChanged;

            // nudScene9
            nudScene9.BackColor = Color.White;
            nudScene9.Dock = DockStyle.Fill;
            nudScene9.Location = new Point(406, 33);
            nudScene9.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            nudScene9.Name = "nudScene9";
            nudScene9.Size = new Size(42, 20);
            nudScene9.TabIndex = 62;
            nudScene9.WidgetStatus = BorderStatus.Valid;
            nudScene9.ValueChanged += SceneValueChanged;

            // nudScene10
            nudScene10.BackColor = Color.White;
            nudScene10.Dock = DockStyle.Fill;
            nudScene10.Location = new Point(406, 60);
            nudScene10.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            nudScene10.Name = "nudScene10";
            nudScene10.Size = new Size(42, 20);
            nudScene10.TabIndex = 63;
            nudScene10.WidgetStatus = BorderStatus.Valid;
            nudScene10.ValueChanged += SceneValueChanged;

            // nudScene11
            nudScene11.BackColor = Color.White;
            nudScene11.Dock = DockStyle.Fill;
            nudScene11.Location = new Point(406, 87);
            nudScene11.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            nudScene11.Name = "nudScene11";
            nudScene11.Size = new Size(42, 20);
            nudScene11.TabIndex = 64;
            nudScene11.WidgetStatus = BorderStatus.Valid;
            nudScene11.ValueChanged += SceneValueChanged;

            // cbScene0KeepLastDimLevel
            cbScene0KeepLastDimLevel.Checked = false;
            cbScene0KeepLastDimLevel.ChildTag = null;
            tlpGroups.SetColumnSpan(cbScene0KeepLastDimLevel, 4);
            cbScene0KeepLastDimLevel.Dock = DockStyle.Fill;
            cbScene0KeepLastDimLevel.Font = new Font("Verdana", 8F);
            cbScene0KeepLastDimLevel.LabelText = "Keep last defined dim-level";
            cbScene0KeepLastDimLevel.Location = new Point(167, 3);
            cbScene0KeepLastDimLevel.Name = "cbScene0KeepLastDimLevel";
            cbScene0KeepLastDimLevel.ParentTag = null;
            cbScene0KeepLastDimLevel.Size = new Size(233, 24);
            cbScene0KeepLastDimLevel.TabIndex = 65;
            cbScene0KeepLastDimLevel.WidgetStatus = BorderStatus.Valid;
            cbScene0KeepLastDimLevel.CheckChangedEvent += Scene0DoNothingCheckChangedEvent;

            // lblPercentScene0
            lblPercentScene0.AutoSize = true;
            lblPercentScene0.BackColor = Color.FromArgb(255, 255, 255);
            lblPercentScene0.Dock = DockStyle.Fill;
            lblPercentScene0.Font = new Font("Verdana", 8F);
            lblPercentScene0.ForeColor = Color.FromArgb(75, 75, 75);
            lblPercentScene0.Location = new Point(126, 0);
            lblPercentScene0.Name = "lblPercentScene0";
            lblPercentScene0.Size = new Size(35, 30);
            lblPercentScene0.TabIndex = 66;
            lblPercentScene0.Text = "%";
            lblPercentScene0.TextAlign = ContentAlignment.MiddleLeft;

            // nudScene0
            nudScene0.BackColor = Color.White;
            nudScene0.Location = new Point(78, 6);
            nudScene0.Margin = new Padding(3, 6, 3, 3);
            nudScene0.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            nudScene0.Name = "nudScene0";
            nudScene0.Size = new Size(42, 20);
            nudScene0.TabIndex = 53;
            nudScene0.WidgetStatus = BorderStatus.Valid;
            nudScene0.ValueChanged += SceneValueChanged;

            // enabledCheckBox
            enabledCheckBox.Checked = false;
            enabledCheckBox.ChildTag = null;
            enabledCheckBox.Dock = DockStyle.Fill;
            enabledCheckBox.Font = new Font("Verdana", 8F);
            enabledCheckBox.LabelText = "Enabled";
            enabledCheckBox.Location = new Point(3, 3);
            enabledCheckBox.Name = "enabledCheckBox";
            enabledCheckBox.ParentTag = null;
            enabledCheckBox.Size = new Size(154, 21);
            enabledCheckBox.TabIndex = 22;
            enabledCheckBox.WidgetStatus = BorderStatus.Valid;
            enabledCheckBox.CheckChangedEvent += EnabledValueChanged;

            // overrideCheckBox
            overrideCheckBox.Checked = false;
            overrideCheckBox.ChildTag = null;
            overrideCheckBox.Dock = DockStyle.Fill;
            overrideCheckBox.Font = new Font("Verdana", 8F);
            overrideCheckBox.LabelText = "Override";
            overrideCheckBox.Location = new Point(3, 30);
            overrideCheckBox.Name = "overrideCheckBox";
            overrideCheckBox.ParentTag = null;
            overrideCheckBox.Size = new Size(154, 21);
            overrideCheckBox.TabIndex = 23;
            overrideCheckBox.WidgetStatus = BorderStatus.Valid;
            overrideCheckBox.CheckChangedEvent += OverrideValueChanged;

            // lblPowerOnLevel
            lblPowerOnLevel.AutoSize = true;
            lblPowerOnLevel.BackColor = Color.FromArgb(255, 255, 255);
            lblPowerOnLevel.Dock = DockStyle.Fill;
            lblPowerOnLevel.Font = new Font("Verdana", 8F);
            lblPowerOnLevel.ForeColor = Color.FromArgb(75, 75, 75);
            lblPowerOnLevel.Location = new Point(3, 195);
            lblPowerOnLevel.Name = "lblPowerOnLevel";
            lblPowerOnLevel.Size = new Size(154, 40);
            lblPowerOnLevel.TabIndex = 3;
            lblPowerOnLevel.Text = "Power on level:";
            lblPowerOnLevel.TextAlign = ContentAlignment.MiddleLeft;

            // lblFallbackDetectionTime
            lblFallbackDetectionTime.AutoSize = true;
            lblFallbackDetectionTime.BackColor = Color.FromArgb(255, 255, 255);
            lblFallbackDetectionTime.Dock = DockStyle.Fill;
            lblFallbackDetectionTime.Font = new Font("Verdana", 8F);
            lblFallbackDetectionTime.ForeColor = Color.FromArgb(75, 75, 75);
            lblFallbackDetectionTime.Location = new Point(3, 155);
            lblFallbackDetectionTime.Name = "lblFallbackDetectionTime";
            lblFallbackDetectionTime.Size = new Size(154, 40);
            lblFallbackDetectionTime.TabIndex = 2;
            lblFallbackDetectionTime.Text = "Fallback detection time:";
            lblFallbackDetectionTime.TextAlign = ContentAlignment.MiddleLeft;

            // lblFastFadeTime
            lblFastFadeTime.AutoSize = true;
            lblFastFadeTime.BackColor = Color.FromArgb(255, 255, 255);
            lblFastFadeTime.Dock = DockStyle.Fill;
            lblFastFadeTime.Font = new Font("Verdana", 8F);
            lblFastFadeTime.ForeColor = Color.FromArgb(75, 75, 75);
            lblFastFadeTime.Location = new Point(3, 118);
            lblFastFadeTime.Name = "lblFastFadeTime";
            lblFastFadeTime.Size = new Size(154, 27);
            lblFastFadeTime.TabIndex = 8;
            lblFastFadeTime.Text = "Fast fade time:";
            lblFastFadeTime.TextAlign = ContentAlignment.MiddleLeft;

            // lblFadeTime
            lblFadeTime.AutoSize = true;
            lblFadeTime.BackColor = Color.FromArgb(255, 255, 255);
            lblFadeTime.Dock = DockStyle.Fill;
            lblFadeTime.Font = new Font("Verdana", 8F);
            lblFadeTime.ForeColor = Color.FromArgb(75, 75, 75);
            lblFadeTime.Location = new Point(3, 91);
            lblFadeTime.Name = "lblFadeTime";
            lblFadeTime.Size = new Size(154, 27);
            lblFadeTime.TabIndex = 0;
            lblFadeTime.Text = "Fade time:";
            lblFadeTime.TextAlign = ContentAlignment.MiddleLeft;

            // cboFastFadeTime
            cboFastFadeTime.BackColor = Color.White;
            cboFastFadeTime.Dock = DockStyle.Fill;
            cboFastFadeTime.DropDownStyle = ComboBoxStyle.DropDownList;
            cboFastFadeTime.Font = new Font("Verdana", 8F);
            cboFastFadeTime.ForeColor = Color.FromArgb(25, 25, 25);
            cboFastFadeTime.FormattingEnabled = true;
            cboFastFadeTime.Items.AddRange(new object[] { "Occupancy sensor", "Photocell" });
            cboFastFadeTime.Location = new Point(172, 121);
            cboFastFadeTime.Margin = new Padding(12, 3, 3, 3);
            cboFastFadeTime.Name = "cboFastFadeTime";
            cboFastFadeTime.Size = new Size(85, 21);
            cboFastFadeTime.TabIndex = 25;
            cboFastFadeTime.WidgetStatus = BorderStatus.Valid;
            cboFastFadeTime.SelectedIndexChanged += FastFadeTimeValueChanged;

            // cboFadeTime
            cboFadeTime.BackColor = Color.White;
            cboFadeTime.Dock = DockStyle.Fill;
            cboFadeTime.DropDownStyle = ComboBoxStyle.DropDownList;
            cboFadeTime.Font = new Font("Verdana", 8F);
            cboFadeTime.ForeColor = Color.FromArgb(25, 25, 25);
            cboFadeTime.FormattingEnabled = true;
            cboFadeTime.Items.AddRange(new object[] { "Occupancy sensor", "Photocell" });
            cboFadeTime.Location = new Point(172, 94);
            cboFadeTime.Margin = new Padding(12, 3, 3, 3);
            cboFadeTime.Name = "cboFadeTime";
            cboFadeTime.Size = new Size(85, 21);
            cboFadeTime.TabIndex = 24;
            cboFadeTime.WidgetStatus = BorderStatus.Valid;
            cboFadeTime.SelectedIndexChanged += FadeTimeValueChanged;

            // slFallbackDetectionTime
            slFallbackDetectionTime.BackColor = Color.FromArgb(255, 255, 255);
            tlpMain.SetColumnSpan(slFallbackDetectionTime, 4);
            slFallbackDetectionTime.Dock = DockStyle.Fill;
            slFallbackDetectionTime.Location = new Point(163, 158);
            slFallbackDetectionTime.Name = "slFallbackDetectionTime";
            slFallbackDetectionTime.Size = new Size(547, 34);
            slFallbackDetectionTime.TabIndex = 26;
            slFallbackDetectionTime.Unit = "min";
            slFallbackDetectionTime.WidgetStatus = BorderStatus.Valid;
            slFallbackDetectionTime.ValueChangedEvent += FallbackDetectionTimeValueChangedEvent;

            // slPowerOnLevel
            slPowerOnLevel.BackColor = Color.FromArgb(255, 255, 255);
            tlpMain.SetColumnSpan(slPowerOnLevel, 4);
            slPowerOnLevel.Dock = DockStyle.Fill;
            slPowerOnLevel.Location = new Point(163, 198);
            slPowerOnLevel.Name = "slPowerOnLevel";
            slPowerOnLevel.Size = new Size(547, 34);
            slPowerOnLevel.TabIndex = 27;
            slPowerOnLevel.Unit = "%";
            slPowerOnLevel.WidgetStatus = BorderStatus.Valid;
            slPowerOnLevel.ValueChangedEvent += PowerOnLevelValueChangedEvent;

            // lblFadeTimeValue
            lblFadeTimeValue.AutoSize = true;
            lblFadeTimeValue.BackColor = Color.FromArgb(255, 255, 255);
            lblFadeTimeValue.Dock = DockStyle.Fill;
            lblFadeTimeValue.Font = new Font("Verdana", 8F);
            lblFadeTimeValue.ForeColor = Color.FromArgb(75, 75, 75);
            lblFadeTimeValue.Location = new Point(263, 91);
            lblFadeTimeValue.Name = "lblFadeTimeValue";
            lblFadeTimeValue.Size = new Size(94, 27);
            lblFadeTimeValue.TabIndex = 28;
            lblFadeTimeValue.Text = "FTValue";
            lblFadeTimeValue.TextAlign = ContentAlignment.MiddleLeft;

            // lblFastFadeTimeValue
            lblFastFadeTimeValue.AutoSize = true;
            lblFastFadeTimeValue.BackColor = Color.FromArgb(255, 255, 255);
            lblFastFadeTimeValue.Dock = DockStyle.Fill;
            lblFastFadeTimeValue.Font = new Font("Verdana", 8F);
            lblFastFadeTimeValue.ForeColor = Color.FromArgb(75, 75, 75);
            lblFastFadeTimeValue.Location = new Point(263, 118);
            lblFastFadeTimeValue.Name = "lblFastFadeTimeValue";
            lblFastFadeTimeValue.Size = new Size(94, 27);
            lblFastFadeTimeValue.TabIndex = 29;
            lblFastFadeTimeValue.Text = "FastFTValue";
            lblFastFadeTimeValue.TextAlign = ContentAlignment.MiddleLeft;

            // lblOverrideNote
            lblOverrideNote.AutoSize = true;
            lblOverrideNote.BackColor = Color.FromArgb(255, 255, 255);
            lblOverrideNote.Dock = DockStyle.Fill;
            lblOverrideNote.Font = new Font("Verdana", 8F);
            lblOverrideNote.ForeColor = Color.FromArgb(75, 75, 75);
            lblOverrideNote.Location = new Point(23, 0);
            lblOverrideNote.Name = "lblOverrideNote";
            lblOverrideNote.Size = new Size(478, 21);
            lblOverrideNote.TabIndex = 1;
            lblOverrideNote.Text = "Override is handled through the Dimming Interface feature";
            lblOverrideNote.TextAlign = ContentAlignment.MiddleLeft;
            lblOverrideNote.Visible = false;

            // ZentevikCodedMainsControl
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(tlpMain);
            Name = "ZentevikCodedMainsControl";
            Size = new Size(713, 414);
            tlpMain.ResumeLayout(false);
            tlpMain.PerformLayout();
            tlpOverrideNote.ResumeLayout(false);
            tlpOverrideNote.PerformLayout();
            ((ISupportInitialize)pictureBoxOverrideNote).EndInit();
            grpScenes.ResumeLayout(false);
            tlpGroups.ResumeLayout(false);
            tlpGroups.PerformLayout();
            ((ISupportInitialize)nudScene12).EndInit();
            ((ISupportInitialize)nudScene2).EndInit();
            ((ISupportInitialize)nudScene1).EndInit();
            ((ISupportInitialize)nudScene3).EndInit();
            ((ISupportInitialize)nudScene4).EndInit();
            ((ISupportInitialize)nudScene5).EndInit();
            ((ISupportInitialize)nudScene6).EndInit();
            ((ISupportInitialize)nudScene7).EndInit();
            ((ISupportInitialize)nudScene8).EndInit();
            ((ISupportInitialize)nudScene9).EndInit();
            ((ISupportInitialize)nudScene10).EndInit();
            ((ISupportInitialize)nudScene11).EndInit();
            ((ISupportInitialize)nudScene0).EndInit();
            ResumeLayout(false);
        }
        #endregion
        #region EventHandlers

        /// <summary>
        /// Checkbox handlers forward directly to the guarded raisers with no extra state changes.
        /// </summary>
        private void EnabledValueChanged(object sender, EventArgs e) => OnEnabledChanged();
        private void OverrideValueChanged(object sender, EventArgs e) => OnOverrideChanged();

        /// <summary>
        /// Order matters: the seconds label is refreshed and fast-fade enablement recomputed before
        /// subscribers are told, so they observe the updated UI.
        /// </summary>
        private void FadeTimeValueChanged(object sender, EventArgs e)
        {
            SynchronizeFadeTimeLabel();
            ExecuteUpdates();
            OnChangedFadeTime();
        }

        /// <summary>
        /// Only the label needs refreshing here, since nothing else depends on the fast fade time.
        /// </summary>
        private void FastFadeTimeValueChanged(object sender, EventArgs e)
        {
            SynchronizeFastFadeTimesLabel();
            OnChangedFastFadeTime();
        }

        private void SynchronizeFadeTimeLabel()
        {
            // The label is looked up by the combo position, not the bound key. E.g. with three
            // entries and the third selected, _fadeTimeSeconds[2] is shown. A map that is null,
            // empty or shorter than the selected position gives an empty label.
            if ((_fadeTimeSeconds == null) || (_fadeTimeSeconds.Count == 0) || (cboFadeTime.SelectedIndex > (_fadeTimeSeconds.Count - 1)))
            {
                lblFadeTimeValue.Text = string.Empty;
            }
            else
            {
                lblFadeTimeValue.Text = _fadeTimeSeconds[cboFadeTime.SelectedIndex];
            }
        }

        private void SynchronizeFastFadeTimesLabel()
        {
            // Same position-based lookup as SynchronizeFadeTimeLabel. The field starts as an empty
            // dictionary, so before configuration the label is cleared.
            if ((_fastFadeTimeSeconds.Count == 0) || (cboFastFadeTime.SelectedIndex > (_fastFadeTimeSeconds.Count - 1)))
            {
                lblFastFadeTimeValue.Text = string.Empty;
            }
            else
            {
                lblFastFadeTimeValue.Text = _fastFadeTimeSeconds[cboFastFadeTime.SelectedIndex];
            }
        }

        /// <summary>
        /// Slider handlers only raise the matching public event; slider values are read back
        /// through the getters on demand.
        /// </summary>
        private void FallbackDetectionTimeValueChangedEvent(object sender, EventArgs e) => OnChangedFallbackDetectionTime();
        private void PowerOnLevelValueChangedEvent(object sender, EventArgs e) => OnChangedPowerOnLevel();

        /// <summary>
        /// Shared by all thirteen spinners; the sender's Name, e.g. "nudScene5", tells subscribers
        /// which scene changed. A sender of another type raises nothing.
        /// </summary>
        private void SceneValueChanged(object sender, EventArgs e)
        {
            var sceneSpinner = sender as ZentevikNumericUpDown;

            if (sceneSpinner == null)
            {
                return;
            }

            OnChangedScenes(new PropertyEventArgs(sceneSpinner.Name));
        }

        private void Scene0DoNothingCheckChangedEvent(object sender, EventArgs e)
        {
            // Disables the spinner while the box is ticked, matching the rule ExecuteUpdates
            // applies through the Scene0 getter.
            nudScene0.Enabled = !cbScene0KeepLastDimLevel.Checked;
            // Feeds the tick back through the Scene0 setter: ticked writes 255, which re-ticks the
            // box; unticked writes the spinner's current value, which also keeps _scene0 in step.
            Scene0 = cbScene0KeepLastDimLevel.Checked ? MASK : (byte)nudScene0.Value;
            // Raised even when the spinner value did not change, because the checkbox alone
            // changes what Scene0 reports, e.g. from 40 to 255.
            OnChangedScenes(new PropertyEventArgs(nudScene0.Name));
        }
        #endregion
        #endregion
    }
}
