using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace LordeMex.Features
{
    /// <summary>
    /// UserControl Zentevik Tunable white control
    /// </summary>
    public partial class ZentevikTunableWhiteControl : UserControl
    {
        /// <summary>
        /// Decorator for control
        /// </summary>
        private readonly ZentevikStatusDecorator _decoratorLedStringConfiguration, 
            _decoratorCoolRatedCurrent, _decoratorWarmRatedCurrent, _decoratorCoolX,
            _decoratorWarmX, _decoratorCoolY, _decoratorWarmY, _decoratorCoolTc, 
            _decoratorWarmTc, _decoratorCoolRatedLumen, _decoratorWarmRatedLumen,
            _decoratorLightOutputOverTcRange, _decoratorCoolLedLm, _decoratorWarmLedLm,
            _decoratorCoolLedAoc, _decoratorWarmLedAoc, _decoratorPowerOnTc, 
            _decoratorSystemFailureTc, _decoratorTcCoolest, _decoratorTcWarmest,
            _decoratorTcOffset;

        /// <summary>
        /// Helper variable for event sending
        /// </summary>
        private bool _holdEvents;
        /// <summary>
        /// Define if user can configure elements of the widget
        /// </summary>
        private bool _configuringAllowed = true;

        /// <summary>
        /// The control has no state beyond its child widgets, the decorators and two flags. Every
        /// public value, status and message reads from or writes to a child widget, so the widgets
        /// are the only source of truth.
        /// </summary>
        public ZentevikTunableWhiteControl()
        {
            InitializeComponent();

            // The decorators are built after InitializeComponent because each one wraps a widget
            // that must already exist. They are created here rather than in the designer so the
            // designer file stays regenerable.
            _decoratorLedStringConfiguration = new ZentevikStatusDecorator(cbsLedStringConfiguration);
            _decoratorCoolRatedCurrent       = new ZentevikStatusDecorator(tbCoolRatedCurrent);
            _decoratorWarmRatedCurrent       = new ZentevikStatusDecorator(tbWarmRatedCurrent);
            _decoratorCoolX                  = new ZentevikStatusDecorator(tbCoolX);
            _decoratorWarmX                  = new ZentevikStatusDecorator(tbWarmX);
            _decoratorCoolY                  = new ZentevikStatusDecorator(tbCoolY);
            _decoratorWarmY                  = new ZentevikStatusDecorator(tbWarmY);
            _decoratorCoolTc                 = new ZentevikStatusDecorator(tbCoolTc);
            _decoratorWarmTc                 = new ZentevikStatusDecorator(tbWarmTc);
            _decoratorCoolRatedLumen         = new ZentevikStatusDecorator(tbCoolRatedLumen);
            _decoratorWarmRatedLumen         = new ZentevikStatusDecorator(tbWarmRatedLumen);
            _decoratorLightOutputOverTcRange = new ZentevikStatusDecorator(cbsLightOutputOverTcRange);
            _decoratorCoolLedLm              = new ZentevikStatusDecorator(tbCoolLedLm);
            _decoratorWarmLedLm              = new ZentevikStatusDecorator(tbWarmLedLm);
            _decoratorCoolLedAoc             = new ZentevikStatusDecorator(slCoolLedAoc);
            _decoratorWarmLedAoc             = new ZentevikStatusDecorator(slWarmLedAoc);
            _decoratorPowerOnTc              = new ZentevikStatusDecorator(slPowerOnTc);
            _decoratorSystemFailureTc        = new ZentevikStatusDecorator(slSystemFailureTc);
            _decoratorTcCoolest              = new ZentevikStatusDecorator(slTcCoolest);
            _decoratorTcWarmest              = new ZentevikStatusDecorator(slTcWarmest);
            _decoratorTcOffset               = new ZentevikStatusDecorator(slTcOffset);
        }

        #region Public Properties

        /// <summary>
        /// Get/Set the LED String configuration value
        /// </summary>
        public int LedStringConfiguration
        {
            get
            {
                CheckDisposedStatus();
                return cbsLedStringConfiguration.SelectedIndex;
            }
            set
            {
                CheckDisposedStatus();
                // The index is set first and the enabled state is updated second. Both are
                // marshalled through Utility.Threading.ExecuteAction, so the setter can be called
                // from a worker thread.
                Utility.Threading.ExecuteAction(() => { cbsLedStringConfiguration.SelectedIndex = value; }, this);
                // The enabled state is updated from the value passed in, not from the combo box.
                // Index 0 enables the x and y boxes and disables the CCT boxes. Index 1 does the
                // reverse and also clears the x and y text. Any other value, such as -1, leaves
                // the enabled state as it was.
                Utility.Threading.ExecuteAction(() => { UpdateEnabledStateOfCoolWarm(value); }, this);
            }
        }

        /// <summary>
        /// Get/Set the status of ledStringConfiguration
        /// </summary>
        public BorderStatus LedStringConfigurationStatus
        {
            get
            {
                CheckDisposedStatus();
                return cbsLedStringConfiguration.WidgetStatus;
            }
            set
            {
                CheckDisposedStatus();
                Utility.Threading.ExecuteAction(() => { cbsLedStringConfiguration.WidgetStatus = value; }, this);
            }
        }

        /// <summary>
        /// Get/Set the status message for LedStringConfigurationStatus
        /// </summary>
        public string LedStringConfigurationMessage
        {
            get
            {
                CheckDisposedStatus();
                return _decoratorLedStringConfiguration.StatusMessage;
            }
            set
            {
                CheckDisposedStatus();
                Utility.Threading.ExecuteAction(() =>
                    { _decoratorLedStringConfiguration.StatusMessage = value; }, this);
            }
        }

        /// <summary>
        /// Get/Set the cool rated current value
        /// </summary>
        public string CoolRatedCurrent
        {
            get
            {
                CheckDisposedStatus();
                return tbCoolRatedCurrent.Text;
            }
            set
            {
                CheckDisposedStatus();
                Utility.Threading.ExecuteAction(() => { tbCoolRatedCurrent.Text = value; }, this);
            }
        }

        /// <summary>
        /// Get/Set the status of coolRatedCurrent
        /// </summary>
        public BorderStatus CoolRatedCurrentStatus
        {
            get
            {
                CheckDisposedStatus();
                return tbCoolRatedCurrent.WidgetStatus;
            }
            set
            {
                CheckDisposedStatus();
                Utility.Threading.ExecuteAction(() => { tbCoolRatedCurrent.WidgetStatus = value; }, this);
            }
        }

        /// <summary>
        /// Get/Set the status message for CoolRatedCurrentStatus
        /// </summary>
        public string CoolRatedCurrentMessage
        {
            get
            {
                CheckDisposedStatus();
                return _decoratorCoolRatedCurrent.StatusMessage;
            }
            set
            {
                CheckDisposedStatus();
                Utility.Threading.ExecuteAction(() =>
                    { _decoratorCoolRatedCurrent.StatusMessage = value; }, this);
            }
        }

        /// <summary>
        /// Get/Set the warm rated current value
        /// </summary>
        public string WarmRatedCurrent
        {
            get
            {
                CheckDisposedStatus();
                return tbWarmRatedCurrent.Text;
            }
            set
            {
                CheckDisposedStatus();
                Utility.Threading.ExecuteAction(() => { tbWarmRatedCurrent.Text = value; }, this);
            }
        }

        /// <summary>
        /// Get/Set the status of WarmRatedCurrent
        /// </summary>
        public BorderStatus WarmRatedCurrentStatus
        {
            get
            {
                CheckDisposedStatus();
                return tbWarmRatedCurrent.WidgetStatus;
            }
            set
            {
                CheckDisposedStatus();
                Utility.Threading.ExecuteAction(() => { tbWarmRatedCurrent.WidgetStatus = value; }, this);
            }
        }

        /// <summary>
        /// Get/Set the status message for WarmRatedCurrentStatus
        /// </summary>
        public string WarmRatedCurrentMessage
        {
            get
            {
                CheckDisposedStatus();
                return _decoratorWarmRatedCurrent.StatusMessage;
            }
            set
            {
                CheckDisposedStatus();
                Utility.Threading.ExecuteAction(() =>
                    { _decoratorWarmRatedCurrent.StatusMessage = value; }, this);
            }
        }
        /// <summary>
        /// Get/Set the CoolX
        /// </summary>
        public string CoolX
        {
            get
            {
                CheckDisposedStatus();
                return tbCoolX.Text;
            }
            set
            {
                CheckDisposedStatus();
                Utility.Threading.ExecuteAction(() => { tbCoolX.Text = value; }, this);
            }
        }

        /// <summary>
        /// Get/Set the status of CoolX
        /// </summary>
        public BorderStatus CoolXStatus
        {
            get
            {
                CheckDisposedStatus();
                return tbCoolX.WidgetStatus;
            }
            set
            {
                CheckDisposedStatus();
                Utility.Threading.ExecuteAction(() => { tbCoolX.WidgetStatus = value; }, this);
            }
        }

        /// <summary>
        /// Get/Set the status message for CoolX
        /// </summary>
        public string CoolXMessage
        {
            get
            {
                CheckDisposedStatus();
                return _decoratorCoolX.StatusMessage;
            }
            set
            {
                CheckDisposedStatus();
                Utility.Threading.ExecuteAction(() =>
                    { _decoratorCoolX.StatusMessage = value; }, this);
            }
        }

        /// <summary>
        /// Get/Set the WarmX
        /// </summary>
        public string WarmX
        {
            get
            {
                CheckDisposedStatus();
                return tbWarmX.Text;
            }
            set
            {
                CheckDisposedStatus();
                Utility.Threading.ExecuteAction(() => { tbWarmX.Text = value; }, this);
            }
        }

        /// <summary>
        /// Get/Set the status of WarmX
        /// </summary>
        public BorderStatus WarmXStatus
        {
            get
            {
                CheckDisposedStatus();
                return tbWarmX.WidgetStatus;
            }
            set
            {
                CheckDisposedStatus();
                Utility.Threading.ExecuteAction(() => { tbWarmX.WidgetStatus = value; }, this);
            }
        }

        /// <summary>
        /// Get/Set the status message for WarmX
        /// </summary>
        public string WarmXMessage
        {
            get
            {
                CheckDisposedStatus();
                return _decoratorWarmX.StatusMessage;
            }
            set
            {
                CheckDisposedStatus();
                Utility.Threading.ExecuteAction(() =>
                    { _decoratorWarmX.StatusMessage = value; }, this);
            }
        }

        /// <summary>
        /// Get/Set the CoolY
        /// </summary>
        public string CoolY
        {
            get
            {
                CheckDisposedStatus();
                return tbCoolY.Text;
            }
            set
            {
                CheckDisposedStatus();
                Utility.Threading.ExecuteAction(() => { tbCoolY.Text = value; }, this);
            }
        }

        /// <summary>
        /// Get/Set the status of CoolY
        /// </summary>
        public BorderStatus CoolYStatus
        {
            get
            {
                CheckDisposedStatus();
                return tbCoolY.WidgetStatus;
            }
            set
            {
                CheckDisposedStatus();
                Utility.Threading.ExecuteAction(() => { tbCoolY.WidgetStatus = value; }, this);
            }
        }

        /// <summary>
        /// Get/Set the status message for CoolY
        /// </summary>
        public string CoolYMessage
        {
            get
            {
                CheckDisposedStatus();
                return _decoratorCoolY.StatusMessage;
            }
            set
            {
                CheckDisposedStatus();
                Utility.Threading.ExecuteAction(() =>
                    { _decoratorCoolY.StatusMessage = value; }, this);
            }
        }

        /// <summary>
        /// Get/Set the WarmY
        /// </summary>
        public string WarmY
        {
            get
            {
                CheckDisposedStatus();
                return tbWarmY.Text;
            }
            set
            {
                CheckDisposedStatus();
                Utility.Threading.ExecuteAction(() => { tbWarmY.Text = value; }, this);
            }
        }

        /// <summary>
        /// Get/Set the status of WarmY
        /// </summary>
        public BorderStatus WarmYStatus
        {
            get
            {
                CheckDisposedStatus();
                return tbWarmY.WidgetStatus;
            }
            set
            {
                CheckDisposedStatus();
                Utility.Threading.ExecuteAction(() => { tbWarmY.WidgetStatus = value; }, this);
            }
        }

        /// <summary>
        /// Get/Set the status message for WarmY
        /// </summary>
        public string WarmYMessage
        {
            get
            {
                CheckDisposedStatus();
                return _decoratorWarmY.StatusMessage;
            }
            set
            {
                CheckDisposedStatus();
                Utility.Threading.ExecuteAction(() =>
                    { _decoratorWarmY.StatusMessage = value; }, this);
            }
        }

        /// <summary>
        /// Get/Set the CoolTc
        /// </summary>
        public string CoolTc
        {
            get
            {
                CheckDisposedStatus();
                return tbCoolTc.Text;
            }
            set
            {
                CheckDisposedStatus();
                Utility.Threading.ExecuteAction(() => { tbCoolTc.Text = value; }, this);
            }
        }

        /// <summary>
        /// Get/Set the status of CoolTc
        /// </summary>
        public BorderStatus CoolTcStatus
        {
            get
            {
                CheckDisposedStatus();
                return tbCoolTc.WidgetStatus;
            }
            set
            {
                CheckDisposedStatus();
                Utility.Threading.ExecuteAction(() => { tbCoolTc.WidgetStatus = value; }, this);
            }
        }

        /// <summary>
        /// Get/Set the status message for CoolTc
        /// </summary>
        public string CoolTcMessage
        {
            get
            {
                CheckDisposedStatus();
                return _decoratorCoolTc.StatusMessage;
            }
            set
            {
                CheckDisposedStatus();
                Utility.Threading.ExecuteAction(() =>
                    { _decoratorCoolTc.StatusMessage = value; }, this);
            }
        }

        /// <summary>
        /// Get/Set the WarmTc
        /// </summary>
        public string WarmTc
        {
            get
            {
                CheckDisposedStatus();
                return tbWarmTc.Text;
            }
            set
            {
                CheckDisposedStatus();
                Utility.Threading.ExecuteAction(() => { tbWarmTc.Text = value; }, this);
            }
        }

        /// <summary>
        /// Get/Set the status of WarmTc
        /// </summary>
        public BorderStatus WarmTcStatus
        {
            get
            {
                CheckDisposedStatus();
                return tbWarmTc.WidgetStatus;
            }
            set
            {
                CheckDisposedStatus();
                Utility.Threading.ExecuteAction(() => { tbWarmTc.WidgetStatus = value; }, this);
            }
        }

        /// <summary>
        /// Get/Set the status message for WarmTc
        /// </summary>
        public string WarmTcMessage
        {
            get
            {
                CheckDisposedStatus();
                return _decoratorWarmTc.StatusMessage;
            }
            set
            {
                CheckDisposedStatus();
                Utility.Threading.ExecuteAction(() =>
                    { _decoratorWarmTc.StatusMessage = value; }, this);
            }
        }

        /// <summary>
        /// Get/Set the cool rated lumen value
        /// </summary>
        public string CoolRatedLumen
        {
            get
            {
                CheckDisposedStatus();
                return tbCoolRatedLumen.Text;
            }
            set
            {
                CheckDisposedStatus();
                Utility.Threading.ExecuteAction(() => { tbCoolRatedLumen.Text = value; }, this);
            }
        }

        /// <summary>
        /// Get/Set the status of CoolRatedLumen
        /// </summary>
        public BorderStatus CoolRatedLumenStatus
        {
            get
            {
                CheckDisposedStatus();
                return tbCoolRatedLumen.WidgetStatus;
            }
            set
            {
                CheckDisposedStatus();
                Utility.Threading.ExecuteAction(() => { tbCoolRatedLumen.WidgetStatus = value; }, this);
            }
        }

        /// <summary>
        /// Get/Set the status message for CoolRatedLumenStatus
        /// </summary>
        public string CoolRatedLumenMessage
        {
            get
            {
                CheckDisposedStatus();
                return _decoratorCoolRatedLumen.StatusMessage;
            }
            set
            {
                CheckDisposedStatus();
                Utility.Threading.ExecuteAction(() =>
                    { _decoratorCoolRatedLumen.StatusMessage = value; }, this);
            }
        }

        /// <summary>
        /// Get/Set the warm rated lumen value
        /// </summary>
        public string WarmRatedLumen
        {
            get
            {
                CheckDisposedStatus();
                return tbWarmRatedLumen.Text;
            }
            set
            {
                CheckDisposedStatus();
                Utility.Threading.ExecuteAction(() => { tbWarmRatedLumen.Text = value; }, this);
            }
        }

        /// <summary>
        /// Get/Set the status of WarmRatedLumen
        /// </summary>
        public BorderStatus WarmRatedLumenStatus
        {
            get
            {
                CheckDisposedStatus();
                return tbWarmRatedLumen.WidgetStatus;
            }
            set
            {
                CheckDisposedStatus();
                Utility.Threading.ExecuteAction(() => { tbWarmRatedLumen.WidgetStatus = value; }, this);
            }
        }

        /// <summary>
        /// Get/Set the status message for WarmRatedLumenStatus
        /// </summary>
        public string WarmRatedLumenMessage
        {
            get
            {
                CheckDisposedStatus();
                return _decoratorWarmRatedLumen.StatusMessage;
            }
            set
            {
                CheckDisposedStatus();
                Utility.Threading.ExecuteAction(() =>
                    { _decoratorWarmRatedLumen.StatusMessage = value; }, this);
            }
        }

        /// <summary>
        /// Get/Set the light output over Tc range value
        /// </summary>
        public int LightOutputOverTcRange
        {
            get
            {
                CheckDisposedStatus();
                return cbsLightOutputOverTcRange.SelectedIndex;
            }
            set
            {
                CheckDisposedStatus();
                // This setter follows the same pattern as LedStringConfiguration. The selection is
                // applied first, then UpdateEnabledStateOfLlc is called with the same value.
                Utility.Threading.ExecuteAction(() => { cbsLightOutputOverTcRange.SelectedIndex = value; }, this);
                // Only indices 0 and 1 change anything. Any other value leaves the cool and warm
                // lumen boxes and sliders in their previous enabled state.
                Utility.Threading.ExecuteAction(() => { UpdateEnabledStateOfLlc(value); }, this);
            }
        }

        /// <summary>
        /// Get/Set the status of lightOutputOverTcRange
        /// </summary>
        public BorderStatus LightOutputOverTcRangeStatus
        {
            get
            {
                CheckDisposedStatus();
                return cbsLightOutputOverTcRange.WidgetStatus;
            }
            set
            {
                CheckDisposedStatus();
                Utility.Threading.ExecuteAction(() => { cbsLightOutputOverTcRange.WidgetStatus = value; }, this);
            }
        }

        /// <summary>
        /// Get/Set the status message for LightOutputOverTcRangeStatus
        /// </summary>
        public string LightOutputOverTcRangeMessage
        {
            get
            {
                CheckDisposedStatus();
                return _decoratorLightOutputOverTcRange.StatusMessage;
            }
            set
            {
                CheckDisposedStatus();
                Utility.Threading.ExecuteAction(() =>
                    { _decoratorLightOutputOverTcRange.StatusMessage = value; }, this);
            }
        }

        /// <summary>
        /// Get/Set the CoolLedLm
        /// </summary>
        public string CoolLedLm
        {
            get
            {
                CheckDisposedStatus();
                return tbCoolLedLm.Text;
            }
            set
            {
                CheckDisposedStatus();
                Utility.Threading.ExecuteAction(() => { tbCoolLedLm.Text = value; }, this);
            }
        }

        /// <summary>
        /// Get/Set the status of CoolLedLm
        /// </summary>
        public BorderStatus CoolLedLmStatus
        {
            get
            {
                CheckDisposedStatus();
                return tbCoolLedLm.WidgetStatus;
            }
            set
            {
                CheckDisposedStatus();
                Utility.Threading.ExecuteAction(() => { tbCoolLedLm.WidgetStatus = value; }, this);
            }
        }

        /// <summary>
        /// Get/Set the status message for CoolLedLm
        /// </summary>
        public string CoolLedLmMessage
        {
            get
            {
                CheckDisposedStatus();
                return _decoratorCoolLedLm.StatusMessage;
            }
            set
            {
                CheckDisposedStatus();
                Utility.Threading.ExecuteAction(() =>
                    { _decoratorCoolLedLm.StatusMessage = value; }, this);
            }
        }

        /// <summary>
        /// Get/Set the WarmLedLm
        /// </summary>
        public string WarmLedLm
        {
            get
            {
                CheckDisposedStatus();
                return tbWarmLedLm.Text;
            }
            set
            {
                CheckDisposedStatus();
                Utility.Threading.ExecuteAction(() => { tbWarmLedLm.Text = value; }, this);
            }
        }

        /// <summary>
        /// Get/Set the status of WarmLedLm
        /// </summary>
        public BorderStatus WarmLedLmStatus
        {
            get
            {
                CheckDisposedStatus();
                return tbWarmLedLm.WidgetStatus;
            }
            set
            {
                CheckDisposedStatus();
                Utility.Threading.ExecuteAction(() => { tbWarmLedLm.WidgetStatus = value; }, this);
            }
        }

        /// <summary>
        /// Get/Set the status message for WarmLedLm
        /// </summary>
        public string WarmLedLmMessage
        {
            get
            {
                CheckDisposedStatus();
                return _decoratorWarmLedLm.StatusMessage;
            }
            set
            {
                CheckDisposedStatus();
                Utility.Threading.ExecuteAction(() =>
                    { _decoratorWarmLedLm.StatusMessage = value; }, this);
            }
        }

        /// <summary>
        /// Get/Set cool led aoc value
        /// </summary>
        public int CoolLedAoc
        {
            get
            {
                CheckDisposedStatus();
                return slCoolLedAoc.Value;
            }
            set
            {
                CheckDisposedStatus();
                Utility.Threading.ExecuteAction(() => { slCoolLedAoc.Value = value; }, this);
            }
        }

        /// <summary>
        /// Get/Set the status for cool led aoc value
        /// </summary>
        public BorderStatus CoolLedAocStatus
        {
            get
            {
                CheckDisposedStatus();
                return slCoolLedAoc.WidgetStatus;
            }
            set
            {
                CheckDisposedStatus();
                Utility.Threading.ExecuteAction(() => { slCoolLedAoc.WidgetStatus = value; }, this);
            }
        }

        /// <summary>
        /// Get/Set status message for the cool led aoc value
        /// </summary>
        public string CoolLedAocMessage
        {
            get
            {
                CheckDisposedStatus();
                return _decoratorCoolLedAoc.StatusMessage;
            }
            set
            {
                CheckDisposedStatus();
                Utility.Threading.ExecuteAction(() =>
                    { _decoratorCoolLedAoc.StatusMessage = value; }, this);
            }
        }

        /// <summary>
        /// Get/Set the warm led aoc value
        /// </summary>
        public int WarmLedAoc
        {
            get
            {
                CheckDisposedStatus();
                return slWarmLedAoc.Value;
            }
            set
            {
                CheckDisposedStatus();
                Utility.Threading.ExecuteAction(() => { slWarmLedAoc.Value = value; }, this);
            }
        }

        /// <summary>
        /// Get/Set the status the warm led aoc value
        /// </summary>
        public BorderStatus WarmLedAocStatus
        {
            get
            {
                CheckDisposedStatus();
                return slWarmLedAoc.WidgetStatus;
            }
            set
            {
                CheckDisposedStatus();
                Utility.Threading.ExecuteAction(() => { slWarmLedAoc.WidgetStatus = value; }, this);
            }
        }

        /// <summary>
        /// Get/Set the status message for the warm led aoc value
        /// </summary>
        public string WarmLedAocMessage
        {
            get
            {
                CheckDisposedStatus();
                return _decoratorWarmLedAoc.StatusMessage;
            }
            set
            {
                CheckDisposedStatus();
                Utility.Threading.ExecuteAction(() =>
                    { _decoratorWarmLedAoc.StatusMessage = value; }, this);
            }
        }

        /// <summary>
        /// Get/Set the power on Tc
        /// </summary>
        public int PowerOnTc
        {
            get
            {
                CheckDisposedStatus();
                return slPowerOnTc.Value;
            }
            set
            {
                CheckDisposedStatus();
                Utility.Threading.ExecuteAction(() => { slPowerOnTc.Value = value; }, this);
            }
        }

        /// <summary>
        /// Get/Set the status of the power on Tc value
        /// </summary>
        public BorderStatus PowerOnTcStatus
        {
            get
            {
                CheckDisposedStatus();
                return slPowerOnTc.WidgetStatus;
            }
            set
            {
                CheckDisposedStatus();
                Utility.Threading.ExecuteAction(() => { slPowerOnTc.WidgetStatus = value; }, this);
            }
        }

        /// <summary>
        /// Get/Set the status message for the power on Tc value
        /// </summary>
        public string PowerOnTcMessage
        {
            get
            {
                CheckDisposedStatus();
                return _decoratorPowerOnTc.StatusMessage;
            }
            set
            {
                CheckDisposedStatus();
                Utility.Threading.ExecuteAction(() =>
                    { _decoratorPowerOnTc.StatusMessage = value; }, this);
            }
        }

        /// <summary>
        /// Get/Set the system failure Tc
        /// </summary>
        public int SystemFailureTc
        {
            get
            {
                CheckDisposedStatus();
                return slSystemFailureTc.Value;
            }
            set
            {
                CheckDisposedStatus();
                Utility.Threading.ExecuteAction(() => { slSystemFailureTc.Value = value; }, this);
            }
        }

        /// <summary>
        /// Get/Set the status of the system failure Tc value
        /// </summary>
        public BorderStatus SystemFailureTcStatus
        {
            get
            {
                CheckDisposedStatus();
                return slSystemFailureTc.WidgetStatus;
            }
            set
            {
                CheckDisposedStatus();
                Utility.Threading.ExecuteAction(() => { slSystemFailureTc.WidgetStatus = value; }, this);
            }
        }

        /// <summary>
        /// Get/Set the status message for the system failure Tc value
        /// </summary>
        public string SystemFailureTcMessage
        {
            get
            {
                CheckDisposedStatus();
                return _decoratorSystemFailureTc.StatusMessage;
            }
            set
            {
                CheckDisposedStatus();
                Utility.Threading.ExecuteAction(() =>
                    { _decoratorSystemFailureTc.StatusMessage = value; }, this);
            }
        }

        /// <summary>
        /// Get/Set the Tc coolest
        /// </summary>
        public int TcCoolest
        {
            get
            {
                CheckDisposedStatus();
                return slTcCoolest.Value;
            }
            set
            {
                CheckDisposedStatus();
                // The slider value is set before the inner limits are recalculated.
                // UpdateAdditionalConfigurationInnerMinMax reads TcCoolest back from the slider,
                // so it must see the new value.
                Utility.Threading.ExecuteAction(() => { slTcCoolest.Value = value; }, this);
                // This is passed as a method group rather than a lambda, but it runs through the
                // same dispatcher as the value change.
                Utility.Threading.ExecuteAction(UpdateAdditionalConfigurationInnerMinMax, this);
            }
        }

        /// <summary>
        /// Get/Set the status of the Tc coolest value
        /// </summary>
        public BorderStatus TcCoolestStatus
        {
            get
            {
                CheckDisposedStatus();
                return slTcCoolest.WidgetStatus;
            }
            set
            {
                CheckDisposedStatus();
                Utility.Threading.ExecuteAction(() => { slTcCoolest.WidgetStatus = value; }, this);
            }
        }

        /// <summary>
        /// Get/Set the status message for the Tc coolest Tc value
        /// </summary>
        public string TcCoolestMessage
        {
            get
            {
                CheckDisposedStatus();
                return _decoratorTcCoolest.StatusMessage;
            }
            set
            {
                CheckDisposedStatus();
                Utility.Threading.ExecuteAction(() =>
                    { _decoratorTcCoolest.StatusMessage = value; }, this);
            }
        }

        /// <summary>
        /// Get/Set the Tc warmest
        /// </summary>
        public int TcWarmest
        {
            get
            {
                CheckDisposedStatus();
                return slTcWarmest.Value;
            }
            set
            {
                CheckDisposedStatus();
                // The ordering matches TcCoolest: store the warmest value, then recalculate the
                // inner limits that depend on it.
                Utility.Threading.ExecuteAction(() => { slTcWarmest.Value = value; }, this);
                // TcWarmest becomes the inner minimum of the coolest, power-on and failure
                // sliders, and the inner maximum of the warmest slider.
                Utility.Threading.ExecuteAction(UpdateAdditionalConfigurationInnerMinMax, this);
            }
        }

        /// <summary>
        /// Get/Set the status of the Tc warmest value
        /// </summary>
        public BorderStatus TcWarmestStatus
        {
            get
            {
                CheckDisposedStatus();
                return slTcWarmest.WidgetStatus;
            }
            set
            {
                CheckDisposedStatus();
                Utility.Threading.ExecuteAction(() => { slTcWarmest.WidgetStatus = value; }, this);
            }
        }

        /// <summary>
        /// Get/Set the status message for the Tc warmest value
        /// </summary>
        public string TcWarmestMessage
        {
            get
            {
                CheckDisposedStatus();
                return _decoratorTcWarmest.StatusMessage;
            }
            set
            {
                CheckDisposedStatus();
                Utility.Threading.ExecuteAction(() =>
                    { _decoratorTcWarmest.StatusMessage = value; }, this);
            }
        }

        /// <summary>
        /// Get/Set the Tc offset
        /// </summary>
        public int TcOffset
        {
            get
            {
                CheckDisposedStatus();
                return slTcOffset.Value;
            }
            set
            {
                CheckDisposedStatus();
                Utility.Threading.ExecuteAction(() => { slTcOffset.Value = value; }, this);
            }
        }

        /// <summary>
        /// Get/Set the status of the Tc offset value
        /// </summary>
        public BorderStatus TcOffsetStatus
        {
            get
            {
                CheckDisposedStatus();
                return slTcOffset.WidgetStatus;
            }
            set
            {
                CheckDisposedStatus();
                Utility.Threading.ExecuteAction(() => { slTcOffset.WidgetStatus = value; }, this);
            }
        }

        /// <summary>
        /// Get/Set the status message for the Tc offset value
        /// </summary>
        public string TcOffsetMessage
        {
            get
            {
                CheckDisposedStatus();
                return _decoratorTcOffset.StatusMessage;
            }
            set
            {
                CheckDisposedStatus();
                Utility.Threading.ExecuteAction(() =>
                    { _decoratorTcOffset.StatusMessage = value; }, this);
            }
        }

        /// <summary>
        /// Define if user can configure elements of the widget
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
                // The field is stored on the calling thread, but Enabled is applied through the
                // dispatcher. A read straight after a set therefore returns the new value even if
                // the UI has not yet updated.
                _configuringAllowed = value;
                // Disabling tlpMain disables every child widget at once, including the top, middle
                // and bottom panels.
                Utility.Threading.ExecuteAction(() => { tlpMain.Enabled = value; }, this);
            }
        }

        /// <summary>
        /// Get/Set the power on Tc minimum value
        /// </summary>
        public int PowerOnTcMin
        {
            get
            {
                CheckDisposedStatus();
                return slPowerOnTc.Minimum;
            }
            set
            {
                CheckDisposedStatus();
                Utility.Threading.ExecuteAction(() => { slPowerOnTc.Minimum = value; }, this);
            }
        }

        /// <summary>
        /// Get/Set the power on Tc maximum value
        /// </summary>
        public int PowerOnTcMax
        {
            get
            {
                CheckDisposedStatus();
                return slPowerOnTc.Maximum;
            }
            set
            {
                CheckDisposedStatus();
                Utility.Threading.ExecuteAction(() => { slPowerOnTc.Maximum = value; }, this);
            }
        }

        /// <summary>
        /// Get/Set the Tc coolest minimum value
        /// </summary>
        public int TcCoolestMin
        {
            get
            {
                CheckDisposedStatus();
                return slTcCoolest.Minimum;
            }
            set
            {
                CheckDisposedStatus();
                Utility.Threading.ExecuteAction(() => { slTcCoolest.Minimum = value; }, this);
            }
        }

        /// <summary>
        /// Get/Set the Tc coolest maximum value
        /// </summary>
        public int TcCoolestMax
        {
            get
            {
                CheckDisposedStatus();
                return slTcCoolest.Maximum;
            }
            set
            {
                CheckDisposedStatus();
                Utility.Threading.ExecuteAction(() => { slTcCoolest.Maximum = value; }, this);
            }
        }

        /// <summary>
        /// Get/Set the Tc warmest minimum value
        /// </summary>
        public int TcWarmestMin
        {
            get
            {
                CheckDisposedStatus();
                return slTcWarmest.Minimum;
            }
            set
            {
                CheckDisposedStatus();
                // Unlike the other setters, this one passes slTcWarmest as the dispatch target
                // rather than this.
                Utility.Threading.ExecuteAction(() => { slTcWarmest.Minimum = value; }, slTcWarmest);
            }
        }

        /// <summary>
        /// Get/Set the Tc warmest maximum value
        /// </summary>
        public int TcWarmestMax
        {
            get
            {
                CheckDisposedStatus();
                return slTcWarmest.Maximum;
            }
            set
            {
                CheckDisposedStatus();
                // This setter also dispatches against slTcWarmest rather than this.
                Utility.Threading.ExecuteAction(() => { slTcWarmest.Maximum = value; }, slTcWarmest);
            }
        }

        /// <summary>
        /// Get/Set the system failure Tc minimum value
        /// </summary>
        public int SystemFailureTcMin
        {
            get
            {
                CheckDisposedStatus();
                return slSystemFailureTc.Minimum;
            }
            set
            {
                CheckDisposedStatus();
                Utility.Threading.ExecuteAction(() => { slSystemFailureTc.Minimum = value; }, this);
            }
        }

        /// <summary>
        /// Get/Set the system failure Tc maximum value
        /// </summary>
        public int SystemFailureTcMax
        {
            get
            {
                CheckDisposedStatus();
                return slSystemFailureTc.Maximum;
            }
            set
            {
                CheckDisposedStatus();
                Utility.Threading.ExecuteAction(() => { slSystemFailureTc.Maximum = value; }, this);
            }
        }

        /// <summary>
        /// Get/Set the cool aoc led minimum value
        /// </summary>
        public int CoolAocLedMin
        {
            get
            {
                CheckDisposedStatus();
                return slCoolLedAoc.Minimum;
            }
            set
            {
                CheckDisposedStatus();
                Utility.Threading.ExecuteAction(() => { slCoolLedAoc.Minimum = value; }, this);
            }
        }

        /// <summary>
        /// Get/Set the cool aoc led maximum value
        /// </summary>
        public int CoolAocLedMax
        {
            get
            {
                CheckDisposedStatus();
                return slCoolLedAoc.Maximum;
            }
            set
            {
                CheckDisposedStatus();
                Utility.Threading.ExecuteAction(() => { slCoolLedAoc.Maximum = value; }, this);
            }
        }

        /// <summary>
        /// Get/Set the warm aoc led minimum value
        /// </summary>
        public int WarmAocLedMin
        {
            get
            {
                CheckDisposedStatus();
                return slWarmLedAoc.Minimum;
            }
            set
            {
                CheckDisposedStatus();
                Utility.Threading.ExecuteAction(() => { slWarmLedAoc.Minimum = value; }, this);
            }
        }

        /// <summary>
        /// Get/Set the warm aoc led maximum value
        /// </summary>
        public int WarmAocLedMax
        {
            get
            {
                CheckDisposedStatus();
                return slWarmLedAoc.Maximum;
            }
            set
            {
                CheckDisposedStatus();
                Utility.Threading.ExecuteAction(() => { slWarmLedAoc.Maximum = value; }, this);
            }
        }


        #endregion

        #region Public methods

        /// <summary>
        /// Defines list of configuration methods
        /// </summary>
        /// <param name="list">Collection of string and key value</param>
        public void SetConfigurationMethodList(Dictionary<int, string> list)
        {
            CheckDisposedStatus();
            // The list keys and texts are handed to the combo box as they are. The integer in
            // LedStringConfiguration is the combo's SelectedIndex, not a dictionary key.
            Utility.Threading.ExecuteAction(() =>
                { cbsLedStringConfiguration.SetDataSource(list); }, this);
        }

        /// <summary>
        /// Defines list of light output over Tc range options
        /// </summary>
        /// <param name="list">Collection of string and key value</param>
        public void SetLightOutputOverTcList(Dictionary<int, string> list)
        {
            CheckDisposedStatus();
            // As with the configuration list, LightOutputOverTcRange is read back as
            // SelectedIndex, not as a dictionary key.
            Utility.Threading.ExecuteAction(() =>
                {cbsLightOutputOverTcRange.SetDataSource(list); }, this);
        }

        /// <summary>
        /// Prevent firing events
        /// </summary>
        public void SuspendEvents()
        {
            CheckDisposedStatus();
            // This suppresses only the public Changed events and the inner-limit refresh that
            // follows the x, y and CCT events. The child widgets still change, so a host can apply
            // values in bulk without getting a report for each one.
            _holdEvents = true;
        }

        /// <summary>
        /// Allow firing events
        /// </summary>
        public void ResumeEvents()
        {
            CheckDisposedStatus();
            // Resuming does not replay changes that were made while events were held.
            _holdEvents = false;
        }

        #endregion

        #region Overridden method

        /// <summary>
        /// Dispose method.
        /// </summary>
        /// <param name="disposing">Is control disposing?</param>
        protected override void Dispose(bool disposing)
        {
            // The decorators are disposed before the base call, while the widgets they wrap still
            // exist. This runs on every Dispose call, including when disposing is false.
            _decoratorLedStringConfiguration.Dispose();
            _decoratorCoolRatedCurrent.Dispose();
            _decoratorWarmRatedCurrent.Dispose();
            _decoratorCoolX.Dispose();
            _decoratorWarmX.Dispose();
            _decoratorCoolY.Dispose();
            _decoratorWarmY.Dispose();
            _decoratorCoolTc.Dispose();
            _decoratorWarmTc.Dispose();
            _decoratorCoolRatedLumen.Dispose();
            _decoratorWarmRatedLumen.Dispose();
            _decoratorLightOutputOverTcRange.Dispose();
            _decoratorCoolLedLm.Dispose();
            _decoratorWarmLedLm.Dispose();
            _decoratorCoolLedAoc.Dispose();
            _decoratorWarmLedAoc.Dispose();
            _decoratorPowerOnTc.Dispose();
            _decoratorSystemFailureTc.Dispose();
            _decoratorTcCoolest.Dispose();
            _decoratorTcWarmest.Dispose();
            _decoratorTcOffset.Dispose();

            // base.Dispose disposes the child controls and sets IsDisposed. After that, every
            // public member throws through CheckDisposedStatus.
            base.Dispose(disposing);
        }

        #endregion

        #region private methods

        /// <summary>
        /// Check if component was already disposed
        /// </summary>
        private void CheckDisposedStatus()
        {
            // Every public getter and setter calls this first, so use after disposal throws
            // ObjectDisposedException naming the concrete type instead of reaching a disposed
            // widget.
            if (IsDisposed)
            {
                throw new ObjectDisposedException(GetType().Name);
            }
        }

        #endregion

        #region Events handlers

        /// <summary>
        /// Raises event ChangedLedStringConfiguration when LedStringConfiguration was changed
        /// </summary>
        private void OnChangedLedStringConfiguration()
        {
            // This guard is shared by every OnChanged method. While _holdEvents is set, the host
            // hears nothing.
            if (_holdEvents)
            {
                return;
            }

            // The null-conditional Invoke skips the call when no handler is attached.
            ChangedLedStringConfiguration?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Raises event ChangedCoolRatedCurrent when CoolRatedCurrent was changed
        /// </summary>
        private void OnChangedCoolRatedCurrent()
        {
            if (_holdEvents)
            {
                return;
            }

            ChangedCoolRatedCurrent?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Raises event ChangedWarmRatedCurrent when WarmRatedCurrent was changed
        /// </summary>
        private void OnChangedWarmRatedCurrent()
        {
            if (_holdEvents)
            {
                return;
            }

            ChangedWarmRatedCurrent?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Raises event - on changed CoolX
        /// </summary>
        private void OnChangedCoolX()
        {
            if (_holdEvents)
            {
                return;
            }

            // The host is notified before the inner limits are recalculated. A handler that reads
            // the slider limits here sees the values from before the refresh.
            ChangedCoolX?.Invoke(this, EventArgs.Empty);
            // The inner-limit refresh runs only when events are not held. While suspended, changes
            // to x, y or CCT do not update the slider limits.
            UpdateAdditionalConfigurationInnerMinMax();
        }

        /// <summary>
        /// Raises event - on changed WarmX
        /// </summary>
        private void OnChangedWarmX()
        {
            if (_holdEvents)
            {
                return;
            }

            // The order is the same as CoolX: raise the event first, then refresh the limits. The
            // refresh is skipped whenever events are held.
            ChangedWarmX?.Invoke(this, EventArgs.Empty);
            UpdateAdditionalConfigurationInnerMinMax();
        }

        /// <summary>
        /// Raises event - on changed CoolY
        /// </summary>
        private void OnChangedCoolY()
        {
            if (_holdEvents)
            {
                return;
            }

            // The order is the same as CoolX. Only the x, y and CCT handlers refresh the slider
            // limits.
            ChangedCoolY?.Invoke(this, EventArgs.Empty);
            UpdateAdditionalConfigurationInnerMinMax();
        }

        /// <summary>
        /// Raises event - on changed WarmY
        /// </summary>
        private void OnChangedWarmY()
        {
            if (_holdEvents)
            {
                return;
            }

            // The order is the same as CoolX: event first, then limit refresh.
            ChangedWarmY?.Invoke(this, EventArgs.Empty);
            UpdateAdditionalConfigurationInnerMinMax();
        }

        /// <summary>
        /// Raises event - on changed CoolTc
        /// </summary>
        private void OnChangedCoolTc()
        {
            if (_holdEvents)
            {
                return;
            }

            // The order is the same as CoolX. Both CCT boxes also trigger the inner-limit refresh.
            ChangedCoolTc?.Invoke(this, EventArgs.Empty);
            UpdateAdditionalConfigurationInnerMinMax();
        }

        /// <summary>
        /// Raises event - on changed WarmTc
        /// </summary>
        private void OnChangedWarmTc()
        {
            if (_holdEvents)
            {
                return;
            }

            // The order is the same as CoolX: event first, then limit refresh.
            ChangedWarmTc?.Invoke(this, EventArgs.Empty);
            UpdateAdditionalConfigurationInnerMinMax();
        }

        /// <summary>
        /// Raises event ChangedCoolRatedLumen when CoolRatedLumen was changed
        /// </summary>
        private void OnChangedCoolRatedLumen()
        {
            if (_holdEvents)
            {
                return;
            }

            ChangedCoolRatedLumen?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Raises event ChangedWarmRatedLumen when WarmRatedLumen was changed
        /// </summary>
        private void OnChangedWarmRatedLumen()
        {
            if (_holdEvents)
            {
                return;
            }

            ChangedWarmRatedLumen?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Raises event ChangedLightOutputOverTcRange when LightOutputOverTcRange was changed
        /// </summary>
        private void OnChangedLightOutputOverTcRange()
        {
            if (_holdEvents)
            {
                return;
            }

            ChangedLightOutputOverTcRange?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Raises event ChangedCoolLedLm when CoolLedLm was changed
        /// </summary>
        private void OnChangedCoolLedLm()
        {
            if (_holdEvents)
            {
                return;
            }

            ChangedCoolLedLm?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Raises event ChangedWarmLedLm when WarmLedLm was changed
        /// </summary>
        private void OnChangedWarmLedLm()
        {
            if (_holdEvents)
            {
                return;
            }

            ChangedWarmLedLm?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Raises event ChangedCoolLedAoc when CoolLedAoc was changed
        /// </summary>
        private void OnChangedCoolLedAoc()
        {
            if (_holdEvents)
            {
                return;
            }

            ChangedCoolLedAoc?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Raises event ChangedWarmLedAoc when WarmLedAoc was changed
        /// </summary>
        private void OnChangedWarmLedAoc()
        {
            if (_holdEvents)
            {
                return;
            }

            ChangedWarmLedAoc?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Raises event ChangedPowerOnTc when PowerOnTc was changed
        /// </summary>
        private void OnChangedPowerOnTc()
        {
            if (_holdEvents)
            {
                return;
            }

            ChangedPowerOnTc?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Raises event ChangedSystemFailureTc when SystemFailureTc was changed
        /// </summary>
        private void OnChangedSystemFailureTc()
        {
            if (_holdEvents)
            {
                return;
            }

            ChangedSystemFailureTc?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Raises event ChangedTcCoolest when TcCoolest was changed
        /// </summary>
        private void OnChangedTcCoolest()
        {
            if (_holdEvents)
            {
                return;
            }

            ChangedTcCoolest?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Raises event ChangedTcWarmest when TcWarmest was changed
        /// </summary>
        private void OnChangedTcWarmest()
        {
            if (_holdEvents)
            {
                return;
            }

            ChangedTcWarmest?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Raises event ChangedTcOffset when TcOffset was changed
        /// </summary>
        private void OnChangedTcOffset()
        {
            if (_holdEvents)
            {
                return;
            }

            ChangedTcOffset?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Event - occurs when the LedStringConfiguration is changed
        /// </summary>
        public event EventHandler ChangedLedStringConfiguration;

        /// <summary>
        /// Event - occurs when the CoolRatedCurrent is changed
        /// </summary>
        public event EventHandler ChangedCoolRatedCurrent;

        /// <summary>
        /// Event - occurs when the WarmRatedCurrent is changed
        /// </summary>
        public event EventHandler ChangedWarmRatedCurrent;

        /// <summary>
        /// Event - occurs when the CoolX is changed
        /// </summary>
        public event EventHandler ChangedCoolX;

        /// <summary>
        /// Event - occurs when the WarmX is changed
        /// </summary>
        public event EventHandler ChangedWarmX;

        /// <summary>
        /// Event - occurs when the CoolY is changed
        /// </summary>
        public event EventHandler ChangedCoolY;

        /// <summary>
        /// Event - occurs when the WarmY is changed
        /// </summary>
        public event EventHandler ChangedWarmY;

        /// <summary>
        /// Event - occurs when the CoolTc is changed
        /// </summary>
        public event EventHandler ChangedCoolTc;

        /// <summary>
        /// Event - occurs when the WarmTc is changed
        /// </summary>
        public event EventHandler ChangedWarmTc;

        /// <summary>
        /// Event - occurs when the CoolRatedLumen is changed
        /// </summary>
        public event EventHandler ChangedCoolRatedLumen;

        /// <summary>
        /// Event - occurs when the WarmRatedLumen is changed
        /// </summary>
        public event EventHandler ChangedWarmRatedLumen;

        /// <summary>
        /// Event - occurs when the LightOutputOverTcRange is changed
        /// </summary>
        public event EventHandler ChangedLightOutputOverTcRange;

        /// <summary>
        /// Event - occurs when the CoolLedLm is changed
        /// </summary>
        public event EventHandler ChangedCoolLedLm;

        /// <summary>
        /// Event - occurs when the WarmLedLm is changed
        /// </summary>
        public event EventHandler ChangedWarmLedLm;

        /// <summary>
        /// Event - occurs when the CoolLedAoc is changed
        /// </summary>
        public event EventHandler ChangedCoolLedAoc;

        /// <summary>
        /// Event - occurs when the WarmLedAoc is changed
        /// </summary>
        public event EventHandler ChangedWarmLedAoc;

        /// <summary>
        /// Event - occurs when the PowerOnTc is changed
        /// </summary>
        public event EventHandler ChangedPowerOnTc;

        /// <summary>
        /// Event - occurs when the SystemFailureTc is changed
        /// </summary>
        public event EventHandler ChangedSystemFailureTc;

        /// <summary>
        /// Event - occurs when the TcCoolest is changed
        /// </summary>
        public event EventHandler ChangedTcCoolest;

        /// <summary>
        /// Event - occurs when the TcWarmest is changed
        /// </summary>
        public event EventHandler ChangedTcWarmest;

        /// <summary>
        /// Event - occurs when the TcOffset is changed
        /// </summary>
        public event EventHandler ChangedTcOffset;

        #endregion

        #region Controls events handlers

        /// <summary>
        /// On LedStringConfiguration change
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">event args</param>
        private void LedStringConfigurationChangedEvent(object sender, EventArgs e)
        {
            // This runs on SelectionChanged from the combo box. It reports the change but does not
            // call UpdateEnabledStateOfCoolWarm; only the LedStringConfiguration setter does that.
            OnChangedLedStringConfiguration();
        }

        /// <summary>
        /// On CoolRatedCurrent change
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">event args</param>
        private void CoolRatedCurrentChangedEvent(object sender, EventArgs e)
        {
            // This handler is wired to Leave, not TextChanged. The host is told when focus leaves
            // the box, even if the text did not change.
            OnChangedCoolRatedCurrent();
        }

        /// <summary>
        /// On WarmRatedCurrent change
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">event args</param>
        private void WarmRatedCurrentChangedEvent(object sender, EventArgs e)
        {
            OnChangedWarmRatedCurrent();
        }

        /// <summary>
        /// On CoolX change
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">event args</param>
        private void CoolXChangedEvent(object sender, EventArgs e)
        {
            // This is also wired to Leave, so leaving the box without editing still raises
            // ChangedCoolX and refreshes the limits.
            OnChangedCoolX();
        }

        /// <summary>
        /// On WarmX change
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">event args</param>
        private void WarmXChangedEvent(object sender, EventArgs e)
        {
            OnChangedWarmX();
        }

        /// <summary>
        /// On CoolY change
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">event args</param>
        private void CoolYChangedEvent(object sender, EventArgs e)
        {
            OnChangedCoolY();
        }

        /// <summary>
        /// On WarmY change
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">event args</param>
        private void WarmYChangedEvent(object sender, EventArgs e)
        {
            OnChangedWarmY();
        }

        /// <summary>
        /// On CoolTc change
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">event args</param>
        private void CoolTcChangedEvent(object sender, EventArgs e)
        {
            OnChangedCoolTc();
        }

        /// <summary>
        /// On WarmTc change
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">event args</param>
        private void WarmTcChangedEvent(object sender, EventArgs e)
        {
            OnChangedWarmTc();
        }

        /// <summary>
        /// On CoolRatedLumen change
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">event args</param>
        private void CoolRatedLumenChangedEvent(object sender, EventArgs e)
        {
            OnChangedCoolRatedLumen();
        }

        /// <summary>
        /// On WarmRatedLumen change
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">event args</param>
        private void WarmRatedLumenChangedEvent(object sender, EventArgs e)
        {
            OnChangedWarmRatedLumen();
        }

        /// <summary>
        /// On LightOutputOverTcRange change
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">event args</param>
        private void LightOutputOverTcRangeChangedEvent(object sender, EventArgs e)
        {
            // This reports the change only. UpdateEnabledStateOfLlc runs only through the
            // LightOutputOverTcRange setter.
            OnChangedLightOutputOverTcRange();
        }

        /// <summary>
        /// On CoolLedLm change
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">event args</param>
        private void CoolLedLmChangedEvent(object sender, EventArgs e)
        {
            // The lumen boxes are wired to TextChanged, so the event fires on every keystroke. The
            // text set by the host also raises it unless events are held.
            OnChangedCoolLedLm();
        }

        /// <summary>
        /// On WarmLedLm change
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">event args</param>
        private void WarmLedLmChangedEvent(object sender, EventArgs e)
        {
            OnChangedWarmLedLm();
        }

        /// <summary>
        /// On CoolLedAoc change
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">event args</param>
        private void CoolLedAocChangedEvent(object sender, EventArgs e)
        {
            OnChangedCoolLedAoc();
        }

        /// <summary>
        /// On WarmLedAoc change
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">event args</param>
        private void WarmLedAocChangedEvent(object sender, EventArgs e)
        {
            OnChangedWarmLedAoc();
        }

        /// <summary>
        /// On PowerOnTc change
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">event args</param>
        private void PowerOnTcChangedEvent(object sender, EventArgs e)
        {
            OnChangedPowerOnTc();
        }

        /// <summary>
        /// On SystemFailureTc change
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">event args</param>
        private void SystemFailureTcChangedEvent(object sender, EventArgs e)
        {
            OnChangedSystemFailureTc();
        }

        /// <summary>
        /// On TcCoolest
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">event args</param>
        private void TcCoolestChangedEvent(object sender, EventArgs e)
        {
            OnChangedTcCoolest();
        }

        /// <summary>
        /// On TcWarmest change
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">event args</param>
        private void TcWarmestChangedEvent(object sender, EventArgs e)
        {
            OnChangedTcWarmest();
        }

        /// <summary>
        /// On TcOffset change
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">event args</param>
        private void TcOffsetChangedEvent(object sender, EventArgs e)
        {
            OnChangedTcOffset();
        }

        /// <summary>
        /// On key pressed - only digit is allowed
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">key press parameters</param>
        private void KeyPressIntegerOnly(object sender, KeyPressEventArgs e)
        {
            // Digits pass, and so do control characters, which keeps Backspace and clipboard
            // shortcuts working. Everything else, including '-' and '.', is dropped. Pasted text
            // does not go through KeyPress and is not filtered.
            e.Handled = !char.IsDigit(e.KeyChar) && !char.IsControl(e.KeyChar);
        }

        /// <summary>
        /// On key pressed - only double not negative is allowed
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">key press parameters</param>
        private void KeyPressDoubleOnly(object sender, KeyPressEventArgs e)
        {
            // Only ZentevikTextBox senders are filtered. For any other sender, every key passes.
            if (sender is ZentevikTextBox textBox)
            {
                // The check looks for a point anywhere in the current text, not just the
                // selection. Selecting "0.3" and typing "." is refused even though the typed point
                // would replace the existing one.
                bool hasPoint = textBox.Text.Contains(".");

                // Digits and control keys always pass. A '.' passes only if the text has no point
                // yet, so "0.31" is accepted and a second '.' is dropped. A minus sign is never
                // accepted.
                e.Handled = !char.IsDigit(e.KeyChar) && 
                            !char.IsControl(e.KeyChar) && 
                            (hasPoint || e.KeyChar != '.');
            }
        }

        #endregion

        /// <summary>
        /// Updates enabled state of cool warm component depended on selected index
        /// </summary>
        /// <param name="selectedIndex">selected index of combo box</param>
        private void UpdateEnabledStateOfCoolWarm(int selectedIndex)
        {
            // Index 0 is the configuration by x and y. The CCT boxes are disabled, but their text
            // is kept.
            if (selectedIndex == 0)
            {
                tbCoolX.Enabled = true;
                tbCoolY.Enabled = true;
                tbCoolTc.Enabled = false;
                tbWarmX.Enabled = true;
                tbWarmY.Enabled = true;
                tbWarmTc.Enabled = false;
                lblConfigurationByTcNote.Visible = false;
            }
            else if (selectedIndex == 1)
            {
                tbCoolX.Enabled = false;
                // The x and y boxes are cleared when switching to configuration by CCT, so the
                // values read back are empty rather than stale coordinates. Setting Text does not
                // raise the Leave-driven change events.
                tbCoolX.Text = string.Empty;
                tbCoolY.Enabled = false;
                tbCoolY.Text = string.Empty;
                tbCoolTc.Enabled = true;
                tbWarmX.Enabled = false;
                tbWarmX.Text = string.Empty;
                tbWarmY.Enabled = false;
                tbWarmY.Text = string.Empty;
                tbWarmTc.Enabled = true;
                // The note about estimated x and y values is shown only in the CCT mode.
                lblConfigurationByTcNote.Visible = true;
            }
        }

        /// <summary>
        /// Updates enabled state of LLC component depended on selected index
        /// </summary>
        /// <param name="selectedIndex">selected index of combo box</param>
        private void UpdateEnabledStateOfLlc(int selectedIndex)
        {
            if (selectedIndex == 0)
            {
                // In mode 0, only the cool slider is enabled.
                tbCoolLedLm.Enabled = false;
                slCoolLedAoc.Enabled = true;
                tbWarmLedLm.Enabled = false;
                // Mode 0 disables the warm slider, while mode 1 enables it. This is the only
                // difference between the two branches.
                slWarmLedAoc.Enabled = false;
            }
            else if (selectedIndex == 1)
            {
                // In both modes the lumen boxes stay disabled, so their values can only be set by
                // the host.
                tbCoolLedLm.Enabled = false;
                slCoolLedAoc.Enabled = true;
                tbWarmLedLm.Enabled = false;
                slWarmLedAoc.Enabled = true;
            }
        }

        /// <summary>
        /// Changes color configuration min/max inner values in sliders
        /// </summary>
        private void UpdateAdditionalConfigurationInnerMinMax()
        {
            // Both range sliders take the same outer range: from TcWarmestMin to TcCoolestMax. The
            // properties are read back after each assignment, so the first two lines already fix
            // what the next two copy.
            slTcCoolest.Minimum = TcWarmestMin;
            slTcCoolest.Maximum = TcCoolestMax;
            slTcWarmest.Minimum = TcWarmestMin;
            slTcWarmest.Maximum = TcCoolestMax;

            // The inner limits stop the two ends from crossing: coolest cannot go below warmest,
            // and warmest cannot go above coolest. For example, warmest 3000 and coolest 6500 give
            // coolest an inner range of 3000 to max and warmest an inner range of min to 6500.
            slTcCoolest.InnerMinValue = TcWarmest;
            slTcWarmest.InnerMaxValue = TcCoolest;

            // The power-on value is held inside the current warmest-to-coolest band, which is 3000
            // to 6500 in the example above.
            slPowerOnTc.InnerMinValue = TcWarmest;
            slPowerOnTc.InnerMaxValue = TcCoolest;

            // The failure value is bounded by the same band as power-on.
            slSystemFailureTc.InnerMinValue = TcWarmest;
            slSystemFailureTc.InnerMaxValue = TcCoolest;
        }
    }
}
