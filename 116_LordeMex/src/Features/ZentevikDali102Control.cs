/*
 * Presents one device configuration as a user control: power-on, system-failure, min and max
 * levels on sliders, four fade settings in drop-downs, operating mode and short address in number
 * boxes, sixteen scene values and sixteen group flags. Each public property reads the live widget.
 * Its setter compares against a cached copy and only pushes a differing value to the widget,
 * through Threading.ExecuteAction. Widget change handlers snap invalid numbers, refresh the slider
 * unit text and raise the matching Changed event, unless SuspentEvents has set the hold flag. The
 * drop-downs must first be filled through their *Configurations methods, and each edited widget
 * gets a status decorator that is built in the constructor and disposed with the control.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Utility;

namespace LordeMex.Features
{
    public partial class ZentevikDali102Control : UserControl
    {
        #region +++ Private Variables +++

        /// <summary>
        /// Only PowerOnLevel and SystemFailureLevel use it. Their getters report 255 when the 'Do
        /// nothing' box is ticked, and writing 255 ticks that box instead of moving the slider.
        /// </summary>
        private const byte MASK = 255; //byte representation for: "No value"

        /// <summary>
        /// There is one decorator per editable widget. Each is created after InitializeComponent
        /// and disposed in Dispose, and each holds the StatusMessage that the matching
        /// *StatusMessage property reads and writes.
        /// </summary>
        private readonly ZentevikStatusDecorator _decoratorPowerOnLevel;
        private readonly ZentevikStatusDecorator _decoratorSystemFailureLevel;
        private readonly ZentevikStatusDecorator _decoratorMinLevel;
        private readonly ZentevikStatusDecorator _decoratorMaxLevel;
        private readonly ZentevikStatusDecorator _decoratorFadeTime;
        private readonly ZentevikStatusDecorator _decoratorFadeRate;
        private readonly ZentevikStatusDecorator _decoratorExtendedFadeTimeBase;
        private readonly ZentevikStatusDecorator _decoratorExtendedFadeTimeMultiplier;
        private readonly ZentevikStatusDecorator _decoratorOperatingMode;
        private readonly ZentevikStatusDecorator _decoratorShortAddress;
        /// <summary>
        /// These two wrap whole group boxes rather than single inputs, so one message covers all
        /// sixteen scenes or all sixteen groups at once.
        /// </summary>
        private readonly ZentevikStatusDecorator _decoratorScenes;
        private readonly ZentevikStatusDecorator _decoratorGearGroups;

        /// <summary>
        /// SuspentEvents sets it and ResumeEvents clears it. While it is true, every OnChanged*
        /// method returns early, so changes in that window are dropped rather than queued for
        /// later.
        /// </summary>
        private bool _holdEvents;
        /// <summary>
        /// Starts true to match tlpMain, which is enabled from the designer. ConfiguringAllowed
        /// only touches tlpMain when a new value differs from this flag.
        /// </summary>
        private bool _configuringAllowed = true;

        /// <summary>
        /// The fields from here down hold the last value written through each property's setter.
        /// Getters ignore them and read the widgets; setters compare against them to skip repeated
        /// writes.
        /// </summary>
        private int _powerOnLevel;
        private int _powerOnLevelMax;
        private int _powerOnLevelMin;
        private BorderStatus _powerOnLevelStatus;
        private string _powerOnLevelStatusMessage;

        private int _systemFailureLevel;
        private int _systemFailureLevelMax;
        private int _systemFailureLevelMin;
        private BorderStatus _systemFailureLevelStatus;
        private string _systemFailureLevelStatusMessage;

        /// <summary>
        /// Each slider has a value, limit, status and message cache of this kind, and each field
        /// guards only its own setter.
        /// </summary>
        private int _maxLevel;
        private int _maxLevelMax;
        private int _maxLevelMin;
        private int _maxLevelminInner;
        private BorderStatus _maxLevelStatus;
        private string _maxLevelStatusMessage;

        private int _minLevel;
        private int _minLevelMax;
        private int _minLevelMaxInner;
        private int _minLevelMin;
        private BorderStatus _minLevelStatus;
        private string _minLevelStatusMessage;

        /// <summary>
        /// These keep an int value cache and a decimal maximum, to match the byte properties and
        /// the number box's decimal Maximum.
        /// </summary>
        private int _operatingMode;
        private decimal _operatingModeMax;
        private BorderStatus _operatingModeStatus;
        private string _operatingModeStatusMessage;

        private int _shortAddress;
        private decimal _shortAddressMax;
        private BorderStatus _shortAddressStatus;
        private string _shortAddressStatusMessage;

        /// <summary>
        /// The four drop-down caches hold keys of the bound pairs. After SetComboBoxValue falls
        /// back to the first pair, the cache can differ from the key the box shows.
        /// </summary>
        private int _fadeRate;
        private BorderStatus _fadeRateStatus;
        private string _fadeRateStatusMessage;

        private int _fadeTime;
        private BorderStatus _fadeTimeStatus;
        private string _fadeTimeStatusMessage;

        private int _extendedFadeTimeBase;
        private BorderStatus _extendedFadeTimeBaseStatus;
        private string _extendedFadeTimeBaseStatusMessage;

        private int _extendedFadeTimeMultiplier;
        private BorderStatus _extendedFadeTimeMultiplierStatus;
        private string _extendedFadeTimeMultiplierStatusMessage;

        /// <summary>
        /// Sixteen caches map one-to-one onto nudScene0 to nudScene15. One status and one message
        /// serve the whole group.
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
        /// One flag per check box, chkGroup0 to chkGroup15. Status and message belong to the
        /// surrounding Groups box.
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

        #endregion

        #region +++ Events +++

        /// <summary>
        /// These are raised from the widget change handlers, so they fire for user edits and for
        /// setter writes that change a widget, as long as events are not held. The sender is this
        /// control and the args are EventArgs.Empty.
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
        /// Carry a PropertyEventArgs with the Name of the widget that changed, such as nudScene3 or
        /// chkGroup7, because one handler serves all sixteen widgets of each kind.
        /// </summary>
        public event EventHandler<PropertyEventArgs> ChangedScenes;
        public event EventHandler<PropertyEventArgs> ChangedGearGroups;

        #endregion

        #region Public properties
        /// <summary>
        /// Value from slider.
        /// </summary>
        public int PowerOnLevel
        {
            get
            {
                // Every member starts with this check, so any access after disposal throws
                // ObjectDisposedException instead of touching destroyed widgets.
                CheckDisposedStatus();
                // The ticked box wins over the slider. Ticked, the result is 255 whatever the
                // slider shows; unticked, it is the slider value, for example 200.
                return chkPowerOnLevel.Checked ? MASK : slPowerOnLevel.Value;
            }

            set
            {
                CheckDisposedStatus();
                // 255 only ticks the box. The slider and the cache keep their old values, so
                // unticking later shows the earlier level again.
                if (value == MASK)
                {
                    Threading.ExecuteAction(() => chkPowerOnLevel.Checked = true, this);
                    return;
                }
                // The cached value blocks a repeated write. It follows the slider when the user
                // moves it, so setting the old value again still writes it.
                if (_powerOnLevel != value)
                {
                    _powerOnLevel = value;
                    Threading.ExecuteAction(() => slPowerOnLevel.Value = value, this);
                }
                // Any value other than 255 unticks the box, and PowerOnLevelCheckChangedEvent then
                // re-enables the slider and raises ChangedPowerOnLevel.
                Threading.ExecuteAction(() => chkPowerOnLevel.Checked = false, this);
            }
        }

        /// <summary>
        /// Get or set maximum.
        /// </summary>
        public int PowerOnLevelMax
        {
            get
            {
                CheckDisposedStatus();
                // Reads the slider's live Maximum, not _powerOnLevelMax.
                return slPowerOnLevel.Maximum;
            }
            set
            {
                CheckDisposedStatus();
                // The guard compares with the last value set here, not with the slider, so a limit
                // changed on the slider by other code does not stop or force a write.
                if (_powerOnLevelMax != value)
                {
                    _powerOnLevelMax = value;
                    Threading.ExecuteAction(() => slPowerOnLevel.Maximum = value, this);
                }
            }
        }

        /// <summary>
        /// Get or set minimum.
        /// </summary>
        public int PowerOnLevelMin
        {
            get
            {
                CheckDisposedStatus();
                // Live Minimum of the slider. Together with PowerOnLevelMax it sets the range that
                // slPowerOnLevel works in.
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
        /// Get or set status.
        /// </summary>
        public BorderStatus PowerOnLevelStatus
        {
            get
            {
                CheckDisposedStatus();
                // Status getters read the widget's WidgetStatus, so they reflect what is drawn
                // even if the widget was changed without going through this setter.
                return slPowerOnLevel.WidgetStatus;
            }
            set
            {
                CheckDisposedStatus();
                // Status writes are cached too. Setting the same status twice makes only one
                // widget call.
                if (_powerOnLevelStatus != value)
                {
                    _powerOnLevelStatus = value;
                    Threading.ExecuteAction(() => slPowerOnLevel.WidgetStatus = value, this);
                }
            }
        }

        /// <summary>
        /// Set status message.
        /// </summary>
        public string PowerOnLevelStatusMessage
        {
            get
            {
                CheckDisposedStatus();
                // The message is stored in the decorator around slPowerOnLevel. This getter
                // returns it, not the cached string.
                return _decoratorPowerOnLevel.StatusMessage;
            }
            set
            {
                CheckDisposedStatus();
                // String comparison is by value, so re-sending an equal message is skipped. A null
                // message and an empty one count as different.
                if (_powerOnLevelStatusMessage != value)
                {
                    _powerOnLevelStatusMessage = value;
                    Threading.ExecuteAction(() => _decoratorPowerOnLevel.StatusMessage = value, this);
                }
            }
        }

        public int SystemFailureLevel
        {
            get
            {
                CheckDisposedStatus();
                // Same rule as PowerOnLevel: a ticked 'Do nothing' box gives 255, otherwise the
                // slider value.
                return chkSystemFailureLevel.Checked ? MASK : slSystemFailureLevel.Value;
            }
            set
            {
                CheckDisposedStatus();
                // 255 only ticks the box and returns. The slider and _systemFailureLevel stay as
                // they were.
                if (value == MASK)
                {
                    Threading.ExecuteAction(() => chkSystemFailureLevel.Checked = true, this);
                    return;
                }
                // Compared with the last value written through this setter. A value equal to it
                // skips the slider write but still unticks the box below.
                if (_systemFailureLevel != value)
                {
                    _systemFailureLevel = value;
                    Threading.ExecuteAction(() => slSystemFailureLevel.Value = value, this);
                }
                // Unticking re-enables slSystemFailureLevel through
                // SystemFailureLevelCheckChangedEvent.
                Threading.ExecuteAction(() => chkSystemFailureLevel.Checked = false, this);
            }
        }

        /// <summary>
        /// Get or set maximum.
        /// </summary>
        public int SystemFailureLevelMax
        {
            get
            {
                CheckDisposedStatus();
                // These limits go only to slSystemFailureLevel. The other three sliders keep their
                // own ranges.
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
        /// Get or set minimum.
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
        /// Get or set status.
        /// </summary>
        public BorderStatus SystemFailureLevelStatus
        {
            get
            {
                CheckDisposedStatus();

                // The blank lines aside, this getter and setter follow the same read-live,
                // write-cached pattern as PowerOnLevelStatus.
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
        /// Set status message.
        /// </summary>
        public string SystemFailureLevelStatusMessage
        {
            get
            {
                CheckDisposedStatus();

                // Returns the message held by the decorator around slSystemFailureLevel.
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
        /// Get or set value from slider.
        /// </summary>
        public int MaxLevel
        {
            get
            {
                CheckDisposedStatus();
                // Max level has no 'Do nothing' box, so 255 is just a slider value here, with no
                // special meaning.
                return slMaxLevel.Value;
            }
            set
            {
                CheckDisposedStatus();
                if (_maxLevel != value)
                {
                    _maxLevel = value;
                    // The slider's ValueChangedEvent is wired to MaxLevelValueChangedEvent. Any
                    // change it reports refreshes all unit labels and raises ChangedMaxLevel.
                    Threading.ExecuteAction(() => slMaxLevel.Value = value, this);
                }
            }
        }

        /// <summary>
        /// Get or set maximum.
        /// </summary>
        public int MaxLevelMax
        {
            get
            {
                CheckDisposedStatus();
                // Reads the live Maximum of slMaxLevel.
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
        /// Get or set minimum.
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

        public int MaxLevelMinInner
        {
            get
            {
                CheckDisposedStatus();
                // Reads the slider's InnerMinValue directly; the cached field is not consulted.
                return slMaxLevel.InnerMinValue;
            }
            set
            {
                CheckDisposedStatus();
                // Unlike the other setters, this one has no change check, so every write reaches
                // slMaxLevel.InnerMinValue, even a repeat of the same number.
                _maxLevelminInner = value;
                Threading.ExecuteAction(() => slMaxLevel.InnerMinValue = value, this);
            }
        }

        /// <summary>
        /// Get or set status.
        /// </summary>
        public BorderStatus MaxLevelStatus
        {
            get
            {
                CheckDisposedStatus();
                // Live WidgetStatus of slMaxLevel.
                return slMaxLevel.WidgetStatus;
            }
            set
            {
                CheckDisposedStatus();
                if (_maxLevelStatus != value)
                {
                    _maxLevelStatus = value;
                    Threading.ExecuteAction(() => slMaxLevel.WidgetStatus = value, this);
                }
            }
        }

        /// <summary>
        /// Set status message.
        /// </summary>
        public string MaxLevelStatusMessage
        {
            get
            {
                CheckDisposedStatus();
                // Returns the message held by the decorator around slMaxLevel.
                return _decoratorMaxLevel.StatusMessage;
            }
            set
            {
                CheckDisposedStatus();
                if (_maxLevelStatusMessage != value)
                {
                    _maxLevelStatusMessage = value;
                    Threading.ExecuteAction(() => _decoratorMaxLevel.StatusMessage = value, this);
                }
            }
        }

        /// <summary>
        /// Get or set value from slider.
        /// </summary>
        public int MinLevel
        {
            get
            {
                CheckDisposedStatus();
                // Plain slider value. There is no 255 masking for min level.
                return slMinLevel.Value;
            }
            set
            {
                CheckDisposedStatus();
                if (_minLevel != value)
                {
                    _minLevel = value;
                    // Changes reported by slMinLevel run MinLevelValueChangedEvent, which
                    // refreshes the unit labels and raises ChangedMinLevel.
                    Threading.ExecuteAction(() => slMinLevel.Value = value, this);
                }
            }
        }

        /// <summary>
        /// Get or set maximum.
        /// </summary>
        public int MinLevelMax
        {
            get
            {
                CheckDisposedStatus();
                // Live Maximum of slMinLevel.
                return slMinLevel.Maximum;
            }
            set
            {
                CheckDisposedStatus();
                if (_minLevelMax != value)
                {
                    _minLevelMax = value;
                    Threading.ExecuteAction(() => slMinLevel.Maximum = value, this);
                }
            }
        }

        /// <summary>
        /// Get or set minimum.
        /// </summary>
        public int MinLevelMin
        {
            get
            {
                CheckDisposedStatus();
                return slMinLevel.Minimum;
            }
            set
            {
                CheckDisposedStatus();
                if (_minLevelMin != value)
                {
                    _minLevelMin = value;
                    Threading.ExecuteAction(() => slMinLevel.Minimum = value, this);
                }
            }
        }

        public int MinLevelMaxInner
        {
            get
            {
                CheckDisposedStatus();
                // Reads slMinLevel.InnerMaxValue directly.
                return slMinLevel.InnerMaxValue;
            }
            set
            {
                CheckDisposedStatus();
                // No change check here either, so every write reaches InnerMaxValue.
                _minLevelMaxInner = value;
                Threading.ExecuteAction(() => slMinLevel.InnerMaxValue = value, this);
            }
        }

        /// <summary>
        /// Get or set status.
        /// </summary>
        public BorderStatus MinLevelStatus
        {
            get
            {
                CheckDisposedStatus();
                // Live WidgetStatus of slMinLevel.
                return slMinLevel.WidgetStatus;
            }
            set
            {
                CheckDisposedStatus();
                if (_minLevelStatus != value)
                {
                    _minLevelStatus = value;
                    Threading.ExecuteAction(() => slMinLevel.WidgetStatus = value, this);
                }
            }
        }

        /// <summary>
        /// Set status message.
        /// </summary>
        public string MinLevelStatusMessage
        {
            get
            {
                CheckDisposedStatus();
                // Returns the message held by the decorator around slMinLevel.
                return _decoratorMinLevel.StatusMessage;
            }
            set
            {
                CheckDisposedStatus();
                if (_minLevelStatusMessage != value)
                {
                    _minLevelStatusMessage = value;
                    Threading.ExecuteAction(() => _decoratorMinLevel.StatusMessage = value, this);
                }
            }
        }

        /// <summary>
        /// Get or set value.
        /// </summary>
        public byte OperatingMode
        {
            get
            {
                CheckDisposedStatus();
                // The explicit decimal-to-byte cast needs Value to stay in 0–255. The designer
                // sets Maximum to 255, and OperatingModeValueChanged keeps Value at 0 or 128–255.
                return (byte)nudOperatingMode.Value;
            }
            set
            {
                CheckDisposedStatus();
                if (_operatingMode != value)
                {
                    _operatingMode = value;
                    // The new Value goes through OperatingModeValueChanged. For example, writing
                    // 50 stores 50 in the cache, but the box snaps to 0, so OperatingMode then
                    // reads 0.
                    Threading.ExecuteAction(() => nudOperatingMode.Value = value, this);
                }
            }
        }

        /// <summary>
        /// Get or set maximum.
        /// </summary>
        public decimal OperatingModeMax
        {
            get 
            {
                CheckDisposedStatus();
                // Live Maximum of the box, 255 from the designer unless OperatingModeMax changed
                // it.
                return nudOperatingMode.Maximum;
            }
            set
            {
                CheckDisposedStatus();
                if (_operatingModeMax != value)
                {
                    _operatingModeMax = value;
                    Threading.ExecuteAction(() => nudOperatingMode.Maximum = value, this);
                }
            }
        }

        /// <summary>
        /// Get or set status.
        /// </summary>
        public BorderStatus OperatingModeStatus
        {
            get 
            {
                CheckDisposedStatus();
                // Live WidgetStatus of nudOperatingMode.
                return nudOperatingMode.WidgetStatus;
            }
            set
            {
                CheckDisposedStatus();
                if (_operatingModeStatus != value)
                {
                    _operatingModeStatus = value;
                    Threading.ExecuteAction(() => nudOperatingMode.WidgetStatus = value, this);
                }
            }
        }

        /// <summary>
        /// Set status message.
        /// </summary>
        public string OperatingModeStatusMessage
        {
            get
            {
                CheckDisposedStatus();
                // Returns the message held by the decorator around nudOperatingMode.
                return _decoratorOperatingMode.StatusMessage;
            }
            set
            {
                CheckDisposedStatus();
                if (_operatingModeStatusMessage != value)
                {
                    _operatingModeStatusMessage = value;
                    Threading.ExecuteAction(() => _decoratorOperatingMode.StatusMessage = value, this);
                }
            }
        }

        /// <summary>
        /// Get or set value.
        /// </summary>
        public byte ShortAddress
        {
            get
            {
                CheckDisposedStatus();
                // The byte cast relies on the designer's Maximum of 255. ShortAddressValueChanged
                // keeps Value at 0–63 or 255.
                return (byte)nudShortAddress.Value;
            }
            set
            {
                CheckDisposedStatus();

                if (_shortAddress != value)
                {
                    _shortAddress = value;
                    // Writing 100 caches 100, but ShortAddressValueChanged snaps the box to 63, so
                    // ShortAddress then reads 63.
                    Threading.ExecuteAction(() => { nudShortAddress.Value = value; }, this);
                }
            }
        }

        /// <summary>
        /// Get or set maximum.
        /// </summary>
        public decimal ShortAddressMax
        {
            get
            {
                CheckDisposedStatus();
                // Live Maximum of nudShortAddress, 255 from the designer.
                return nudShortAddress.Maximum;
            }
            set
            {
                CheckDisposedStatus();
                if (_shortAddressMax != value)
                {
                    _shortAddressMax = value;
                    Threading.ExecuteAction(() => nudShortAddress.Maximum = value, this);
                }
            }
        }

        /// <summary>
        /// Get or set status.
        /// </summary>
        public BorderStatus ShortAddressStatus
        {
            get
            {
                CheckDisposedStatus();
                // Live WidgetStatus of nudShortAddress.
                return nudShortAddress.WidgetStatus;
            }
            set
            {
                CheckDisposedStatus();
                if (_shortAddressStatus != value)
                {
                    _shortAddressStatus = value;
                    Threading.ExecuteAction(() => nudShortAddress.WidgetStatus = value, this);
                }
            }
        }

        /// <summary>
        ///Set status message.
        /// </summary>
        public string ShortAddressStatusMessage
        {
            get
            {
                CheckDisposedStatus();
                // Returns the message held by the decorator around nudShortAddress.
                return _decoratorShortAddress.StatusMessage;
            }
            set
            {
                CheckDisposedStatus();
                if (_shortAddressStatusMessage != value)
                {
                    _shortAddressStatusMessage = value;
                    Threading.ExecuteAction(() => _decoratorShortAddress.StatusMessage = value, this);
                }
            }
        }

        /// <summary>
        /// Get or set value.
        /// </summary>
        public int FadeTime
        {
            get
            {
                CheckDisposedStatus();
                // Unboxes SelectedValue, which is the Key of the chosen pair.
                // FadeTimeConfigurations must fill the list first: with nothing bound,
                // SelectedValue is null and the cast to int throws.
                return (int)cboFadeTime.SelectedValue;
            }
            set
            {
                CheckDisposedStatus();
                if (_fadeTime != value)
                {
                    _fadeTime = value;
                    // If the key is not in the list, SetComboBoxValue selects the first pair, so
                    // the getter then returns that first key rather than the value written.
                    Threading.ExecuteAction(() => SetComboBoxValue(cboFadeTime, value), this);
                }
            }
        }

        /// <summary>
        /// Get or set status.
        /// </summary>
        public BorderStatus FadeTimeStatus
        {
            get
            {
                CheckDisposedStatus();

                // Live WidgetStatus of cboFadeTime.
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
        /// Set status message.
        /// </summary>
        public string FadeTimeStatusMessage
        {
            get
            {
                CheckDisposedStatus();

                // Returns the message held by the decorator around cboFadeTime.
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
        /// Get or set value.
        /// </summary>
        public int FadeRate
        {
            get
            {
                CheckDisposedStatus();
                // Key of the selected pair. It needs FadeRateConfigurations to have bound the
                // list, for the same reason as FadeTime.
                return (int)cboFadeRate.SelectedValue;
            }
            set
            {
                CheckDisposedStatus();
                if (_fadeRate != value)
                {
                    _fadeRate = value;
                    // Unknown keys fall back to the first pair of cboFadeRate.
                    Threading.ExecuteAction(() => SetComboBoxValue(cboFadeRate, value), this);
                }
            }
        }

        /// <summary>
        /// Get or set status.
        /// </summary>
        public BorderStatus FadeRateStatus
        {
            get
            {
                CheckDisposedStatus();

                // Live WidgetStatus of cboFadeRate.
                return cboFadeRate.WidgetStatus;
            }
            set
            {
                CheckDisposedStatus();

                if (_fadeRateStatus != value)
                {
                    _fadeRateStatus = value;
                    Threading.ExecuteAction(() => cboFadeRate.WidgetStatus = value, this);
                }
            }
        }

        /// <summary>
        /// Set status message.
        /// </summary>
        public string FadeRateStatusMessage
        {
            get
            {
                CheckDisposedStatus();

                return _decoratorFadeRate.StatusMessage;
            }
            set
            {
                CheckDisposedStatus();
                if (_fadeRateStatusMessage != value)
                {
                    _fadeRateStatusMessage = value;
                    Threading.ExecuteAction(() => _decoratorFadeRate.StatusMessage = value, this);
                }
            }
        }

        /// <summary>
        /// Get or set value.
        /// </summary>
        public int ExtendedFadeTimeBase
        {
            get
            {
                CheckDisposedStatus();
                // Key of the selected pair. ExtendedFadeTimeBaseConfigurations must run first.
                return (int)cboExtendedFadeTimeBase.SelectedValue;
            }
            set
            {
                CheckDisposedStatus();
                if (_extendedFadeTimeBase != value)
                {
                    _extendedFadeTimeBase = value;
                    // Unknown keys select the first pair of cboExtendedFadeTimeBase.
                    Threading.ExecuteAction(() => SetComboBoxValue(cboExtendedFadeTimeBase, value), this);
                }
            }
        }

        /// <summary>
        /// Get or set status.
        /// </summary>
        public BorderStatus ExtendedFadeTimeBaseStatus
        {
            get
            {
                CheckDisposedStatus();

                // Live WidgetStatus of cboExtendedFadeTimeBase.
                return cboExtendedFadeTimeBase.WidgetStatus;
            }
            set
            {
                CheckDisposedStatus();

                if (_extendedFadeTimeBaseStatus != value)
                {
                    _extendedFadeTimeBaseStatus = value;
                    Threading.ExecuteAction(() => cboExtendedFadeTimeBase.WidgetStatus = value, this);
                }
            }
        }

        /// <summary>
        /// Set status message.
        /// </summary>
        public string ExtendedFadeTimeBaseStatusMessage
        {
            get
            {
                CheckDisposedStatus();

                return _decoratorExtendedFadeTimeBase.StatusMessage;
            }
            set
            {
                CheckDisposedStatus();

                if (_extendedFadeTimeBaseStatusMessage != value)
                {
                    _extendedFadeTimeBaseStatusMessage = value;
                    Threading.ExecuteAction(() => _decoratorExtendedFadeTimeBase.StatusMessage = value, this);
                }
            }
        }

        /// <summary>
        /// Get or set value.
        /// </summary>
        public int ExtendedFadeTimeMultiplier
        {
            get
            {
                CheckDisposedStatus();
                // Key of the selected pair. It needs ExtendedFadeTimeMuliplierConfigurations to
                // have bound the list.
                return (int)cboExtendedFadeTimeMultiplier.SelectedValue;
            }
            set
            {
                CheckDisposedStatus();
                if (_extendedFadeTimeMultiplier != value)
                {
                    _extendedFadeTimeMultiplier = value;
                    // Unknown keys select the first pair of cboExtendedFadeTimeMultiplier.
                    Threading.ExecuteAction(() => SetComboBoxValue(cboExtendedFadeTimeMultiplier, value), this);
                }
            }
        }

        /// <summary>
        /// Get or set status.
        /// </summary>
        public BorderStatus ExtendedFadeTimeMultiplierStatus
        {
            get
            {
                CheckDisposedStatus();

                // Live WidgetStatus of cboExtendedFadeTimeMultiplier.
                return cboExtendedFadeTimeMultiplier.WidgetStatus;
            }
            set
            {
                CheckDisposedStatus();

                if (_extendedFadeTimeMultiplierStatus != value)
                {
                    _extendedFadeTimeMultiplierStatus = value;
                    Threading.ExecuteAction(() => cboExtendedFadeTimeMultiplier.WidgetStatus = value, this);
                }
            }
        }

        /// <summary>
        /// Set status message.
        /// </summary>
        public string ExtendedFadeTimeMultiplierStatusMessage
        {
            get
            {
                CheckDisposedStatus();

                return _decoratorExtendedFadeTimeMultiplier.StatusMessage;
            }
            set
            {
                CheckDisposedStatus();

                if (_extendedFadeTimeMultiplierStatusMessage != value)
                {
                    _extendedFadeTimeMultiplierStatusMessage = value;
                    Threading.ExecuteAction(() => _decoratorExtendedFadeTimeMultiplier.StatusMessage = value, this);
                }
            }
        }

        public BorderStatus ScenesStatus
        {
            get
            {
                CheckDisposedStatus();

                // Status of the whole Scenes group box, not of single number boxes.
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

        public string ScenesStatusMessage
        {
            get
            {
                CheckDisposedStatus();

                // Returns the message held by the decorator around grpScenes.
                return _decoratorScenes.StatusMessage;
            }
            set
            {
                CheckDisposedStatus();

                if(_sceneStatusMessage != value)
                {
                    _sceneStatusMessage = value;
                    Threading.ExecuteAction(() => _decoratorScenes.StatusMessage = value, this);
                }
            }
        }
        public byte Scene0
        {
            get 
            {
                CheckDisposedStatus();
                // The byte cast assumes Value stays in 0–255. The designer caps each scene box at
                // 255, and InitializeSceneDefaults can narrow that range.
                return (byte)nudScene0.Value;
            }
            set
            {
                CheckDisposedStatus();

                // The cache check skips repeated writes. A new Value runs SceneValueChanged, which
                // reports 'nudScene0' through ChangedScenes.
                if (_scene0 != value)
                {
                    _scene0 = value;
                    Threading.ExecuteAction(() => nudScene0.Value = value, this);
                }
            }
        }

        public byte Scene1
        {
            get
            {
                CheckDisposedStatus();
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

        public byte Scene3
        {
            get
            {
                CheckDisposedStatus();
                // nudScene3 sits in the first number column of the grid, fourth row, under
                // nudScene2.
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

        public byte Scene13
        {
            get
            {
                CheckDisposedStatus();
                return (byte)nudScene13.Value;
            }
            set
            {
                CheckDisposedStatus();

                if (_scene13 != value)
                {
                    _scene13 = value;
                    Threading.ExecuteAction(() => nudScene13.Value = value, this);
                }
            }
        }

        public byte Scene14
        {
            get
            {
                CheckDisposedStatus();
                return (byte)nudScene14.Value;
            }
            set
            {
                CheckDisposedStatus();

                if (_scene14 != value)
                {
                    _scene14 = value;
                    Threading.ExecuteAction(() => nudScene14.Value = value, this);
                }
            }
        }

        public byte Scene15
        {
            get 
            {
                CheckDisposedStatus();
                // Scene15 is the last box, in the bottom-right cell of tlpGroups.
                return (byte)nudScene15.Value;
            }
            set
            {
                CheckDisposedStatus();

                if (_scene15 != value)
                {
                    _scene15 = value;
                    // The change is reported as 'nudScene15' through SceneValueChanged.
                    Threading.ExecuteAction(() => nudScene15.Value = value, this);
                }
            }
        }

        public BorderStatus GroupStatus
        {
            get
            {
                CheckDisposedStatus();
                // Status of the Groups box as a whole.
                return grpGearGroups.WidgetStatus;
            }
            set
            {
                CheckDisposedStatus();
                if (_groupStatus != value)
                {
                    _groupStatus = value;
                    Threading.ExecuteAction(() => grpGearGroups.WidgetStatus = value, this);
                }
            }
        }

        public string GroupStatusMessage
        {
            get
            {
                CheckDisposedStatus();
                // Returns the message held by the decorator around grpGearGroups.
                return _decoratorGearGroups.StatusMessage;
            }
            set
            {
                CheckDisposedStatus();
                if( _groupStatusMessage != value)
                {
                    _groupStatusMessage = value;
                    Threading.ExecuteAction(() => _decoratorGearGroups.StatusMessage = value, this);
                }
            }
        }
        public bool Group0
        {
            get
            {
                CheckDisposedStatus();
                // Reads the check box directly. Changes to it are reported under its control name,
                // 'chkGroup0'.
                return chkGroup0.Checked;
            }
            set
            {
                CheckDisposedStatus();
                if(_group0 != value)
                {
                    _group0 = value;
                    // The check box's CheckChangedEvent is wired to GroupCheckChangedEvent, which
                    // raises ChangedGearGroups with 'chkGroup0' unless events are held.
                    Threading.ExecuteAction(() => chkGroup0.Checked = value, this);
                }
            }
        }

        public bool Group1
        {
            get
            {
                CheckDisposedStatus();
                return chkGroup1.Checked;
            }
            set
            {
                CheckDisposedStatus();
                if (_group1 != value)
                {
                    _group1 = value;
                    Threading.ExecuteAction(() => chkGroup1.Checked = value, this);
                }
            }
        }

        public bool Group2
        {
            get
            {
                CheckDisposedStatus();
                return chkGroup2.Checked;
            }
            set
            {
                CheckDisposedStatus();
                if (_group2 != value)
                {
                    _group2 = value;
                    Threading.ExecuteAction(() => chkGroup2.Checked = value, this);
                }
            }
        }

        public bool Group3
        {
            get
            {
                CheckDisposedStatus();
                // Reads chkGroup3.Checked; changes are reported as 'chkGroup3'.
                return chkGroup3.Checked;
            }
            set
            {
                CheckDisposedStatus();
                if (_group3 != value)
                {
                    _group3 = value;
                    Threading.ExecuteAction(() => chkGroup3.Checked = value, this);
                }
            }
        }

        public bool Group4
        {
            get
            {
                CheckDisposedStatus();
                return chkGroup4.Checked;
            }
            set
            {
                CheckDisposedStatus();
                if (_group4 != value)
                {
                    _group4 = value;
                    Threading.ExecuteAction(() => chkGroup4.Checked = value, this);
                }
            }
        }

        public bool Group5
        {
            get
            {
                CheckDisposedStatus();
                return chkGroup5.Checked;
            }
            set
            {
                CheckDisposedStatus();
                if (_group5 != value)
                {
                    _group5 = value;
                    Threading.ExecuteAction(() => chkGroup5.Checked = value, this);
                }
            }
        }

        public bool Group6
        {
            get
            {
                CheckDisposedStatus();
                return chkGroup6.Checked;
            }
            set
            {
                CheckDisposedStatus();
                if (_group6 != value)
                {
                    _group6 = value;
                    Threading.ExecuteAction(() => chkGroup6.Checked = value, this);
                }
            }
        }

        public bool Group7
        {
            get
            {
                CheckDisposedStatus();
                return chkGroup7.Checked;
            }
            set
            {
                CheckDisposedStatus();
                if (_group7 != value)
                {
                    _group7 = value;
                    Threading.ExecuteAction(() => chkGroup7.Checked = value, this);
                }
            }
        }

        public bool Group8
        {
            get
            {
                CheckDisposedStatus();
                return chkGroup8.Checked;
            }
            set
            {
                CheckDisposedStatus();
                if (_group8 != value)
                {
                    _group8 = value;
                    Threading.ExecuteAction(() => chkGroup8.Checked = value, this);
                }
            }
        }

        public bool Group9
        {
            get
            {
                CheckDisposedStatus();
                return chkGroup9.Checked;
            }
            set
            {
                CheckDisposedStatus();
                if (_group9 != value)
                {
                    _group9 = value;
                    Threading.ExecuteAction(() => chkGroup9.Checked = value, this);
                }
            }
        }

        public bool Group10
        {
            get
            {
                CheckDisposedStatus();
                return chkGroup10.Checked;
            }
            set
            {
                CheckDisposedStatus();
                if (_group10 != value)
                {
                    _group10 = value;
                    Threading.ExecuteAction(() => chkGroup10.Checked = value, this);
                }
            }
        }

        public bool Group11
        {
            get
            {
                CheckDisposedStatus();
                return chkGroup11.Checked;
            }
            set
            {
                CheckDisposedStatus();
                if (_group11 != value)
                {
                    _group11 = value;
                    Threading.ExecuteAction(() => chkGroup11.Checked = value, this);
                }
            }
        }

        public bool Group12
        {
            get
            {
                CheckDisposedStatus();
                return chkGroup12.Checked;
            }
            set
            {
                CheckDisposedStatus();
                if (_group12 != value)
                {
                    _group12 = value;
                    Threading.ExecuteAction(() => chkGroup12.Checked = value, this);
                }
            }
        }

        public bool Group13
        {
            get
            {
                CheckDisposedStatus();
                return chkGroup13.Checked;
            }
            set
            {
                CheckDisposedStatus();
                if (_group13 != value)
                {
                    _group13 = value;
                    Threading.ExecuteAction(() => chkGroup13.Checked = value, this);
                }
            }
        }

        public bool Group14
        {
            get
            {
                CheckDisposedStatus();
                return chkGroup14.Checked;
            }
            set
            {
                CheckDisposedStatus();
                if (_group14 != value)
                {
                    _group14 = value;
                    Threading.ExecuteAction(() => chkGroup14.Checked = value, this);
                }
            }
        }

        public bool Group15
        {
            get
            {
                CheckDisposedStatus();
                // Reads chkGroup15.Checked; changes are reported as 'chkGroup15'.
                return chkGroup15.Checked;
            }
            set
            {
                CheckDisposedStatus();
                if (_group15 != value)
                {
                    _group15 = value;
                    Threading.ExecuteAction(() => chkGroup15.Checked = value, this);
                }
            }
        }

        public bool ConfiguringAllowed
        {
            get
            {
                CheckDisposedStatus();
                // Returns the flag, not tlpMain.Enabled.
                return _configuringAllowed;
            }
            set
            {
                CheckDisposedStatus();
                if (_configuringAllowed != value)
                {
                    _configuringAllowed = value;
                    // Disabling tlpMain greys out every input inside it. panel1 and groupBox1 stay
                    // enabled, so the panel can still scroll.
                    Threading.ExecuteAction(() => tlpMain.Enabled = value, this);
                }
            }
        }
        #endregion

        #region +++ Constructors +++
        public ZentevikDali102Control()
        {
            // Must run first, because the decorators below wrap widgets that InitializeComponent
            // creates.
            InitializeComponent();

            // Each decorator is bound to the widget whose status message it carries. The
            // *StatusMessage properties read and write through these.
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
            // Scenes and groups are decorated at the group-box level, matching ScenesStatus and
            // GroupStatus.
            _decoratorScenes = new ZentevikStatusDecorator(grpScenes);
            _decoratorGearGroups = new ZentevikStatusDecorator(grpGearGroups);
        }
        /// <summary>
        /// dispose management method belonging to this controll.
        /// use to release resources ect.
        /// </summary>
        /// <param name="disposing">true if allowed to release managed resources.</param>
        protected override void Dispose(bool disposing)
        {
            // The decorators are disposed on every call, whatever the value of disposing, and
            // before the base class releases the child controls.
            _decoratorPowerOnLevel.Dispose();
            _decoratorSystemFailureLevel.Dispose();
            _decoratorMinLevel.Dispose();
            _decoratorMaxLevel.Dispose();
            _decoratorFadeTime.Dispose();
            _decoratorFadeRate.Dispose();
            _decoratorExtendedFadeTimeBase.Dispose();
            _decoratorExtendedFadeTimeMultiplier.Dispose();
            _decoratorOperatingMode.Dispose();
            _decoratorShortAddress.Dispose();
            _decoratorScenes.Dispose();
            _decoratorGearGroups.Dispose();

            // After base disposal IsDisposed is true, so CheckDisposedStatus makes every member
            // throw from then on.
            base.Dispose(disposing);
        }

        #endregion

        #region +++ Public Methods +++
        /// <summary>
        /// Uses both parameters to initialize the numeric selectors.
        /// </summary>
        /// <param name="max">Maximum value to show for a selector.</param>
        /// <param name="min">Minimum value to show for a selector.</param>
        public void InitializeSceneDefaults(int max, int min)
        {
            // Applies to every ZentevikNumericUpDown in the tree except operating mode and
            // short address, which keep their own ranges. It matches the exact type, so subclasses
            // are skipped.
            LoopThroughAllControls(this, (c =>
            {
                if (c.GetType() == typeof(ZentevikNumericUpDown) && c != nudOperatingMode && c != nudShortAddress)
                {
                    var element = c as ZentevikNumericUpDown;
                    if (element != null)
                    {
                        // Maximum is set before Minimum. On a number box, a new range also clamps
                        // Value, which can raise ValueChanged and so ChangedScenes for each box
                        // that moved.
                        element.Maximum = max;
                        // For example, (100, 50) on a box at 0–255 gives a range of 50–100, and a
                        // value of 200 is clamped to 100 by the new Maximum.
                        element.Minimum = min;
                    }
                }
            }));
        }

        /// <summary>
        /// Binds cboFadeTime to the given key/label pairs and selects the first pair. It must be
        /// called before FadeTime is read or written.
        /// </summary>
        public void FadeTimeConfigurations(System.Collections.Generic.Dictionary<int, string> configurations)
        {
            InitializeComboBox(cboFadeTime, configurations);
        }

        /// <summary>
        /// Binds cboFadeRate the same way. Null or empty dictionaries throw from
        /// InitializeComboBox.
        /// </summary>
        public void FadeRateConfigurations(System.Collections.Generic.Dictionary<int, string> configurations)
        {
            InitializeComboBox(cboFadeRate, configurations);
        }

        /// <summary>
        /// Binds cboExtendedFadeTimeBase and selects its first pair.
        /// </summary>
        public void ExtendedFadeTimeBaseConfigurations(System.Collections.Generic.Dictionary<int, string> configurations)
        {
            InitializeComboBox(cboExtendedFadeTimeBase, configurations);
        }

        /// <summary>
        /// Binds cboExtendedFadeTimeMultiplier and selects its first pair.
        /// </summary>
        public void ExtendedFadeTimeMuliplierConfigurations(System.Collections.Generic.Dictionary<int, string> configurations)
        {
            InitializeComboBox(cboExtendedFadeTimeMultiplier, configurations);
        }

        /// <summary>
        /// Only sets a flag. Events raised while it is set are lost, and one ResumeEvents call
        /// clears it however many times this was called.
        /// </summary>
        public void SuspentEvents()
        {
            CheckDisposedStatus();
            _holdEvents = true;
        }

        /// <summary>
        /// Nothing missed is replayed. Callers that need the current state after resuming must read
        /// the properties.
        /// </summary>
        public void ResumeEvents()
        {
            CheckDisposedStatus();
            _holdEvents = false;
        }
        #endregion

        #region +++ Private Methods +++

        /// <summary>
        /// Walks depth-first, starting with the children of parent, so parent itself never reaches
        /// the action. For this control the order is panel1, groupBox1, tlpMain, then tlpMain's
        /// children.
        /// </summary>
        private static void LoopThroughAllControls(Control parent, Action<Control> action)
        {
            foreach (Control c in parent.Controls)
            {
                // The action runs before the recursion, so a parent is always handled before its
                // children.
                action(c);
                LoopThroughAllControls(c, action);
            }
        }
        private void CheckDisposedStatus()
        {
            // GetType().Name gives the runtime type name, for example ZentevikDali102Control, as
            // the disposed object's name.
            if (IsDisposed) throw new ObjectDisposedException(GetType().Name);
        }

        private void InitializeComboBox(ComboBox comboBox, System.Collections.Generic.Dictionary<int, string> dataSource)
        {
            // A null or empty source is rejected up front, because both the first-key default
            // below and the fallback in SetComboBoxValue need at least one entry.
            if (dataSource == null) throw new ArgumentNullException(nameof(dataSource));
            if (dataSource.Count == 0) throw new ArgumentOutOfRangeException(nameof(dataSource), @"Data source can't be empty");
            // ToList copies the pairs in the dictionary's enumeration order. SetComboBoxValue
            // later casts DataSource back to this exact List<KeyValuePair<int, string>> type.
            var list = dataSource.ToList();
            // Key and Value are the KeyValuePair property names, so the box shows the string while
            // SelectedValue yields the int.
            comboBox.ValueMember = "Key";
            comboBox.DisplayMember = "Value";
            // Assigning DataSource can change the selection and raise SelectedIndexChanged, which
            // fires the matching Changed event unless events are held.
            comboBox.DataSource = list;

            // For example, pairs {5:"a", 9:"b"} leave key 5 selected, since the first pair in list
            // order becomes the default.
            SetComboBoxValue(comboBox, list[0].Key);
        }

        private void SetComboBoxValue(ComboBox comboBox, int value)
        {
            // Checks whether the key exists in the bound list. With keys 0–15, the value 7 is
            // found; the value 20 is not, and goes to the else branch.
            if (((System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<int, string>>)comboBox.DataSource).Any(x => x.Key == value))
            {
                // SelectedValue is matched against the Key member set in InitializeComboBox.
                comboBox.SelectedValue = value;
            }
            else
            {
                // An unknown key selects the first pair, so with keys 0–15 the value 20 leaves key
                // 0 selected. Both casts need the list bound by InitializeComboBox.
                comboBox.SelectedValue = ((System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<int, string>>)comboBox.DataSource).First().Key;
            }
        }

        #endregion

        #region +++ Event Methods +++

        /// <summary>
        /// Each OnChanged* method drops the event while _holdEvents is set. Otherwise it raises the
        /// event with this control as sender, and ?. skips the call when nothing is subscribed.
        /// </summary>
        private void OnChangedPowerOnLevel()
        {
            if (_holdEvents) return;
            ChangedPowerOnLevel?.Invoke(this, EventArgs.Empty);
        }
        private void OnChangedSystemFailureLevel()
        {
            if (_holdEvents) return;
            ChangedSystemFailureLevel?.Invoke(this, EventArgs.Empty);
        }
        private void OnChangedMinLevel()
        {
            if (_holdEvents) return;
            ChangedMinLevel?.Invoke(this, EventArgs.Empty);
        }
        private void OnChangedMaxLevel()
        {
            if (_holdEvents) return;
            ChangedMaxLevel?.Invoke(this, EventArgs.Empty);
        }
        private void OnChangedFadeTime()
        {
            if (_holdEvents) return;
            ChangedFadeTime?.Invoke(this, EventArgs.Empty);
        }
        private void OnChangedFadeRate()
        {
            if (_holdEvents) return;
            ChangedFadeRate?.Invoke(this, EventArgs.Empty);
        }
        private void OnChangedExtendedFadeTimeBase()
        {
            if (_holdEvents) return;
            ChangedExtendedFadeTimeBase?.Invoke(this, EventArgs.Empty);
        }
        private void OnChangedExtendedFadeTimeMultiplier()
        {
            if (_holdEvents) return;
            ChangedExtendedFadeTimeMultiplier?.Invoke(this, EventArgs.Empty);
        }
        private void OnChangedOperatingMode()
        {
            if (_holdEvents) return;
            ChangedOperatingMode?.Invoke(this, EventArgs.Empty);
        }
        private void OnChangedShortAddress()
        {
            if (_holdEvents) return;
            ChangedShortAddress?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Passes the caller's PropertyEventArgs through, so subscribers can tell which scene box
        /// changed.
        /// </summary>
        private void OnChangedScenes(PropertyEventArgs e)
        {
            if (_holdEvents) return;
            ChangedScenes?.Invoke(this, e);
        }

        /// <summary>
        /// Same pattern for groups; the args name the check box that changed.
        /// </summary>
        private void OnChangedGearGroups(PropertyEventArgs e)
        {
            if (_holdEvents) return;
            ChangedGearGroups?.Invoke(this, e);
        }

        private void PowerOnLevelValueChangedEvent(object sender, EventArgs e)
        {
            // Keeps the setter cache in step with slider moves. For example, after a drag from 10
            // to 20, a later PowerOnLevel = 10 sees a cache of 20 and writes 10 to the slider.
            _powerOnLevel = slPowerOnLevel.Value;
            // Refreshes the unit labels of all four sliders, not just this one.
            UpdateSliderUnits();
            OnChangedPowerOnLevel();
        }

        private void SystemFailureLevelValueChangedEvent(object sender, EventArgs e)
        {
            // The unit text is rebuilt before the event is raised, so subscribers that read the
            // slider see the updated label.
            UpdateSliderUnits();
            OnChangedSystemFailureLevel();
        }

        private void MinLevelValueChangedEvent(object sender, EventArgs e)
        {
            // Refreshes all unit labels, then raises ChangedMinLevel.
            UpdateSliderUnits();
            OnChangedMinLevel();
        }

        private void MaxLevelValueChangedEvent(object sender, EventArgs e)
        {
            // Refreshes all unit labels, then raises ChangedMaxLevel.
            UpdateSliderUnits();
            OnChangedMaxLevel();
        }

        /// <summary>
        /// Runs on every SelectedIndexChanged, including changes caused by binding in
        /// InitializeComboBox and by SetComboBoxValue.
        /// </summary>
        private void FadeTimeValueChanged(object sender, EventArgs e)
        {
            OnChangedFadeTime();
        }

        /// <summary>
        /// Forwards SelectedIndexChanged from cboExtendedFadeTimeBase as
        /// ChangedExtendedFadeTimeBase.
        /// </summary>
        private void ExtendedFadeTimeBaseValueMemberChanged(object sender, EventArgs e)
        {
            OnChangedExtendedFadeTimeBase();
        }

        private void FadeRateValueMemberChanged(object sender, EventArgs e)
        {
            OnChangedFadeRate();
        }

        private void ExtendedFadeTimeMultiplierValueMemberChanged(object sender, EventArgs e)
        {
            OnChangedExtendedFadeTimeMultiplier();
        }

        private void OperatingModeValueChanged(object sender, EventArgs e)
        {
            // The rules run in order and keep Value at 0 or 128–255. Stepping up from 0 gives 1,
            // which jumps to 128.
            if (nudOperatingMode.Value == 1) nudOperatingMode.Value = 128;
            // Stepping down from 128 gives 127, which jumps back to 0, skipping the whole gap.
            if (nudOperatingMode.Value == 127) nudOperatingMode.Value = 0;
            // Any other value from 2 to 126, such as a typed 50, falls to 0. After the 1 to 128
            // jump, 128 fails this test and stays.
            if (nudOperatingMode.Value > 0 && nudOperatingMode.Value < 128) nudOperatingMode.Value = 0;
            // Raised after the snapping, so subscribers reading OperatingMode get the corrected
            // value.
            OnChangedOperatingMode();
        }

        private void ShortAddressValueChanged(object sender, EventArgs e)
        {
            // Keeps Value at 0–63 or 255. Stepping up from 63 gives 64, which jumps to 255.
            if (nudShortAddress.Value == 64) nudShortAddress.Value = 255;
            // Stepping down from 255 gives 254, which jumps back to 63.
            if (nudShortAddress.Value == 254) nudShortAddress.Value = 63;
            // Any other value from 65 to 253, such as a typed 100, becomes 63. After the 64 to 255
            // jump, 255 is not below 255, so it stays.
            if (nudShortAddress.Value > 63 && nudShortAddress.Value < 255) nudShortAddress.Value = 63;
            // Raised after the snapping, so ShortAddress already reads the corrected value.
            OnChangedShortAddress();
        }

        private void SceneValueChanged(object sender, EventArgs e)
        {
            // All sixteen scene boxes share this handler. A sender of any other type is ignored
            // without raising an event.
            var element = sender as ZentevikNumericUpDown;
            if (element == null) return;

            // The designer Name, such as 'nudScene12', identifies the box that changed.
            OnChangedScenes(new PropertyEventArgs(element.Name));
        }

        private void GroupCheckChangedEvent(object sender, EventArgs e)
        {
            // All sixteen group check boxes share this handler. A sender that is not a
            // ZentevikCheckBox is ignored.
            var element = sender as ZentevikCheckBox;
            if (element == null ) return;
            // The designer Name, such as 'chkGroup7', identifies the group that changed.
            OnChangedGearGroups(new PropertyEventArgs(element.Name));
        }

        private void SystemFailureLevelCheckChangedEvent(object sender, EventArgs e)
        {
            // Ticking 'Do nothing' disables the slider while SystemFailureLevel reports 255.
            // Unticking enables it again, and the event fires in both directions.
            slSystemFailureLevel.Enabled = !chkSystemFailureLevel.Checked;
            OnChangedSystemFailureLevel();
        }

        private void PowerOnLevelCheckChangedEvent(object sender, EventArgs e)
        {
            // The same on/off link for the power-on slider. ChangedPowerOnLevel fires whether the
            // box was ticked or cleared.
            slPowerOnLevel.Enabled = !chkPowerOnLevel.Checked;
            OnChangedPowerOnLevel();
        }

        /// <summary>
        /// Nudge up-down control doesn't update the underlying field when the users directly updates the number
        /// without using arrows. So added this extra validation code, whenever the content is cleared out, it
        /// will update back the value from field. This code ensures that underlying field will the data that user
        /// wants to send and also help in sending data in to device.
        /// </summary>
        private void NumericUpDownValidating(object sender, CancelEventArgs e)
        {
            var nudControl = (ZentevikNumericUpDown)sender;

            if (string.IsNullOrEmpty(nudControl.Text))
            {
                nudControl.Text = nudControl.Value.ToString(CultureInfo.InvariantCulture);
            }
        }
        #endregion

        private void UpdateSliderUnits()
        {
            // Each slider's Unit becomes "(≈N %)", with N from Dali.ArcPowerToLightLevel of its
            // current value. Until the first slider change, the labels show the designer's
            // "DefaultUnit".
            slPowerOnLevel.Unit = "(≈" + Dali.ArcPowerToLightLevel(slPowerOnLevel.Value) + " %)";
            slSystemFailureLevel.Unit = "(≈" + Dali.ArcPowerToLightLevel(slSystemFailureLevel.Value) + " %)";
            slMaxLevel.Unit = "(≈" + Dali.ArcPowerToLightLevel(slMaxLevel.Value) + " %)";
            slMinLevel.Unit = "(≈" + Dali.ArcPowerToLightLevel(slMinLevel.Value) + " %)";
        }
    }
}
