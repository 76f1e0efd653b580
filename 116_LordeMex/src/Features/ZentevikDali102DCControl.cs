/*
 * Presents two parallel sets of editors for lighting settings: levels, fades, operating mode,
 * short address, scenes and gear groups. Each set has its own sliders, combo boxes, numeric
 * up-downs and group check boxes, and no state is shared between the sets. The constructor runs
 * InitializeComponent and then wraps each editor or group box in a ZentevikStatusDecorator, which
 * holds that editor's status message. Every public accessor first calls CheckDisposedStatus.
 * Getters read straight from the widget or decorator. Setters compare the new value with a cached
 * backing field, and only when it differs do they hand the widget update to
 * Threading.ExecuteAction along with this control. Power-on and system-failure levels use 255 as a
 * sentinel that ticks a check box instead of moving a slider.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

using FeatureGenerics;

using Languages;

using Utility;


namespace LordeMex.Features
{
    public partial class ZentevikDali102DCControl : UserControl
    {

        #region Constants

        /// <summary>
        /// Sentinel level 255. The PowerOnLevel and SystemFailureLevel getters, in both sets,
        /// return it when their check box is ticked. Their setters tick the box when given it,
        /// instead of moving the slider. A slider sitting at 255 with the box clear also reads back
        /// as 255, so the getter's result alone does not show which case produced it.
        /// </summary>
        private const byte MASK = 0xFF;

        #endregion Constants

        #region Fields

        //Status decorators
        private readonly ZentevikStatusDecorator _decoratorPowerOnLevel;
        /// <summary>
        /// Decorators for the first set, each built in the constructor around the editor its name
        /// refers to. For the level properties shown, the decorator is where the status message
        /// actually lives, so the message getters read it from here rather than from the cached
        /// string fields.
        /// </summary>
        private readonly ZentevikStatusDecorator _decoratorSystemFailureLevel;
        private readonly ZentevikStatusDecorator _decoratorMinLevel;
        private readonly ZentevikStatusDecorator _decoratorMaxLevel;
        private readonly ZentevikStatusDecorator _decoratorFadeTime;
        private readonly ZentevikStatusDecorator _decoratorFadeRate;
        private readonly ZentevikStatusDecorator _decoratorExtendedFadeTimeBase;
        private readonly ZentevikStatusDecorator _decoratorExtendedFadeTimeMultiplier;
        private readonly ZentevikStatusDecorator _decoratorOperatingMode;

        /// <summary>
        /// These decorators wrap whole group boxes (grpScenes and grpGearGroups) rather than single
        /// editors, so one status message covers each box as a whole.
        /// </summary>
        private readonly ZentevikStatusDecorator _decoratorShortAddress;
        private readonly ZentevikStatusDecorator _decoratorScenes;
        private readonly ZentevikStatusDecorator _decoratorGearGroups;


        // SECOND

        private readonly ZentevikStatusDecorator _decoratorPowerOnLevel_2;
        /// <summary>
        /// Second-set decorators, mirroring the first set over the controls whose names end in 2.
        /// The power-on decorator wraps slPowerOnSlider2, whose name breaks the pattern of its
        /// neighbours.
        /// </summary>
        private readonly ZentevikStatusDecorator _decoratorSystemFailureLevel_2;
        private readonly ZentevikStatusDecorator _decoratorMinLevel_2;
        private readonly ZentevikStatusDecorator _decoratorMaxLevel_2;
        private readonly ZentevikStatusDecorator _decoratorFadeTime_2;
        private readonly ZentevikStatusDecorator _decoratorFadeRate_2;
        private readonly ZentevikStatusDecorator _decoratorExtendedFadeTimeBase_2;
        private readonly ZentevikStatusDecorator _decoratorExtendedFadeTimeMultiplier_2;
        private readonly ZentevikStatusDecorator _decoratorOperatingMode_2;

        private readonly ZentevikStatusDecorator _decoratorShortAddress_2;
        private readonly ZentevikStatusDecorator _decoratorScenes_2;
        private readonly ZentevikStatusDecorator _decoratorGearGroups_2;



        //Fields, properties
        private bool _holdEvents;

        /// <summary>
        /// Last non-255 value the PowerOnLevel setter pushed to slPowerOnLevel. The getter never
        /// reads it and uses the slider instead. Because it starts at 0, assigning 0 before any
        /// other value does not touch the slider, which keeps whatever value InitializeComponent
        /// gave it.
        /// </summary>
        private int _powerOnLevel;

        /// <summary>
        /// Range caches for slPowerOnLevel. They are compared in the setters but never returned,
        /// since the getters read the slider's live Maximum and Minimum.
        /// </summary>
        private int _powerOnLevelMax;

        private int _powerOnLevelMin;

        /// <summary>
        /// Cached status for the first power-on slider. It starts at the enum's zero value, so
        /// assigning that value first is not forwarded to the widget.
        /// </summary>
        private BorderStatus _powerOnLevelStatus;

        /// <summary>
        /// Cached message, null until first set. Assigning null first is therefore skipped and
        /// never reaches the decorator.
        /// </summary>
        private string _powerOnLevelStatusMessage;

        /// <summary>
        /// Second-set power-on caches. They follow the same compare-then-push rule against
        /// slPowerOnSlider2 and _decoratorPowerOnLevel_2.
        /// </summary>
        private int _powerOnLevel2;

        private int _powerOnLevelMax2;

        private int _powerOnLevelMin2;

        private BorderStatus _powerOnLevelStatus2;

        private string _powerOnLevelStatusMessage2;

        /// <summary>
        /// System-failure caches for the first set. They behave like the power-on ones, including
        /// the 255 write that leaves _systemFailureLevel unchanged.
        /// </summary>
        private int _systemFailureLevel;

        private int _systemFailureLevelMax;

        private int _systemFailureLevelMin;

        private BorderStatus _systemFailureLevelStatus;

        private string _systemFailureLevelStatusMessage;

        /// <summary>
        /// Second-set system-failure caches, used against slSystemFailureLevel2 and its decorator.
        /// </summary>
        private int _systemFailureLevel2;

        private int _systemFailureLevelMax2;

        private int _systemFailureLevelMin2;

        private BorderStatus _systemFailureLevelStatus2;

        private string _systemFailureLevelStatusMessage2;

        /// <summary>
        /// Max-level caches. Unlike the power-on and system-failure values, this level has no check
        /// box and no 255 sentinel.
        /// </summary>
        private int _maxLevel;

        private int _maxLevelMax;

        private int _maxLevelMin;

        private int _maxLevelminInner;

        private BorderStatus _maxLevelStatus;

        private string _maxLevelStatusMessage;

        /// <summary>
        /// Second-set max-level caches, paired with slMaxLevel2.
        /// </summary>
        private int _maxLevel2;

        private int _maxLevelMax2;

        private int _maxLevelMin2;

        private int _maxLevelminInner2;

        private BorderStatus _maxLevelStatus2;

        private string _maxLevelStatusMessage2;

        /// <summary>
        /// Min-level caches for the first set, with the same zero and null starting values as the
        /// other caches.
        /// </summary>
        private int _minLevel;

        private int _minLevelMax;

        private int _minLevelMaxInner;

        private int _minLevelMin;

        private BorderStatus _minLevelStatus;

        private string _minLevelStatusMessage;

        private int _minLevel2;

        private int _minLevelMax2;

        private int _minLevelMaxInner2;

        private int _minLevelMin2;

        private BorderStatus _minLevelStatus2;

        private string _minLevelStatusMessage2;


        /// <summary>
        /// Operating-mode caches. The maximum is held as a decimal, unlike the int range fields
        /// above, and no minimum field exists for this value.
        /// </summary>
        private int _operatingMode;

        private decimal _operatingModeMax;

        private BorderStatus _operatingModeStatus;

        private string _operatingModeStatusMessage;

        /// <summary>
        /// Second-set operating-mode caches, with the same decimal maximum.
        /// </summary>
        private int _operatingMode2;

        private decimal _operatingModeMax2;

        private BorderStatus _operatingModeStatus2;

        private string _operatingModeStatusMessage2;


        /// <summary>
        /// Short-address caches, laid out like the operating-mode ones: an int value, a decimal
        /// maximum, a status and a message.
        /// </summary>
        private int _shortAddress;

        private decimal _shortAddressMax;

        private BorderStatus _shortAddressStatus;

        private string _shortAddressStatusMessage;


        private int _shortAddress2;

        private decimal _shortAddressMax2;

        private BorderStatus _shortAddressStatus2;

        private string _shortAddressStatusMessage2;

        /// <summary>
        /// Fade rate, fade time and the two extended-fade values keep only a value, a status and a
        /// message. They have no range caches, and their editors are combo boxes.
        /// </summary>
        private int _fadeRate;

        private BorderStatus _fadeRateStatus;

        private string _fadeRateStatusMessage;

        private int _fadeRate2;

        private BorderStatus _fadeRateStatus2;

        private string _fadeRateStatusMessage2;

        private int _fadeTime;

        private BorderStatus _fadeTimeStatus;

        private string _fadeTimeStatusMessage;

        private int _fadeTime2;

        private BorderStatus _fadeTimeStatus2;

        private string _fadeTimeStatusMessage2;

        private int _extendedFadeTimeBase;

        private BorderStatus _extendedFadeTimeBaseStatus;

        private string _extendedFadeTimeBaseStatusMessage;

        private int _extendedFadeTimeBase2;

        private BorderStatus _extendedFadeTimeBaseStatus2;

        private string _extendedFadeTimeBaseStatusMessage2;

        private int _extendedFadeTimeMultiplier;

        private BorderStatus _extendedFadeTimeMultiplierStatus;

        private string _extendedFadeTimeMultiplierStatusMessage;


        private int _extendedFadeTimeMultiplier2;

        private BorderStatus _extendedFadeTimeMultiplierStatus2;

        private string _extendedFadeTimeMultiplierStatusMessage2;

        /// <summary>
        /// One status and one message cover all sixteen scene values. Each scene is stored as a
        /// byte, so each holds 0 to 255.
        /// </summary>
        private BorderStatus _sceneStatus;

        private string _sceneStatusMessage;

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

        private byte _scene13;

        private byte _scene14;

        private byte _scene15;

        /// <summary>
        /// Second-set scene status, message and sixteen byte values.
        /// </summary>
        private BorderStatus _sceneStatus2;

        private string _sceneStatusMessage2;

        private byte _scene0_2;

        private byte _scene1_2;

        private byte _scene2_2;

        private byte _scene3_2;

        private byte _scene4_2;

        private byte _scene5_2;

        private byte _scene6_2;

        private byte _scene7_2;

        private byte _scene8_2;

        private byte _scene9_2;

        private byte _scene10_2;

        private byte _scene11_2;

        private byte _scene12_2;

        private byte _scene13_2;

        private byte _scene14_2;

        private byte _scene15_2;

        /// <summary>
        /// Sixteen gear-group membership flags that share a single status and message.
        /// </summary>
        private BorderStatus _groupStatus;

        private string _groupStatusMessage;

        private bool _group0;

        private bool _group1;

        private bool _group2;

        private bool _group3;

        private bool _group4;

        private bool _group5;

        private bool _group6;

        private bool _group7;

        private bool _group8;

        private bool _group9;

        private bool _group10;

        private bool _group11;

        private bool _group12;

        private bool _group13;

        private bool _group14;

        private bool _group15;

        /// <summary>
        /// Second-set group status, message and sixteen flags.
        /// </summary>
        private BorderStatus _groupStatus2;

        private string _groupStatusMessage2;

        private bool _group0_2;

        private bool _group1_2;

        private bool _group2_2;

        private bool _group3_2;

        private bool _group4_2;

        private bool _group5_2;

        private bool _group6_2;

        private bool _group7_2;

        private bool _group8_2;

        private bool _group9_2;

        private bool _group10_2;

        private bool _group11_2;

        private bool _group12_2;

        private bool _group13_2;

        private bool _group14_2;

        private bool _group15_2;

        //Controls
        private GroupBox groupBox1;
        /// <summary>
        /// Designer widgets for the first set, assigned by InitializeComponent. They must exist
        /// before the constructor builds the decorators around them.
        /// </summary>
        private TableLayoutPanel tlpMain;
        private ZentevikSlider slMaxLevel;
        private ZentevikSlider slMinLevel;
        private ZentevikSlider slSystemFailureLevel;
        private ZentevikLabel lblPowerOnLevel;
        private ZentevikLabel lblMinLevel;
        private ZentevikLabel lblSystemFailureLevel;
        private ZentevikLabel lblMaxLevel;
        private ZentevikSlider slPowerOnLevel;
        private ZentevikCheckBox chkPowerOnLevel;
        private ZentevikCheckBox chkSystemFailureLevel;
        private ZentevikComboBox cboFadeRate;
        private ZentevikLabel lblFadeTime;
        private ZentevikComboBox cboFadeTime;
        private ZentevikLabel lblOperatingMode;
        private ZentevikNumericUpDown nudOperatingMode;
        private ZentevikNumericUpDown nudShortAddress;
        private ZentevikGroupBox grpGearGroups;
        private TableLayoutPanel tlpScenes;
        private ZentevikCheckBox chkGroup7;
        private ZentevikCheckBox chkGroup3;
        private ZentevikCheckBox chkGroup0;
        private ZentevikCheckBox chkGroup4;
        private ZentevikCheckBox chkGroup8;
        private ZentevikCheckBox chkGroup1;
        private ZentevikCheckBox chkGroup12;
        private ZentevikCheckBox chkGroup5;
        private ZentevikCheckBox chkGroup9;
        private ZentevikCheckBox chkGroup13;
        private ZentevikCheckBox chkGroup2;
        private ZentevikCheckBox chkGroup6;
        private ZentevikCheckBox chkGroup10;
        private ZentevikCheckBox chkGroup14;
        private ZentevikCheckBox chkGroup15;
        private ZentevikCheckBox chkGroup11;
        private ZentevikGroupBox grpScenes;
        private TableLayoutPanel tlpGroups;
        private ZentevikNumericUpDown nudScene0;
        private ZentevikNumericUpDown nudScene1;
        private ZentevikNumericUpDown nudScene2;
        private ZentevikNumericUpDown nudScene4;
        private ZentevikNumericUpDown nudScene5;
        private ZentevikNumericUpDown nudScene6;
        private ZentevikNumericUpDown nudScene7;
        private ZentevikNumericUpDown nudScene8;
        private ZentevikNumericUpDown nudScene9;
        private ZentevikNumericUpDown nudScene10;
        private ZentevikNumericUpDown nudScene11;
        private ZentevikNumericUpDown nudScene12;
        private ZentevikNumericUpDown nudScene13;
        private ZentevikNumericUpDown nudScene14;
        private ZentevikNumericUpDown nudScene15;
        private ZentevikNumericUpDown nudScene3;
        private ZentevikComboBox cboExtendedFadeTimeMultiplier;
        private ZentevikComboBox cboExtendedFadeTimeBase;
        /// <summary>
        /// Designer widgets for the second set. The scene and group group boxes here are grpScenes2
        /// and grpGroups2.
        /// </summary>
        private GroupBox groupBox2;
        private TableLayoutPanel tableLayoutPanel1;
        private ZentevikSlider slMaxLevel2;
        private ZentevikSlider slMinLevel2;
        private ZentevikSlider slSystemFailureLevel2;
        private ZentevikLabel lblPowerOnLevel2;
        private ZentevikLabel lblMinLevel2;
        private ZentevikLabel lblSystemFailureLevel2;
        private ZentevikLabel lblMaxLevel2;
        private ZentevikSlider slPowerOnSlider2;
        private ZentevikCheckBox chkPowerOnLevel2;
        private ZentevikCheckBox chkSystemFailureLevel2;
        private ZentevikComboBox cboFadeRate2;
        private ZentevikLabel lblFadeTime2;
        private ZentevikComboBox cboFadeTime2;
        private ZentevikLabel lblOperatingMode2;
        private ZentevikNumericUpDown nudOperatingMode2;
        private ZentevikNumericUpDown nudShortAddress2;
        private ZentevikGroupBox grpGroups2;
        private TableLayoutPanel tableLayoutPanel2;
        private ZentevikCheckBox chkGroup7_2;
        private ZentevikCheckBox chkGroup3_2;
        private ZentevikCheckBox chkGroup0_2;
        private ZentevikCheckBox chkGroup4_2;
        private ZentevikCheckBox chkGroup8_2;
        private ZentevikCheckBox chkGroup1_2;
        private ZentevikCheckBox chkGroup12_2;
        private ZentevikCheckBox chkGroup5_2;
        private ZentevikCheckBox chkGroup9_2;
        private ZentevikCheckBox chkGroup13_2;
        private ZentevikCheckBox chkGroup2_2;
        private ZentevikCheckBox chkGroup6_2;
        private ZentevikCheckBox chkGroup10_2;
        private ZentevikCheckBox chkGroup14_2;
        private ZentevikCheckBox chkGroup15_2;
        private ZentevikCheckBox chkGroup11_2;
        private ZentevikGroupBox grpScenes2;
        private TableLayoutPanel tableLayoutPanel3;
        private ZentevikNumericUpDown nudScene0_2;
        private ZentevikNumericUpDown nudScene1_2;
        private ZentevikNumericUpDown nudScene2_2;
        private ZentevikNumericUpDown nudScene4_2;
        private ZentevikNumericUpDown nudScene5_2;
        private ZentevikNumericUpDown nudScene6_2;
        private ZentevikNumericUpDown nudScene7_2;
        private ZentevikNumericUpDown nudScene8_2;
        private ZentevikNumericUpDown nudScene9_2;
        private ZentevikNumericUpDown nudScene10_2;
        private ZentevikNumericUpDown nudScene11_2;
        private ZentevikNumericUpDown nudScene12_2;
        private ZentevikNumericUpDown nudScene13_2;
        private ZentevikNumericUpDown nudScene14_2;
        private ZentevikNumericUpDown nudScene15_2;
        private ZentevikNumericUpDown nudScene3_2;
        private ZentevikComboBox cboExtendedFadeTimeMultiplier2;
        private ZentevikComboBox cboExtendedFadeTimeBase2;
        private Panel panel1;
        private Panel panel2;

        private bool _configuringAllowed = true;

        #endregion Fields

        #region Constructor

        /// <summary>
        /// InitializeComponent has to run first. Until it does, every widget field is still null,
        /// and each decorator below would be built around a null reference.
        /// </summary>
        public ZentevikDali102DCControl()
        {
            InitializeComponent();
            _decoratorPowerOnLevel = new ZentevikStatusDecorator(slPowerOnLevel);
            _decoratorSystemFailureLevel = new ZentevikStatusDecorator(slSystemFailureLevel);
            _decoratorMinLevel = new ZentevikStatusDecorator(slMinLevel);
            _decoratorMaxLevel = new ZentevikStatusDecorator(slMaxLevel);
            _decoratorFadeTime = new ZentevikStatusDecorator(cboFadeTime);
            _decoratorFadeRate = new ZentevikStatusDecorator(cboFadeRate);
            _decoratorExtendedFadeTimeBase = new ZentevikStatusDecorator(cboExtendedFadeTimeBase);
            _decoratorExtendedFadeTimeMultiplier = new ZentevikStatusDecorator(cboExtendedFadeTimeMultiplier);
            _decoratorOperatingMode = new ZentevikStatusDecorator(nudOperatingMode);
            _decoratorShortAddress = new ZentevikStatusDecorator(nudShortAddress);
            _decoratorScenes = new ZentevikStatusDecorator(grpScenes);
            _decoratorGearGroups = new ZentevikStatusDecorator(grpGearGroups);




            // SECOND

            _decoratorPowerOnLevel_2 = new ZentevikStatusDecorator(slPowerOnSlider2);
            // Second-set decorators are built in the same order as the first set and are
            // independent of it.
            _decoratorSystemFailureLevel_2 = new ZentevikStatusDecorator(slSystemFailureLevel2);
            _decoratorMinLevel_2 = new ZentevikStatusDecorator(slMinLevel2);
            _decoratorMaxLevel_2 = new ZentevikStatusDecorator(slMaxLevel2);
            _decoratorFadeTime_2 = new ZentevikStatusDecorator(cboFadeTime2);
            _decoratorFadeRate_2 = new ZentevikStatusDecorator(cboFadeRate2);
            _decoratorExtendedFadeTimeBase_2 = new ZentevikStatusDecorator(cboExtendedFadeTimeBase2);
            _decoratorExtendedFadeTimeMultiplier_2 = new ZentevikStatusDecorator(cboExtendedFadeTimeMultiplier2);
            _decoratorOperatingMode_2 = new ZentevikStatusDecorator(nudOperatingMode2);
            _decoratorShortAddress_2 = new ZentevikStatusDecorator(nudShortAddress2);
            _decoratorScenes_2 = new ZentevikStatusDecorator(grpScenes2);
            _decoratorGearGroups_2 = new ZentevikStatusDecorator(grpGroups2);
        }

        #endregion Constructor

        #region Events


        /// <summary>
        /// Public change notifications for the first set. Single-value settings use plain
        /// EventHandler.
        /// </summary>
        public event EventHandler ChangedPowerOnLevel;


        public event EventHandler ChangedSystemFailureLevel;


        public event EventHandler ChangedMinLevel;


        public event EventHandler ChangedMaxLevel;

        public event EventHandler ChangedFadeTime;

        public event EventHandler ChangedFadeRate;

        public event EventHandler ChangedExtendedFadeTimeBase;

        public event EventHandler ChangedExtendedFadeTimeMultiplier;

        public event EventHandler ChangedOperatingMode;


        public event EventHandler ChangedShortAddress;


        /// <summary>
        /// Scene and group notifications carry PropertyEventArgs instead of plain EventArgs, unlike
        /// the single-value events above.
        /// </summary>
        public event EventHandler<PropertyEventArgs> ChangedScenes;


        public event EventHandler<PropertyEventArgs> ChangedGearGroups;



        // SECOND


        public event EventHandler ChangedPowerOnLevel2;


        public event EventHandler ChangedSystemFailureLevel2;


        public event EventHandler ChangedMinLevel2;


        public event EventHandler ChangedMaxLevel2;

        public event EventHandler ChangedFadeTime2;

        public event EventHandler ChangedFadeRate2;

        public event EventHandler ChangedExtendedFadeTimeBase2;

        public event EventHandler ChangedExtendedFadeTimeMultiplier2;

        public event EventHandler ChangedOperatingMode2;


        public event EventHandler ChangedShortAddress2;


        public event EventHandler<PropertyEventArgs> ChangedScenes2;


        public event EventHandler<PropertyEventArgs> ChangedGearGroups2;

        #endregion Events

        #region Properties

        /// <summary>
        /// Reading returns 255 if chkPowerOnLevel is ticked, otherwise the slider value. For
        /// example, slider 120 with the box clear reads 120. Writing 120 when the cache holds 80
        /// moves the slider to 120 and clears the box. Writing 120 again skips the slider step but
        /// still clears the box.
        /// </summary>
        public int PowerOnLevel
        {
            get
            {
                // Each accessor in this control begins with this call, before any widget or
                // decorator is touched.
                CheckDisposedStatus();
                return chkPowerOnLevel.Checked ? MASK : slPowerOnLevel.Value;
            }
            set
            {
                CheckDisposedStatus();
                if (value == MASK)
                {
                    // The early return leaves both the slider and _powerOnLevel as they were. If
                    // the box is later cleared, the getter again reports the slider's earlier
                    // level.
                    Threading.ExecuteAction(() => chkPowerOnLevel.Checked = true, this);
                    return;
                }

                // The comparison is against the last value written through this setter, not
                // against slPowerOnLevel.Value.
                if (_powerOnLevel != value)
                {
                    _powerOnLevel = value;
                    Threading.ExecuteAction(() => slPowerOnLevel.Value = value, this);
                }
                // Runs for every non-255 write, even an unchanged one, so any ordinary level
                // assignment clears the box.
                Threading.ExecuteAction(() => chkPowerOnLevel.Checked = false, this);
            }
        }

        /// <summary>
        /// Same sentinel logic as PowerOnLevel, applied to chkPowerOnLevel2 and slPowerOnSlider2.
        /// For example, writing 255 ticks the box and reads back 255. Writing 60 afterwards moves
        /// the slider if the cache differs from 60, and then clears the box.
        /// </summary>
        public int PowerOnLevel2
        {
            get
            {
                CheckDisposedStatus();
                return chkPowerOnLevel2.Checked ? MASK : slPowerOnSlider2.Value;
            }
            set
            {
                CheckDisposedStatus();
                if (value == MASK)
                {
                    Threading.ExecuteAction(() => chkPowerOnLevel2.Checked = true, this);
                    return;
                }

                if (_powerOnLevel2 != value)
                {
                    _powerOnLevel2 = value;
                    Threading.ExecuteAction(() => slPowerOnSlider2.Value = value, this);
                }
                Threading.ExecuteAction(() => chkPowerOnLevel2.Checked = false, this);
            }
        }

        /// <summary>
        /// The getter reports the slider's live Maximum, while the setter only acts when the value
        /// differs from _powerOnLevelMax. Since the cache starts at 0, assigning 0 first leaves the
        /// designer's maximum in place.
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
        /// Second-set maximum for slPowerOnSlider2, using the same cache-then-push rule.
        /// </summary>
        public int PowerOnLevelMax2
        {
            get
            {
                CheckDisposedStatus();
                return slPowerOnSlider2.Maximum;
            }
            set
            {
                CheckDisposedStatus();
                if (_powerOnLevelMax2 != value)
                {
                    _powerOnLevelMax2 = value;
                    Threading.ExecuteAction(() => slPowerOnSlider2.Maximum = value, this);
                }
            }
        }

        /// <summary>
        /// Minimum of slPowerOnLevel, read live from the slider and written only when it differs
        /// from _powerOnLevelMin.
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
        /// Second-set minimum for slPowerOnSlider2.
        /// </summary>
        public int PowerOnLevelMin2
        {
            get
            {
                CheckDisposedStatus();
                return slPowerOnSlider2.Minimum;
            }
            set
            {
                CheckDisposedStatus();
                if (_powerOnLevelMin2 != value)
                {
                    _powerOnLevelMin2 = value;
                    Threading.ExecuteAction(() => slPowerOnSlider2.Minimum = value, this);
                }
            }
        }

        /// <summary>
        /// The status is read from the slider's WidgetStatus, not from the decorator. The setter
        /// forwards a value only when it differs from the cached one.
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
        /// Second-set status, read from and written to slPowerOnSlider2.WidgetStatus.
        /// </summary>
        public BorderStatus PowerOnLevelStatus2
        {
            get
            {
                CheckDisposedStatus();
                return slPowerOnSlider2.WidgetStatus;
            }
            set
            {
                CheckDisposedStatus();
                if (_powerOnLevelStatus2 != value)
                {
                    _powerOnLevelStatus2 = value;
                    Threading.ExecuteAction(() => slPowerOnSlider2.WidgetStatus = value, this);
                }
            }
        }

        /// <summary>
        /// The message is read from the decorator, not from _powerOnLevelStatusMessage. C# string
        /// inequality compares text, so assigning equal text a second time never reaches the
        /// decorator.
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
        /// Second-set message, stored in _decoratorPowerOnLevel_2.
        /// </summary>
        public string PowerOnLevelStatusMessage2
        {
            get
            {
                CheckDisposedStatus();
                return _decoratorPowerOnLevel_2.StatusMessage;
            }
            set
            {
                CheckDisposedStatus();
                if (_powerOnLevelStatusMessage2 != value)
                {
                    _powerOnLevelStatusMessage2 = value;
                    Threading.ExecuteAction(() => _decoratorPowerOnLevel_2.StatusMessage = value, this);
                }
            }
        }

        /// <summary>
        /// Mirrors PowerOnLevel with chkSystemFailureLevel and slSystemFailureLevel. Writing 255
        /// ticks the box and returns. Writing 40 with the cache at 0 moves the slider to 40 and
        /// clears the box, so the getter then returns 40.
        /// </summary>
        public int SystemFailureLevel
        {
            get
            {
                CheckDisposedStatus();
                return chkSystemFailureLevel.Checked ? MASK : slSystemFailureLevel.Value;
            }
            set
            {
                CheckDisposedStatus();
                if (value == MASK)
                {
                    // Only the box changes here; _systemFailureLevel keeps its previous value, so
                    // a later write of that same value skips the slider step.
                    Threading.ExecuteAction(() => chkSystemFailureLevel.Checked = true, this);

                    return;
                }

                if (_systemFailureLevel != value)
                {
                    _systemFailureLevel = value;
                    Threading.ExecuteAction(() => slSystemFailureLevel.Value = value, this);
                }
                // Every non-255 write clears the box, whether or not the slider moved.
                Threading.ExecuteAction(() => chkSystemFailureLevel.Checked = false, this);
            }
        }

        /// <summary>
        /// Second-set system-failure level, with the same 255 handling on chkSystemFailureLevel2
        /// and slSystemFailureLevel2.
        /// </summary>
        public int SystemFailureLevel2
        {
            get
            {
                CheckDisposedStatus();
                return chkSystemFailureLevel2.Checked ? MASK : slSystemFailureLevel2.Value;
            }
            set
            {
                CheckDisposedStatus();
                if (value == MASK)
                {
                    Threading.ExecuteAction(() => chkSystemFailureLevel2.Checked = true, this);

                    return;
                }

                if (_systemFailureLevel2 != value)
                {
                    _systemFailureLevel2 = value;
                    Threading.ExecuteAction(() => slSystemFailureLevel2.Value = value, this);
                }
                Threading.ExecuteAction(() => chkSystemFailureLevel2.Checked = false, this);
            }
        }

        /// <summary>
        /// Live maximum of slSystemFailureLevel, pushed only when it differs from the cached
        /// maximum.
        /// </summary>
        public int SystemFailureLevelMax
        {
            get
            {
                CheckDisposedStatus();
                return slSystemFailureLevel.Maximum;
            }
            set
            {
                CheckDisposedStatus();
                if (_systemFailureLevelMax != value)
                {
                    _systemFailureLevelMax = value;
                    Threading.ExecuteAction(() => slSystemFailureLevel.Maximum = value, this);
                }
            }
        }

        /// <summary>
        /// Second-set maximum for slSystemFailureLevel2.
        /// </summary>
        public int SystemFailureLevelMax2
        {
            get
            {
                CheckDisposedStatus();
                return slSystemFailureLevel2.Maximum;
            }
            set
            {
                CheckDisposedStatus();
                if (_systemFailureLevelMax2 != value)
                {
                    _systemFailureLevelMax2 = value;
                    Threading.ExecuteAction(() => slSystemFailureLevel2.Maximum = value, this);
                }
            }
        }

        /// <summary>
        /// Live minimum of slSystemFailureLevel. The cache starts at 0, so an initial assignment of
        /// 0 is skipped.
        /// </summary>
        public int SystemFailureLevelMin
        {
            get
            {
                CheckDisposedStatus();
                return slSystemFailureLevel.Minimum;
            }
            set
            {
                CheckDisposedStatus();
                if (_systemFailureLevelMin != value)
                {
                    _systemFailureLevelMin = value;

                    Threading.ExecuteAction(() => slSystemFailureLevel.Minimum = value, this);
                }
            }
        }

        /// <summary>
        /// Second-set minimum for slSystemFailureLevel2.
        /// </summary>
        public int SystemFailureLevelMin2
        {
            get
            {
                CheckDisposedStatus();
                return slSystemFailureLevel2.Minimum;
            }
            set
            {
                CheckDisposedStatus();
                if (_systemFailureLevelMin2 != value)
                {
                    _systemFailureLevelMin2 = value;

                    Threading.ExecuteAction(() => slSystemFailureLevel2.Minimum = value, this);
                }
            }
        }

        /// <summary>
        /// Status is held on the slider itself; the cached copy only decides whether a write is
        /// forwarded.
        /// </summary>
        public BorderStatus SystemFailureLevelStatus
        {
            get
            {
                CheckDisposedStatus();
                return slSystemFailureLevel.WidgetStatus;
            }
            set
            {
                CheckDisposedStatus();
                if (_systemFailureLevelStatus != value)
                {
                    _systemFailureLevelStatus = value;

                    Threading.ExecuteAction(() => slSystemFailureLevel.WidgetStatus = value, this);
                }
            }
        }

        /// <summary>
        /// Second-set status on slSystemFailureLevel2.
        /// </summary>
        public BorderStatus SystemFailureLevelStatus2
        {
            get
            {
                CheckDisposedStatus();
                return slSystemFailureLevel2.WidgetStatus;
            }
            set
            {
                CheckDisposedStatus();
                if (_systemFailureLevelStatus2 != value)
                {
                    _systemFailureLevelStatus2 = value;

                    Threading.ExecuteAction(() => slSystemFailureLevel2.WidgetStatus = value, this);
                }
            }
        }

        /// <summary>
        /// The message lives in _decoratorSystemFailureLevel. Equal text is not re-sent.
        /// </summary>
        public string SystemFailureLevelStatusMessage
        {
            get
            {
                CheckDisposedStatus();
                return _decoratorSystemFailureLevel.StatusMessage;
            }
            set
            {
                CheckDisposedStatus();
                if (_systemFailureLevelStatusMessage != value)
                {
                    _systemFailureLevelStatusMessage = value;

                    Threading.ExecuteAction(() => _decoratorSystemFailureLevel.StatusMessage = value, this);
                }
            }
        }

        /// <summary>
        /// Second-set message in _decoratorSystemFailureLevel_2.
        /// </summary>
        public string SystemFailureLevelStatusMessage2
        {
            get
            {
                CheckDisposedStatus();
                return _decoratorSystemFailureLevel_2.StatusMessage;
            }
            set
            {
                CheckDisposedStatus();
                if (_systemFailureLevelStatusMessage2 != value)
                {
                    _systemFailureLevelStatusMessage2 = value;

                    Threading.ExecuteAction(() => _decoratorSystemFailureLevel_2.StatusMessage = value, this);
                }
            }
        }

        /// <summary>
        /// There is no check box here, so 255 is an ordinary value: the setter passes it to
        /// slMaxLevel, and the getter returns the slider value unchanged.
        /// </summary>
        public int MaxLevel
        {
            get
            {
                CheckDisposedStatus();
                return slMaxLevel.Value;
            }
            set
            {
                CheckDisposedStatus();
                if (_maxLevel != value)
                {
                    _maxLevel = value;

                    Threading.ExecuteAction(() => slMaxLevel.Value = value, this);
                }
            }
        }

        /// <summary>
        /// Second-set max level on slMaxLevel2, with the same plain value handling.
        /// </summary>
        public int MaxLevel2
        {
            get
            {
                CheckDisposedStatus();
                return slMaxLevel2.Value;
            }
            set
            {
                CheckDisposedStatus();
                if (_maxLevel2 != value)
                {
                    _maxLevel2 = value;

                    Threading.ExecuteAction(() => slMaxLevel2.Value = value, this);
                }
            }
        }

        /// <summary>
        /// Upper bound of slMaxLevel, read live and pushed only when it differs from _maxLevelMax.
        /// </summary>
        public int MaxLevelMax
        {
            get
            {
                CheckDisposedStatus();
                return slMaxLevel.Maximum;
            }
            set
            {
                CheckDisposedStatus();
                if (_maxLevelMax != value)
                {
                    _maxLevelMax = value;

                    Threading.ExecuteAction(() => slMaxLevel.Maximum = value, this);
                }
            }
        }

        /// <summary>
        /// Second-set upper bound for slMaxLevel2.
        /// </summary>
        public int MaxLevelMax2
        {
            get
            {
                CheckDisposedStatus();
                return slMaxLevel2.Maximum;
            }
            set
            {
                CheckDisposedStatus();
                if (_maxLevelMax2 != value)
                {
                    _maxLevelMax2 = value;

                    Threading.ExecuteAction(() => slMaxLevel2.Maximum = value, this);
                }
            }
        }

        /// <summary>
        /// Lower bound of slMaxLevel, read live and pushed only when it differs from _maxLevelMin.
        /// The cache starting at 0 means an initial 0 is not forwarded.
        /// </summary>
        public int MaxLevelMin
        {
            get
            {
                CheckDisposedStatus();
                return slMaxLevel.Minimum;
            }
            set
            {
                CheckDisposedStatus();
                if (_maxLevelMin != value)
                {
                    _maxLevelMin = value;

                    Threading.ExecuteAction(() => slMaxLevel.Minimum = value, this);
                }
            }
        }

        /// <summary>
        /// Second-set lower bound for slMaxLevel2, following the same compare-then-push pattern.
        /// </summary>
        public int MaxLevelMin2
        {
            get
            {
                CheckDisposedStatus();
                return slMaxLevel2.Minimum;
            }
            set
            {
                CheckDisposedStatus();
                if (_maxLevelMin2 != value)
                {
                    _maxLevelMin2 = value;

                    Threading.ExecuteAction(() => slMaxLevel2.Minimum = value, this);
                }
            }
        }

        #endregion Properties
    }
}
