/*
 * Exposes the level, operating mode, short address, fade and scene settings of the control as
 * public properties, mostly in pairs where the second member works on the controls whose names end
 * in 2 or _2. Getters read the live widget or decorator state. Setters first record the new value
 * in a private backing field, then pass the widget update to Threading.ExecuteAction as a lambda,
 * together with this control. Most setters compare the value with that backing field first and do
 * nothing when it is unchanged, so the field, not the widget, decides whether an update is queued.
 * Every accessor begins with CheckDisposedStatus, so that call comes before any widget or
 * decorator is touched.
 */
using System;
using System.Windows.Forms;

using Languages;

using Utility;

namespace LordeMex.Features
{
    public partial class ZentevikDali102DCControl : UserControl
    {
        /// <summary>
        /// Inner minimum of the maximum-level slider. The getter reads slMaxLevel.InnerMinValue
        /// rather than _maxLevelminInner, so it shows a newly set value only after the action
        /// passed to Threading.ExecuteAction has applied it. Unlike most setters here, this one has
        /// no equality check: every assignment overwrites the field and queues a widget update,
        /// even when the value repeats.
        /// </summary>
        public int MaxLevelMinInner
        {
            get { CheckDisposedStatus(); return slMaxLevel.InnerMinValue; }
            set
            {
                CheckDisposedStatus();
                // The field is written before the update is queued, so the cached copy already
                // holds the requested value even if the lambda has not yet run.
                _maxLevelminInner = value;
                // The lambda captures the value parameter, so the widget gets the value passed to
                // this call, not whatever _maxLevelminInner holds when the action runs. For
                // example, two quick assignments of 10 and then 20 queue two actions that apply 10
                // and 20 in turn.
                Threading.ExecuteAction(() =>
                {
                    this.slMaxLevel.InnerMinValue = value;
                }, this);
            }
        }
        /// <summary>
        /// Second copy of MaxLevelMinInner, working on slMaxLevel2 and _maxLevelminInner2. It has
        /// the same unconditional write-and-queue behaviour with no equality check.
        /// </summary>
        public int MaxLevelMinInner2
        {
            get { CheckDisposedStatus(); return slMaxLevel2.InnerMinValue; }
            set
            {
                CheckDisposedStatus();
                // The cache is updated on every call, so it always matches the most recent
                // assignment, whether or not the slider has caught up.
                _maxLevelminInner2 = value;
                Threading.ExecuteAction(() =>
                {
                    this.slMaxLevel2.InnerMinValue = value;
                }, this);
            }
        }
        /// <summary>
        /// Border status of the maximum-level slider. The getter asks slMaxLevel.WidgetStatus,
        /// while the setter's change check uses _maxLevelStatus. If the widget status is changed by
        /// other code, then assigning the last value set through this property is skipped.
        /// </summary>
        public BorderStatus MaxLevelStatus
        {
            get
            {
                CheckDisposedStatus();
                return slMaxLevel.WidgetStatus;
            }
            set
            {
                CheckDisposedStatus();
                // This avoids queuing redundant updates. Setting the same status twice in a row
                // queues one widget update, not two.
                if (_maxLevelStatus != value)
                {
                    _maxLevelStatus = value;
                    Threading.ExecuteAction(() =>
                    {
                        this.slMaxLevel.WidgetStatus = value;

                    }, this);

                }
            }
        }
        /// <summary>
        /// Second-copy border status, read from slMaxLevel2 and cached in _maxLevelStatus2 for the
        /// change check.
        /// </summary>
        public BorderStatus MaxLevelStatus2
        {
            get
            {
                CheckDisposedStatus();
                return slMaxLevel2.WidgetStatus;
            }
            set
            {
                CheckDisposedStatus();
                // This compares with the second-copy field only, so changes to the first slider's
                // status never suppress or trigger an update here.
                if (_maxLevelStatus2 != value)
                {
                    _maxLevelStatus2 = value;
                    Threading.ExecuteAction(() =>
                    {
                        this.slMaxLevel2.WidgetStatus = value;

                    }, this);

                }
            }
        }
        /// <summary>
        /// Status text shown through _decoratorMaxLevel for the maximum-level slider. Reads come
        /// from the decorator; writes are cached in _maxLevelStatusMessage.
        /// </summary>
        public String MaxLevelStatusMessage
        {
            get { CheckDisposedStatus(); return _decoratorMaxLevel.StatusMessage; }
            set
            {
                CheckDisposedStatus();
                // For strings, != compares contents. An equal string built elsewhere therefore
                // counts as unchanged and queues nothing.
                if (_maxLevelStatusMessage != value)
                {
                    _maxLevelStatusMessage = value;
                    Threading.ExecuteAction(() =>
                    {
                        this._decoratorMaxLevel.StatusMessage = value;

                    }, this);

                }
            }
        }
        /// <summary>
        /// Second-copy status text. It goes through _decoratorMaxLevel_2, whose name has an
        /// underscore before the 2, unlike the slider slMaxLevel2.
        /// </summary>
        public String MaxLevelStatusMessage2
        {
            get { CheckDisposedStatus(); return _decoratorMaxLevel_2.StatusMessage; }
            set
            {
                CheckDisposedStatus();
                if (_maxLevelStatusMessage2 != value)
                {
                    _maxLevelStatusMessage2 = value;
                    Threading.ExecuteAction(() =>
                    {
                        this._decoratorMaxLevel_2.StatusMessage = value;

                    }, this);

                }
            }
        }

        /// <summary>
        /// Current value of the minimum-level slider slMinLevel. Unlike the inner-limit properties,
        /// this setter skips the update when the value equals _minLevel.
        /// </summary>
        public int MinLevel
        {
            get { CheckDisposedStatus(); return slMinLevel.Value; }
            set
            {
                CheckDisposedStatus();
                if (_minLevel != value)
                {
                    // Cached before queuing, so a second call with the same number made before the
                    // first action runs is already recognised as unchanged.
                    _minLevel = value;
                    Threading.ExecuteAction(() =>
                    {
                        this.slMinLevel.Value = value;

                    }, this);
                }
            }
        }
        /// <summary>
        /// Second-copy slider value on slMinLevel2, with its own cache _minLevel2, so the two
        /// sliders are tracked independently.
        /// </summary>
        public int MinLevel2
        {
            get { CheckDisposedStatus(); return slMinLevel2.Value; }
            set
            {
                CheckDisposedStatus();
                if (_minLevel2 != value)
                {
                    _minLevel2 = value;
                    Threading.ExecuteAction(() =>
                    {
                        this.slMinLevel2.Value = value;

                    }, this);
                }
            }
        }
        /// <summary>
        /// Upper bound of slMinLevel, read live from its Maximum. The setter caches the bound in
        /// _minLevelMax for its change check, then queues the Maximum assignment.
        /// </summary>
        public int MinLevelMax
        {
            get { CheckDisposedStatus(); return slMinLevel.Maximum; }
            set
            {
                CheckDisposedStatus();
                if (_minLevelMax != value)
                {
                    _minLevelMax = value;
                    Threading.ExecuteAction(() =>
                    {
                        // This action is separate from any queued Value update. When a caller sets
                        // both the bound and the value, each is applied in the order its property
                        // was assigned.
                        this.slMinLevel.Maximum = value;

                    }, this);
                }
            }
        }
        /// <summary>
        /// Second-copy upper bound for slMinLevel2, cached in _minLevelMax2.
        /// </summary>
        public int MinLevelMax2
        {
            get { CheckDisposedStatus(); return slMinLevel2.Maximum; }
            set
            {
                CheckDisposedStatus();
                if (_minLevelMax2 != value)
                {
                    _minLevelMax2 = value;
                    Threading.ExecuteAction(() =>
                    {
                        this.slMinLevel2.Maximum = value;

                    }, this);
                }
            }
        }
        /// <summary>
        /// Lower bound of slMinLevel, read from Minimum and cached in _minLevelMin. It works like
        /// MinLevelMax but on the other end of the range.
        /// </summary>
        public int MinLevelMin
        {
            get { CheckDisposedStatus(); return slMinLevel.Minimum; }
            set
            {
                CheckDisposedStatus();
                if (_minLevelMin != value)
                {
                    _minLevelMin = value;
                    Threading.ExecuteAction(() =>
                    {
                        this.slMinLevel.Minimum = value;

                    }, this);
                }
            }
        }
        /// <summary>
        /// Second-copy lower bound for slMinLevel2, cached in _minLevelMin2.
        /// </summary>
        public int MinLevelMin2
        {
            get { CheckDisposedStatus(); return slMinLevel2.Minimum; }
            set
            {
                CheckDisposedStatus();
                if (_minLevelMin2 != value)
                {
                    _minLevelMin2 = value;
                    Threading.ExecuteAction(() =>
                    {
                        this.slMinLevel2.Minimum = value;

                    }, this);
                }
            }
        }
        /// <summary>
        /// Inner maximum of the minimum-level slider, the counterpart of MaxLevelMinInner on the
        /// other slider. Like it, the setter has no equality check and queues an update on every
        /// assignment.
        /// </summary>
        public int MinLevelMaxInner
        {
            get { CheckDisposedStatus(); return slMinLevel.InnerMaxValue; }
            set
            {
                CheckDisposedStatus();
                // This stores the value unconditionally; the field is not read anywhere in these
                // accessors.
                _minLevelMaxInner = value;
                Threading.ExecuteAction(() =>
                {
                    this.slMinLevel.InnerMaxValue = value;
                }, this);
            }
        }
        /// <summary>
        /// Second-copy inner maximum on slMinLevel2. Every assignment is queued, as in
        /// MinLevelMaxInner.
        /// </summary>
        public int MinLevelMaxInner2
        {
            get { CheckDisposedStatus(); return slMinLevel2.InnerMaxValue; }
            set
            {
                CheckDisposedStatus();
                _minLevelMaxInner2 = value;
                Threading.ExecuteAction(() =>
                {
                    this.slMinLevel2.InnerMaxValue = value;
                }, this);
            }
        }
        /// <summary>
        /// Border status of the minimum-level slider. It is read from slMinLevel.WidgetStatus and
        /// compared against _minLevelStatus before an update is queued.
        /// </summary>
        public BorderStatus MinLevelStatus
        {
            get
            {
                CheckDisposedStatus();
                return slMinLevel.WidgetStatus;
            }
            set
            {
                CheckDisposedStatus();
                if (_minLevelStatus != value)
                {
                    _minLevelStatus = value;
                    Threading.ExecuteAction(() =>
                    {
                        this.slMinLevel.WidgetStatus = value;

                    }, this);

                }
            }
        }
        /// <summary>
        /// Second-copy status for slMinLevel2, cached in _minLevelStatus2.
        /// </summary>
        public BorderStatus MinLevelStatus2
        {
            get
            {
                CheckDisposedStatus();
                return slMinLevel2.WidgetStatus;
            }
            set
            {
                CheckDisposedStatus();
                if (_minLevelStatus2 != value)
                {
                    _minLevelStatus2 = value;
                    Threading.ExecuteAction(() =>
                    {
                        this.slMinLevel2.WidgetStatus = value;

                    }, this);

                }
            }
        }
        /// <summary>
        /// Status text for the minimum-level slider, shown through _decoratorMinLevel. The getter
        /// returns the decorator's current message, not the cached _minLevelStatusMessage.
        /// </summary>
        public String MinLevelStatusMessage
        {
            get { CheckDisposedStatus(); return _decoratorMinLevel.StatusMessage; }
            set
            {
                CheckDisposedStatus();
                if (_minLevelStatusMessage != value)
                {
                    _minLevelStatusMessage = value;
                    Threading.ExecuteAction(() =>
                    {
                        this._decoratorMinLevel.StatusMessage = value;

                    }, this);

                }
            }
        }
        /// <summary>
        /// Second-copy status text, routed to _decoratorMinLevel_2 and cached in
        /// _minLevelStatusMessage2.
        /// </summary>
        public String MinLevelStatusMessage2
        {
            get { CheckDisposedStatus(); return _decoratorMinLevel_2.StatusMessage; }
            set
            {
                CheckDisposedStatus();
                if (_minLevelStatusMessage2 != value)
                {
                    _minLevelStatusMessage2 = value;
                    Threading.ExecuteAction(() =>
                    {
                        this._decoratorMinLevel_2.StatusMessage = value;

                    }, this);

                }
            }
        }

        /// <summary>
        /// Operating mode as a byte, made from nudOperatingMode.Value by an explicit cast. The
        /// setter assigns the byte straight to Value. OperatingModeMax can change the widget's
        /// range, so a maximum above 255 would allow widget values this byte cannot hold.
        /// </summary>
        public byte OperatingMode
        {
            get { CheckDisposedStatus(); return (byte)nudOperatingMode.Value; }
            set
            {
                CheckDisposedStatus();
                // The check uses the byte cache _operatingMode. If the user edits the widget
                // between two identical assignments, the second assignment does not rewrite it.
                if (_operatingMode != value)
                {
                    _operatingMode = value;

                    Threading.ExecuteAction(() =>
                    {
                        this.nudOperatingMode.Value = value;
                    }, this);
                }
            }
        }
        /// <summary>
        /// Second-copy operating mode, read from nudOperatingMode2 and cached in _operatingMode2.
        /// </summary>
        public byte OperatingMode2
        {
            get { CheckDisposedStatus(); return (byte)nudOperatingMode2.Value; }
            set
            {
                CheckDisposedStatus();
                if (_operatingMode2 != value)
                {
                    _operatingMode2 = value;

                    // This is queued only on a change, like the first copy. The lambda sends the
                    // captured byte to nudOperatingMode2.
                    Threading.ExecuteAction(() =>
                    {
                        this.nudOperatingMode2.Value = value;

                    }, this);
                }
            }
        }
        /// <summary>
        /// Upper limit of the operating-mode input, typed decimal to match the Maximum it reads and
        /// writes, while OperatingMode itself is a byte. The setter compares with _operatingModeMax
        /// before queuing.
        /// </summary>
        public decimal OperatingModeMax
        {
            get { CheckDisposedStatus(); return nudOperatingMode.Maximum; }
            set
            {
                CheckDisposedStatus();
                if(_operatingModeMax != value)
                {
                    _operatingModeMax = value;

                    Threading.ExecuteAction(() =>
                    {
                        this.nudOperatingMode.Maximum = value;
                    }, this);
                }
            }
        }
        /// <summary>
        /// Second-copy upper limit for nudOperatingMode2, cached in _operatingModeMax2.
        /// </summary>
        public decimal OperatingModeMax2
        {
            get { CheckDisposedStatus(); return nudOperatingMode2.Maximum; }
            set
            {
                CheckDisposedStatus();
                if (_operatingModeMax2 != value)
                {
                    _operatingModeMax2 = value;

                    Threading.ExecuteAction(() =>
                    {
                        this.nudOperatingMode2.Maximum = value;
                    }, this);
                }
            }
        }
        /// <summary>
        /// Border status of the operating-mode input, read from nudOperatingMode.WidgetStatus and
        /// cached in _operatingModeStatus for the change check.
        /// </summary>
        public BorderStatus OperatingModeStatus
        {
            get
            {
                CheckDisposedStatus();
                return nudOperatingMode.WidgetStatus;
            }
            set
            {
                CheckDisposedStatus();
                if (_operatingModeStatus != value)
                {
                    _operatingModeStatus = value;

                    Threading.ExecuteAction(() =>
                    {
                        this.nudOperatingMode.WidgetStatus = value;

                    }, this);

                }
            }
        }
        /// <summary>
        /// Second-copy border status on nudOperatingMode2.
        /// </summary>
        public BorderStatus OperatingModeStatus2
        {
            get
            {
                CheckDisposedStatus();
                return nudOperatingMode2.WidgetStatus;
            }
            set
            {
                CheckDisposedStatus();
                if (_operatingModeStatus2 != value)
                {
                    _operatingModeStatus2 = value;

                    Threading.ExecuteAction(() =>
                    {
                        this.nudOperatingMode2.WidgetStatus = value;

                    }, this);

                }
            }
        }
        /// <summary>
        /// Status text for the operating-mode input, shown through _decoratorOperatingMode and
        /// cached in _operatingModeStatusMessage.
        /// </summary>
        public String OperatingModeStatusMessage
        {
            get { CheckDisposedStatus(); return _decoratorOperatingMode.StatusMessage; }
            set
            {
                CheckDisposedStatus();
                if (_operatingModeStatusMessage != value)
                {
                    _operatingModeStatusMessage = value;
                    Threading.ExecuteAction(() =>
                    {
                        this._decoratorOperatingMode.StatusMessage = value;

                    }, this);

                }
            }
        }
        /// <summary>
        /// Second-copy status text via _decoratorOperatingMode_2.
        /// </summary>
        public String OperatingModeStatusMessage2
        {
            get { CheckDisposedStatus(); return _decoratorOperatingMode_2.StatusMessage; }
            set
            {
                CheckDisposedStatus();
                if (_operatingModeStatusMessage2 != value)
                {
                    _operatingModeStatusMessage2 = value;
                    Threading.ExecuteAction(() =>
                    {
                        this._decoratorOperatingMode_2.StatusMessage = value;

                    }, this);

                }
            }
        }

        /// <summary>
        /// Short address as a byte, cast from nudShortAddress.Value. Like OperatingMode, it depends
        /// on the widget's range, which is set through ShortAddressMax, staying within what a byte
        /// holds.
        /// </summary>
        public byte ShortAddress
        {
            get { CheckDisposedStatus(); return (byte)nudShortAddress.Value; }
            set
            {
                CheckDisposedStatus();
                // Compared with the cached _shortAddress, not the widget, so whether an update is
                // queued depends only on earlier assignments made through this property.
                if (_shortAddress != value)
                {
                    _shortAddress = value;

                    Threading.ExecuteAction(() =>
                    {
                        this.nudShortAddress.Value = value;

                    }, this);

                }
            }
        }
        /// <summary>
        /// Second-copy short address on nudShortAddress2, cached in _shortAddress2.
        /// </summary>
        public byte ShortAddress2
        {
            get { CheckDisposedStatus(); return (byte)nudShortAddress2.Value; }
            set
            {
                CheckDisposedStatus();
                if (_shortAddress2 != value)
                {
                    _shortAddress2 = value;
                    Threading.ExecuteAction(() =>
                    {
                        this.nudShortAddress2.Value = value;

                    }, this);

                }
            }
        }
        /// <summary>
        /// Upper limit of the short-address input, as a decimal taken from and written to
        /// nudShortAddress.Maximum. Repeating the same limit queues nothing.
        /// </summary>
        public decimal ShortAddressMax
        {
            get { CheckDisposedStatus(); return nudShortAddress.Maximum; }
            set
            {
                CheckDisposedStatus();
                if(_shortAddressMax != value)
                {
                    _shortAddressMax = value;

                    Threading.ExecuteAction(() =>
                    {
                        this.nudShortAddress.Maximum = value;
                    }, this); 
                }
            }
        }
        /// <summary>
        /// Second-copy upper limit for nudShortAddress2, cached in _shortAddressMax2.
        /// </summary>
        public decimal ShortAddressMax2
        {
            get { CheckDisposedStatus(); return nudShortAddress2.Maximum; }
            set
            {
                CheckDisposedStatus();
                if (_shortAddressMax2 != value)
                {
                    _shortAddressMax2 = value;

                    Threading.ExecuteAction(() =>
                    {
                        this.nudShortAddress2.Maximum = value;
                    }, this);
                }
            }
        }
        /// <summary>
        /// Border status of the short-address input, read from nudShortAddress.WidgetStatus. The
        /// change check uses _shortAddressStatus.
        /// </summary>
        public BorderStatus ShortAddressStatus
        {
            get
            {
                CheckDisposedStatus();
                return nudShortAddress.WidgetStatus;
            }
            set
            {
                CheckDisposedStatus();
                if (_shortAddressStatus != value)
                {
                    _shortAddressStatus = value;
                    Threading.ExecuteAction(() =>
                    {
                        this.nudShortAddress.WidgetStatus = value;

                    }, this);

                }
            }
        }
        /// <summary>
        /// Second-copy border status on nudShortAddress2.
        /// </summary>
        public BorderStatus ShortAddressStatus2
        {
            get
            {
                CheckDisposedStatus();
                return nudShortAddress2.WidgetStatus;
            }
            set
            {
                CheckDisposedStatus();
                if (_shortAddressStatus2 != value)
                {
                    _shortAddressStatus2 = value;

                    Threading.ExecuteAction(() =>
                    {
                        this.nudShortAddress2.WidgetStatus = value;

                    }, this);

                }
            }
        }
        /// <summary>
        /// Status text for the short-address input, shown through _decoratorShortAddress and cached
        /// in _shortAddressStatusMessage.
        /// </summary>
        public String ShortAddressStatusMessage
        {
            get { CheckDisposedStatus(); return _decoratorShortAddress.StatusMessage; }
            set
            {
                CheckDisposedStatus();
                if (_shortAddressStatusMessage != value)
                {
                    _shortAddressStatusMessage = value;
                    Threading.ExecuteAction(() =>
                    {
                        this._decoratorShortAddress.StatusMessage = value;

                    }, this);

                }
            }
        }
        /// <summary>
        /// Second-copy status text via _decoratorShortAddress_2.
        /// </summary>
        public String ShortAddressStatusMessage2
        {
            get { CheckDisposedStatus(); return _decoratorShortAddress_2.StatusMessage; }
            set
            {
                CheckDisposedStatus();
                if (_shortAddressStatusMessage2 != value)
                {
                    _shortAddressStatusMessage2 = value;
                    Threading.ExecuteAction(() =>
                    {
                        this._decoratorShortAddress_2.StatusMessage = value;

                    }, this);

                }
            }
        }

        /// <summary>
        /// Fade time as an int, taken by casting cboFadeTime.SelectedValue. The getter therefore
        /// expects the combo box to have a selection whose value fits that cast. The setter changes
        /// the selection through SetComboBoxValue instead of assigning SelectedValue directly, and
        /// only when the value differs from _fadeTime.
        /// </summary>
        public int FadeTime
        {
            get { CheckDisposedStatus(); return (int)cboFadeTime.SelectedValue; }
            set
            {
                CheckDisposedStatus();
                if (_fadeTime != value)
                {
                    _fadeTime = value;

                    Threading.ExecuteAction(() =>
                    {
                        // SetComboBoxValue receives the combo box and the integer. How a matching
                        // entry is found is up to that helper, so reading FadeTime back only
                        // equals this value if the helper selects an entry with it.
                        SetComboBoxValue(this.cboFadeTime, value);

                    }, this);

                }
            }
        }
        /// <summary>
        /// Second-copy fade time on cboFadeTime2, cached in _fadeTime2. It has the same
        /// SelectedValue cast on read and SetComboBoxValue on write.
        /// </summary>
        public int FadeTime2
        {
            get { CheckDisposedStatus(); return (int)cboFadeTime2.SelectedValue; }
            set
            {
                CheckDisposedStatus();
                if (_fadeTime2 != value)
                {
                    _fadeTime2 = value;

                    Threading.ExecuteAction(() =>
                    {
                        SetComboBoxValue(this.cboFadeTime2, value);

                    }, this);

                }
            }
        }
        /// <summary>
        /// Border status of the fade-time combo box, read from cboFadeTime.WidgetStatus and
        /// compared against _fadeTimeStatus.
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
                    Threading.ExecuteAction(() =>
                    {
                        this.cboFadeTime.WidgetStatus = value;

                    }, this);

                }
            }
        }
        /// <summary>
        /// Second-copy border status on cboFadeTime2.
        /// </summary>
        public BorderStatus FadeTimeStatus2
        {
            get
            {
                CheckDisposedStatus();
                return cboFadeTime2.WidgetStatus;
            }
            set
            {
                CheckDisposedStatus();
                if (_fadeTimeStatus2 != value)
                {
                    _fadeTimeStatus2 = value;

                    Threading.ExecuteAction(() =>
                    {
                        this.cboFadeTime2.WidgetStatus = value;

                    }, this);

                }
            }
        }
        /// <summary>
        /// Status text for fade time, shown through _decoratorFadeTime and cached in
        /// _fadeTimeStatusMessage.
        /// </summary>
        public String FadeTimeStatusMessage
        {
            get { CheckDisposedStatus(); return _decoratorFadeTime.StatusMessage; }
            set
            {
                CheckDisposedStatus();
                if (_fadeTimeStatusMessage != value)
                {
                    _fadeTimeStatusMessage = value;
                    Threading.ExecuteAction(() =>
                    {
                        this._decoratorFadeTime.StatusMessage = value;

                    }, this);

                }
            }
        }
        /// <summary>
        /// Second-copy status text via _decoratorFadeTime_2.
        /// </summary>
        public String FadeTimeStatusMessage2
        {
            get { CheckDisposedStatus(); return _decoratorFadeTime_2.StatusMessage; }
            set
            {
                CheckDisposedStatus();
                if (_fadeTimeStatusMessage2 != value)
                {
                    _fadeTimeStatusMessage2 = value;
                    Threading.ExecuteAction(() =>
                    {
                        this._decoratorFadeTime_2.StatusMessage = value;

                    }, this);

                }
            }
        }

        /// <summary>
        /// Fade rate as an int cast from cboFadeRate.SelectedValue. It follows the same read-cast
        /// and SetComboBoxValue write pattern as FadeTime, with its own cache _fadeRate.
        /// </summary>
        public int FadeRate
        {
            get { CheckDisposedStatus(); return (int)cboFadeRate.SelectedValue; }
            set
            {
                CheckDisposedStatus();
                if (_fadeRate != value)
                {
                    _fadeRate = value;

                    Threading.ExecuteAction(() =>
                    {
                        // The change check above compares integers, so setting a rate already
                        // cached in _fadeRate leaves the combo box untouched, even if its
                        // selection has since been changed in the UI.
                        SetComboBoxValue(this.cboFadeRate, value);

                    }, this);

                }
            }
        }
        /// <summary>
        /// Second-copy fade rate on cboFadeRate2, cached in _fadeRate2.
        /// </summary>
        public int FadeRate2
        {
            get { CheckDisposedStatus(); return (int)cboFadeRate2.SelectedValue; }
            set
            {
                CheckDisposedStatus();
                if (_fadeRate2 != value)
                {
                    _fadeRate2 = value;

                    Threading.ExecuteAction(() =>
                    {
                        SetComboBoxValue(this.cboFadeRate2, value);

                    }, this);

                }
            }
        }
        /// <summary>
        /// Border status of the fade-rate combo box, checked against _fadeRateStatus before being
        /// queued.
        /// </summary>
        public BorderStatus FadeRateStatus
        {
            get
            {
                CheckDisposedStatus();
                return cboFadeRate.WidgetStatus;
            }
            set
            {
                CheckDisposedStatus();
                if (_fadeRateStatus != value)
                {
                    _fadeRateStatus = value;
                    Threading.ExecuteAction(() =>
                    {
                        this.cboFadeRate.WidgetStatus = value;

                    }, this);

                }
            }
        }
        /// <summary>
        /// Second-copy border status on cboFadeRate2.
        /// </summary>
        public BorderStatus FadeRateStatus2
        {
            get
            {
                CheckDisposedStatus();
                return cboFadeRate2.WidgetStatus;
            }
            set
            {
                CheckDisposedStatus();
                if (_fadeRateStatus2 != value)
                {
                    _fadeRateStatus2 = value;

                    Threading.ExecuteAction(() =>
                    {
                        this.cboFadeRate2.WidgetStatus = value;

                    }, this);

                }
            }
        }
        /// <summary>
        /// Status text for fade rate, shown through _decoratorFadeRate and cached in
        /// _fadeRateStatusMessage.
        /// </summary>
        public String FadeRateStatusMessage
        {
            get { CheckDisposedStatus(); return _decoratorFadeRate.StatusMessage; }
            set
            {
                CheckDisposedStatus();
                if (_fadeRateStatusMessage != value)
                {
                    _fadeRateStatusMessage = value;
                    Threading.ExecuteAction(() =>
                    {
                        this._decoratorFadeRate.StatusMessage = value;

                    }, this);

                }
            }
        }
        /// <summary>
        /// Second-copy status text via _decoratorFadeRate_2.
        /// </summary>
        public String FadeRateStatusMessage2
        {
            get { CheckDisposedStatus(); return _decoratorFadeRate_2.StatusMessage; }
            set
            {
                CheckDisposedStatus();
                if (_fadeRateStatusMessage2 != value)
                {
                    _fadeRateStatusMessage2 = value;
                    Threading.ExecuteAction(() =>
                    {
                        this._decoratorFadeRate_2.StatusMessage = value;

                    }, this);

                }
            }
        }

        /// <summary>
        /// Base selection of the extended fade time, cast to int from
        /// cboExtendedFadeTimeBase.SelectedValue and written back through SetComboBoxValue. It is
        /// kept independent of ExtendedFadeTimeMultiplier: the two have separate combo boxes and
        /// caches, and nothing here combines them.
        /// </summary>
        public int ExtendedFadeTimeBase
        {
            get { CheckDisposedStatus(); return (int)cboExtendedFadeTimeBase.SelectedValue; }
            set
            {
                CheckDisposedStatus();
                if (_extendedFadeTimeBase != value)
                {
                    _extendedFadeTimeBase = value;

                    Threading.ExecuteAction(() =>
                    {
                        // Queued only when the value differs from _extendedFadeTimeBase, which is
                        // updated just before this.
                        SetComboBoxValue(this.cboExtendedFadeTimeBase, value);

                    }, this);

                }
            }
        }
        /// <summary>
        /// Second-copy extended fade base on cboExtendedFadeTimeBase2, cached in
        /// _extendedFadeTimeBase2.
        /// </summary>
        public int ExtendedFadeTimeBase2
        {
            get { CheckDisposedStatus(); return (int)cboExtendedFadeTimeBase2.SelectedValue; }
            set
            {
                CheckDisposedStatus();
                if (_extendedFadeTimeBase2 != value)
                {
                    _extendedFadeTimeBase2 = value;

                    Threading.ExecuteAction(() =>
                    {
                        SetComboBoxValue(this.cboExtendedFadeTimeBase2, value);

                    }, this);

                }
            }
        }
        /// <summary>
        /// Border status of the extended fade base combo box, compared with
        /// _extendedFadeTimeBaseStatus.
        /// </summary>
        public BorderStatus ExtendedFadeTimeBaseStatus
        {
            get
            {
                CheckDisposedStatus();
                return cboExtendedFadeTimeBase.WidgetStatus;
            }
            set
            {
                CheckDisposedStatus();
                if (_extendedFadeTimeBaseStatus != value)
                {
                    _extendedFadeTimeBaseStatus = value;
                    Threading.ExecuteAction(() =>
                    {
                        this.cboExtendedFadeTimeBase.WidgetStatus = value;

                    }, this);

                }
            }
        }
        /// <summary>
        /// Second-copy border status on cboExtendedFadeTimeBase2.
        /// </summary>
        public BorderStatus ExtendedFadeTimeBaseStatus2
        {
            get
            {
                CheckDisposedStatus();
                return cboExtendedFadeTimeBase2.WidgetStatus;
            }
            set
            {
                CheckDisposedStatus();
                if (_extendedFadeTimeBaseStatus2 != value)
                {
                    _extendedFadeTimeBaseStatus2 = value;

                    Threading.ExecuteAction(() =>
                    {
                        this.cboExtendedFadeTimeBase2.WidgetStatus = value;

                    }, this);

                }
            }
        }
        /// <summary>
        /// Status text for the extended fade base, shown through _decoratorExtendedFadeTimeBase.
        /// </summary>
        public String ExtendedFadeTimeBaseStatusMessage
        {
            get { CheckDisposedStatus(); return _decoratorExtendedFadeTimeBase.StatusMessage; }
            set
            {
                CheckDisposedStatus();
                if (_extendedFadeTimeBaseStatusMessage != value)
                {
                    _extendedFadeTimeBaseStatusMessage = value;
                    Threading.ExecuteAction(() =>
                    {
                        this._decoratorExtendedFadeTimeBase.StatusMessage = value;

                    }, this);

                }
            }
        }
        /// <summary>
        /// Second-copy status text via _decoratorExtendedFadeTimeBase_2.
        /// </summary>
        public String ExtendedFadeTimeBaseStatusMessage2
        {
            get { CheckDisposedStatus(); return _decoratorExtendedFadeTimeBase_2.StatusMessage; }
            set
            {
                CheckDisposedStatus();
                if (_extendedFadeTimeBaseStatusMessage2 != value)
                {
                    _extendedFadeTimeBaseStatusMessage2 = value;
                    Threading.ExecuteAction(() =>
                    {
                        this._decoratorExtendedFadeTimeBase_2.StatusMessage = value;

                    }, this);

                }
            }
        }

        /// <summary>
        /// Multiplier selection of the extended fade time, cast to int from
        /// cboExtendedFadeTimeMultiplier.SelectedValue. Setting it selects the entry through
        /// SetComboBoxValue when the value differs from _extendedFadeTimeMultiplier.
        /// </summary>
        public int ExtendedFadeTimeMultiplier
        {
            get { CheckDisposedStatus(); return (int)cboExtendedFadeTimeMultiplier.SelectedValue; }
            set
            {
                CheckDisposedStatus();
                if (_extendedFadeTimeMultiplier != value)
                {
                    _extendedFadeTimeMultiplier = value;

                    Threading.ExecuteAction(() =>
                    {
                        SetComboBoxValue(this.cboExtendedFadeTimeMultiplier, value);

                    }, this);

                }
            }
        }
        /// <summary>
        /// Second-copy multiplier on cboExtendedFadeTimeMultiplier2, cached in
        /// _extendedFadeTimeMultiplier2.
        /// </summary>
        public int ExtendedFadeTimeMultiplier2
        {
            get { CheckDisposedStatus(); return (int)cboExtendedFadeTimeMultiplier2.SelectedValue; }
            set
            {
                CheckDisposedStatus();
                if (_extendedFadeTimeMultiplier2 != value)
                {
                    _extendedFadeTimeMultiplier2 = value;

                    Threading.ExecuteAction(() =>
                    {
                        SetComboBoxValue(this.cboExtendedFadeTimeMultiplier2, value);

                    }, this);

                }
            }
        }
        /// <summary>
        /// Border status of the multiplier combo box, checked against
        /// _extendedFadeTimeMultiplierStatus.
        /// </summary>
        public BorderStatus ExtendedFadeTimeMultiplierStatus
        {
            get
            {
                CheckDisposedStatus();
                return cboExtendedFadeTimeMultiplier.WidgetStatus;
            }
            set
            {
                CheckDisposedStatus();
                if (_extendedFadeTimeMultiplierStatus != value)
                {
                    _extendedFadeTimeMultiplierStatus = value;
                    Threading.ExecuteAction(() =>
                    {
                        this.cboExtendedFadeTimeMultiplier.WidgetStatus = value;

                    }, this);

                }
            }
        }
        /// <summary>
        /// Second-copy border status on cboExtendedFadeTimeMultiplier2.
        /// </summary>
        public BorderStatus ExtendedFadeTimeMultiplierStatus2
        {
            get
            {
                CheckDisposedStatus();
                return cboExtendedFadeTimeMultiplier2.WidgetStatus;
            }
            set
            {
                CheckDisposedStatus();
                if (_extendedFadeTimeMultiplierStatus2 != value)
                {
                    _extendedFadeTimeMultiplierStatus2 = value;

                    Threading.ExecuteAction(() =>
                    {
                        this.cboExtendedFadeTimeMultiplier2.WidgetStatus = value;

                    }, this);

                }
            }
        }
        /// <summary>
        /// Status text for the multiplier, shown through _decoratorExtendedFadeTimeMultiplier.
        /// </summary>
        public String ExtendedFadeTimeMultiplierStatusMessage
        {
            get { CheckDisposedStatus(); return _decoratorExtendedFadeTimeMultiplier.StatusMessage; }
            set
            {
                CheckDisposedStatus();
                if (_extendedFadeTimeMultiplierStatusMessage != value)
                {
                    _extendedFadeTimeMultiplierStatusMessage = value;
                    Threading.ExecuteAction(() =>
                    {
                        this._decoratorExtendedFadeTimeMultiplier.StatusMessage = value;

                    }, this);

                }
            }
        }
        /// <summary>
        /// Second-copy status text via _decoratorExtendedFadeTimeMultiplier_2.
        /// </summary>
        public String ExtendedFadeTimeMultiplierStatusMessage2
        {
            get { CheckDisposedStatus(); return _decoratorExtendedFadeTimeMultiplier_2.StatusMessage; }
            set
            {
                CheckDisposedStatus();
                if (_extendedFadeTimeMultiplierStatusMessage2 != value)
                {
                    _extendedFadeTimeMultiplierStatusMessage2 = value;
                    Threading.ExecuteAction(() =>
                    {
                        this._decoratorExtendedFadeTimeMultiplier_2.StatusMessage = value;

                    }, this);

                }
            }
        }

        /// <summary>
        /// Border status set on the grpScenes group rather than on any single scene input. One
        /// status therefore covers the group in the first copy. The backing field is named
        /// _sceneStatus, not _scenesStatus.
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
                    Threading.ExecuteAction(() =>
                    {
                        this.grpScenes.WidgetStatus = value;

                    }, this);

                }
            }
        }
        /// <summary>
        /// Second-copy group status on grpScenes2, cached in _sceneStatus2.
        /// </summary>
        public BorderStatus ScenesStatus2
        {
            get
            {
                CheckDisposedStatus();
                return grpScenes2.WidgetStatus;
            }
            set
            {
                CheckDisposedStatus();
                if (_sceneStatus2 != value)
                {
                    _sceneStatus2 = value;
                    Threading.ExecuteAction(() =>
                    {
                        this.grpScenes2.WidgetStatus = value;

                    }, this);

                }
            }
        }
        /// <summary>
        /// Status text for the scene group, shown through _decoratorScenes and cached in
        /// _sceneStatusMessage.
        /// </summary>
        public String ScenesStatusMessage
        {
            get { CheckDisposedStatus(); return _decoratorScenes.StatusMessage; }
            set
            {
                CheckDisposedStatus();
                if (_sceneStatusMessage != value)
                {
                    _sceneStatusMessage = value;
                    Threading.ExecuteAction(() =>
                    {
                        this._decoratorScenes.StatusMessage = value;

                    }, this);

                }
            }
        }
        /// <summary>
        /// Second-copy scene status text via _decoratorScenes_2.
        /// </summary>
        public String ScenesStatusMessage2
        {
            get { CheckDisposedStatus(); return _decoratorScenes_2.StatusMessage; }
            set
            {
                CheckDisposedStatus();
                if (_sceneStatusMessage2 != value)
                {
                    _sceneStatusMessage2 = value;
                    Threading.ExecuteAction(() =>
                    {
                        this._decoratorScenes_2.StatusMessage = value;
                    }, this);
                }
            }
        }
        /// <summary>
        /// Scene 0 value as a byte cast from nudScene0.Value. The setter queues an update only when
        /// the value differs from _scene0.
        /// </summary>
        public byte Scene0
        {
            get { CheckDisposedStatus(); return (byte)nudScene0.Value; }
            set
            {
                CheckDisposedStatus();
                if (_scene0 != value)
                {
                    // This is cached before queuing, so repeated assignments of the same scene
                    // value produce a single widget update.
                    _scene0 = value;

                    Threading.ExecuteAction(() =>
                    {
                        this.nudScene0.Value = value;
                    }, this);

                }
            }
        }
        /// <summary>
        /// Second-copy scene 0 value, using the _2 suffix for both the control nudScene0_2 and the
        /// cache _scene0_2.
        /// </summary>
        public byte Scene0_2
        {
            get { CheckDisposedStatus(); return (byte)nudScene0_2.Value; }
            set
            {
                CheckDisposedStatus();
                if (_scene0_2 != value)
                {
                    _scene0_2 = value;

                    Threading.ExecuteAction(() =>
                    {
                        this.nudScene0_2.Value = value;
                    }, this);

                }
            }
        }
        /// <summary>
        /// Scene 1 value as a byte from nudScene1, with its change check against _scene1.
        /// </summary>
        public byte Scene1
        {
            get { CheckDisposedStatus(); return (byte)nudScene1.Value; }
            set
            {
                CheckDisposedStatus();
                if (_scene1 != value)
                {
                    _scene1 = value;
                    Threading.ExecuteAction(() =>
                    {
                        this.nudScene1.Value = value;
                    }, this);

                }
            }
        }
        /// <summary>
        /// Second-copy scene 1 value on nudScene1_2, cached in _scene1_2.
        /// </summary>
        public byte Scene1_2
        {
            get { CheckDisposedStatus(); return (byte)nudScene1_2.Value; }
            set
            {
                CheckDisposedStatus();
                if (_scene1_2 != value)
                {
                    _scene1_2 = value;

                    Threading.ExecuteAction(() =>
                    {
                        this.nudScene1_2.Value = value;
                    }, this);

                }
            }
        }
        /// <summary>
        /// Scene 2 value as a byte from nudScene2, written through a queued action when it differs
        /// from _scene2.
        /// </summary>
        public byte Scene2
        {
            get { CheckDisposedStatus(); return (byte)nudScene2.Value; }
            set
            {
                CheckDisposedStatus();
                if (_scene2 != value)
                {
                    _scene2 = value;

                    Threading.ExecuteAction(() =>
                    {
                        this.nudScene2.Value = value;
                    }, this);

                }
            }
        }

    }
}
