/*
 * Presents a two-channel cool and warm LED tuning panel built in InitializeComponent. It holds
 * colour coordinates, CCT, rated lumen and rated current per channel, a light output mode with
 * lumen boxes and AOC sliders per channel, and a CCT offset slider. Each setting is exposed as a
 * value property, a BorderStatus property and a message property backed by its own
 * ZentevikStatusDecorator. Reads come straight from the control, and writes are sent through
 * Threading.ExecuteAction. Control events wired in InitializeComponent reach the ...ChangedEvent
 * handlers, whose OnChanged methods raise the public events unless SuspendEvents is in effect. The
 * two mode setters also switch which inputs are enabled.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Utility;

namespace LordeMex.Features
{
    /// <summary>
    ///  The control "Flex-Tune-Without DALI-209" for all DALI2 devices
    /// </summary>
    public partial class ZentevikFlexTuneWithoutDALI209 : UserControl
    {
        #region Private fields
        /// <summary>
        /// One decorator per input control, each bound in the constructor. Unlike the adaptive
        /// brightness panel, no message is shared between settings here.
        /// </summary>
        private readonly ZentevikStatusDecorator _decoratorLedStringConfiguration;
        private readonly ZentevikStatusDecorator _decoratorCoolRatedCurrent;
        private readonly ZentevikStatusDecorator _decoratorWarmRatedCurrent;
        private readonly ZentevikStatusDecorator _decoratorCoolX;
        private readonly ZentevikStatusDecorator _decoratorWarmX;
        private readonly ZentevikStatusDecorator _decoratorCoolY;
        private readonly ZentevikStatusDecorator _decoratorWarmY;
        private readonly ZentevikStatusDecorator _decoratorCoolTc;
        private readonly ZentevikStatusDecorator _decoratorWarmTc;
        private readonly ZentevikStatusDecorator _decoratorCoolRatedLumen;
        private readonly ZentevikStatusDecorator _decoratorWarmRatedLumen;
        private readonly ZentevikStatusDecorator _decoratorLightOutputOverTcRange;
        private readonly ZentevikStatusDecorator _decoratorCoolLedLm;
        private readonly ZentevikStatusDecorator _decoratorWarmLedLm;
        private readonly ZentevikStatusDecorator _decoratorCoolLedAoc;
        private readonly ZentevikStatusDecorator _decoratorWarmLedAoc;
        private readonly ZentevikStatusDecorator _decoratorTcOffset;
        /// <summary>
        /// While true, each of the seventeen OnChanged methods returns before raising its event. It
        /// is toggled by SuspendEvents and ResumeEvents without any nesting count.
        /// </summary>
        private bool _holdEvents;
        /// <summary>
        /// Starts as true and holds the last value written to ConfiguringAllowed. The getter
        /// returns it without checking tlpMain.
        /// </summary>
        private bool _configuringAllowed = true;
        #endregion

        #region Public Event Declarations

        /// <summary> changed LedStringConfiguration </summary>
        public event EventHandler ChangedLedStringConfiguration;

        /// <summary> changed Cool Rated Current </summary>
        public event EventHandler ChangedCoolRatedCurrent;

        /// <summary> changed Warm Rated Current </summary>
        public event EventHandler ChangedWarmRatedCurrent;

        /// <summary> changed Cool X </summary>
        public event EventHandler ChangedCoolX;

        /// <summary> changed Warm X </summary>
        public event EventHandler ChangedWarmX;

        /// <summary> changed Cool Y </summary>
        public event EventHandler ChangedCoolY;

        /// <summary> changed Warm Y </summary>
        public event EventHandler ChangedWarmY;

        /// <summary> changed Cool Tc </summary>
        public event EventHandler ChangedCoolTc;

        /// <summary> changed Warm Tc </summary>
        public event EventHandler ChangedWarmTc;

        /// <summary> changed Cool Rated Lumen </summary>
        public event EventHandler ChangedCoolRatedLumen;

        /// <summary> changed Warm Rated Lumen </summary>
        public event EventHandler ChangedWarmRatedLumen;

        /// <summary> changed Light Output Over Tc Range </summary>
        public event EventHandler ChangedLightOutputOverTcRange;

        /// <summary> changed Cool Led Lm </summary>
        public event EventHandler ChangedCoolLedLm;

        /// <summary> changed Warm Led Lm </summary>
        public event EventHandler ChangedWarmLedLm;

        /// <summary> changed Cool Led Aoc </summary>
        public event EventHandler ChangedCoolLedAoc;

        /// <summary> changed Warm Led Aoc</summary>
        public event EventHandler ChangedWarmLedAoc;

        /// <summary> changed TC Offset </summary>
        public event EventHandler ChangedTcOffset;

        #endregion

        #region Public accessors

        /// <summary>LedStringConfiguration</summary>
        public int LedStringConfiguration
        {
            get
            {
                CheckDisposedStatus();
                // Index into the configuration combobox. UpdateEnabledStateOfCoolWarm reads 0 as
                // configuration by x and y, and 1 as configuration by CCT.
                return cbsLedStringConfiguration.SelectedIndex;
            }
            set
            {
                CheckDisposedStatus();
                // The index is written first and the dependent controls are updated in a second
                // ExecuteAction call with the same value.
                Threading.ExecuteAction(() => cbsLedStringConfiguration.SelectedIndex = value, this);
                // The enabled state follows this setter only. LedStringConfigurationChangedEvent
                // just raises the event, so a selection made in the combobox itself does not
                // re-run this update.
                Threading.ExecuteAction(() => UpdateEnabledStateOfCoolWarm(value), this);
            }
        }

        /// <summary>LedStringConfigurationStatus</summary>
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
                // Border status of the configuration combobox, kept apart from the message in
                // _decoratorLedStringConfiguration.
                Threading.ExecuteAction(() => cbsLedStringConfiguration.WidgetStatus = value, this);
            }
        }

        /// <summary>LedStringConfigurationMessage</summary>
        public string LedStringConfigurationMessage
        {
            get
            {
                CheckDisposedStatus();
                // Message from the decorator bound to cbsLedStringConfiguration in the
                // constructor.
                return _decoratorLedStringConfiguration.StatusMessage;
            }
            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(() => _decoratorLedStringConfiguration.StatusMessage = value, this);
            }
        }

        /// <summary>CoolRatedCurrent</summary>
        public string CoolRatedCurrent
        {
            get
            {
                CheckDisposedStatus();
                // Raw text of at most 5 characters, limited to digits by KeyPressIntegerOnly, so
                // an empty string is possible and parsing is left to the caller.
                return tbCoolRatedCurrent.Text;
            }
            set
            {
                CheckDisposedStatus();
                // ChangedCoolRatedCurrent is tied to the text box's Leave event, so writing Text
                // here does not raise it by itself.
                Threading.ExecuteAction(() => tbCoolRatedCurrent.Text = value, this);
            }
        }

        /// <summary>CoolRatedCurrentStatus</summary>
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
                Threading.ExecuteAction(() => tbCoolRatedCurrent.WidgetStatus = value, this);
            }
        }

        /// <summary>CoolRatedCurrentMessage</summary>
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
                Threading.ExecuteAction(() => _decoratorCoolRatedCurrent.StatusMessage = value, this);
            }
        }

        /// <summary>WarmRatedCurrent</summary>
        public string WarmRatedCurrent
        {
            get
            {
                CheckDisposedStatus();
                // Warm counterpart of CoolRatedCurrent, with the same 5-character, digits-only
                // text box.
                return tbWarmRatedCurrent.Text;
            }
            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(() => tbWarmRatedCurrent.Text = value, this);
            }
        }

        /// <summary>WarmRatedCurrentStatus</summary>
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
                Threading.ExecuteAction(() => tbWarmRatedCurrent.WidgetStatus = value, this);
            }
        }

        /// <summary>WarmRatedCurrentMessage</summary>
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
                Threading.ExecuteAction(() => _decoratorWarmRatedCurrent.StatusMessage = value, this);
            }
        }

        /// <summary>CoolX</summary>
        public string CoolX
        {
            get
            {
                CheckDisposedStatus();
                // Raw text of at most 7 characters, and KeyPressDoubleOnly lets at most one '.' be
                // typed, such as "0.3127". It is cleared to empty when configuration by CCT is
                // selected through the setter.
                return tbCoolX.Text;
            }
            set
            {
                CheckDisposedStatus();
                // ChangedCoolX fires on Leave, so a programmatic write does not raise it until the
                // box loses focus after user interaction.
                Threading.ExecuteAction(() => tbCoolX.Text = value, this);
            }
        }

        /// <summary>CoolXStatus</summary>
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
                Threading.ExecuteAction(() => tbCoolX.WidgetStatus = value, this);
            }
        }

        /// <summary>CoolXMessage</summary>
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
                Threading.ExecuteAction(() => _decoratorCoolX.StatusMessage = value, this);
            }
        }

        /// <summary>WarmX</summary>
        public string WarmX
        {
            get
            {
                CheckDisposedStatus();
                // Same rules as CoolX: 7 characters, one dot, and cleared when
                // LedStringConfiguration is set to 1.
                return tbWarmX.Text;
            }
            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(() => tbWarmX.Text = value, this);
            }
        }

        /// <summary>WarmXStatus</summary>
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
                Threading.ExecuteAction(() => tbWarmX.WidgetStatus = value, this);
            }
        }

        /// <summary>WarmXMessage</summary>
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
                Threading.ExecuteAction(() => _decoratorWarmX.StatusMessage = value, this);
            }
        }

        /// <summary>CoolY</summary>
        public string CoolY
        {
            get
            {
                CheckDisposedStatus();
                // Same rules as CoolX: 7 characters, one dot, and cleared when
                // LedStringConfiguration is set to 1.
                return tbCoolY.Text;
            }
            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(() => tbCoolY.Text = value, this);
            }
        }

        /// <summary>CoolYStatus</summary>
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
                Threading.ExecuteAction(() => tbCoolY.WidgetStatus = value, this);
            }
        }

        /// <summary>CoolYMessage</summary>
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
                Threading.ExecuteAction(() => _decoratorCoolY.StatusMessage = value, this);
            }
        }

        /// <summary>WarmY</summary>
        public string WarmY
        {
            get
            {
                CheckDisposedStatus();
                // Same rules as CoolX: 7 characters, one dot, and cleared when
                // LedStringConfiguration is set to 1.
                return tbWarmY.Text;
            }
            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(() => tbWarmY.Text = value, this);
            }
        }

        /// <summary>WarmYStatus</summary>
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
                Threading.ExecuteAction(() => tbWarmY.WidgetStatus = value, this);
            }
        }

        /// <summary>WarmYMessage</summary>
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
                Threading.ExecuteAction(() => _decoratorWarmY.StatusMessage = value, this);
            }
        }

        /// <summary>CoolTc</summary>
        public string CoolTc
        {
            get
            {
                CheckDisposedStatus();
                // CCT is entered as whole digits up to 5 characters. This box is enabled only
                // after LedStringConfiguration has been set to 1.
                return tbCoolTc.Text;
            }
            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(() => tbCoolTc.Text = value, this);
            }
        }

        /// <summary>CoolTcStatus</summary>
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
                Threading.ExecuteAction(() => tbCoolTc.WidgetStatus = value, this);
            }
        }

        /// <summary>CoolTcMessage</summary>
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
                Threading.ExecuteAction(() => _decoratorCoolTc.StatusMessage = value, this);
            }
        }

        /// <summary>WarmTc</summary>
        public string WarmTc
        {
            get
            {
                CheckDisposedStatus();
                // Warm CCT text, with the same 5-digit limit and the same enabling rule as CoolTc.
                return tbWarmTc.Text;
            }
            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(() => tbWarmTc.Text = value, this);
            }
        }

        /// <summary>WarmTcStatus</summary>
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
                Threading.ExecuteAction(() => tbWarmTc.WidgetStatus = value, this);
            }
        }

        /// <summary>WarmTcMessage</summary>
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
                Threading.ExecuteAction(() => _decoratorWarmTc.StatusMessage = value, this);
            }
        }

        /// <summary>CoolRatedLumen</summary>
        public string CoolRatedLumen
        {
            get
            {
                CheckDisposedStatus();
                // Rated lumen as raw digit text, limited to 5 characters, with the change event
                // raised on Leave.
                return tbCoolRatedLumen.Text;
            }
            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(() => tbCoolRatedLumen.Text = value, this);
            }
        }

        /// <summary>CoolRatedLumenStatus</summary>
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
                Threading.ExecuteAction(() => tbCoolRatedLumen.WidgetStatus = value, this);
            }
        }

        /// <summary>CoolRatedLumenMessage</summary>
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
                Threading.ExecuteAction(() => _decoratorCoolRatedLumen.StatusMessage = value, this);
            }
        }

        /// <summary>WarmRatedLumen</summary>
        public string WarmRatedLumen
        {
            get
            {
                CheckDisposedStatus();
                // Warm counterpart of CoolRatedLumen.
                return tbWarmRatedLumen.Text;
            }
            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(() => tbWarmRatedLumen.Text = value, this);
            }
        }

        /// <summary>WarmRatedLumenStatus</summary>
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
                Threading.ExecuteAction(() => tbWarmRatedLumen.WidgetStatus = value, this);
            }
        }

        /// <summary>WarmRatedLumenMessage</summary>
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
                Threading.ExecuteAction(() => _decoratorWarmRatedLumen.StatusMessage = value, this);
            }
        }

        /// <summary>LightOutputOverTcRange</summary>
        public int LightOutputOverTcRange
        {
            get
            {
                CheckDisposedStatus();
                // Index into the light output mode combobox. UpdateEnabledStateOfLlc reads 0 as
                // cool only and 1 as threshold cool to warm.
                return cbsLightOutputOverTcRange.SelectedIndex;
            }
            set
            {
                CheckDisposedStatus();
                // The selection is written before the dependent controls are updated in a second
                // ExecuteAction call.
                Threading.ExecuteAction(() => cbsLightOutputOverTcRange.SelectedIndex = value, this);
                // As with LedStringConfiguration, only this setter refreshes the enabled state.
                // LightOutputOverTcRangeChangedEvent only raises the public event.
                Threading.ExecuteAction(() => UpdateEnabledStateOfLlc(value), this);
            }
        }

        /// <summary>LightOutputOverTcRangeStatus</summary>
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
                Threading.ExecuteAction(() => cbsLightOutputOverTcRange.WidgetStatus = value, this);
            }
        }

        /// <summary>LightOutputOverTcRangeMessage</summary>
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
                Threading.ExecuteAction(() => _decoratorLightOutputOverTcRange.StatusMessage = value, this);
            }
        }

        /// <summary>CoolLedLm</summary>
        public string CoolLedLm
        {
            get
            {
                CheckDisposedStatus();
                // Unlike the other text fields, this box raises its change through TextChanged, so
                // every edit raises ChangedCoolLedLm. That includes a programmatic write through
                // the setter below, unless events are suspended.
                return tbCoolLedLm.Text;
            }
            set
            {
                CheckDisposedStatus();
                // Wrap this setter in SuspendEvents and ResumeEvents when the host fills the box,
                // or its own ChangedCoolLedLm handler will run.
                Threading.ExecuteAction(() => tbCoolLedLm.Text = value, this);
            }
        }

        /// <summary>CoolLedLmStatus</summary>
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
                Threading.ExecuteAction(() => tbCoolLedLm.WidgetStatus = value, this);
            }
        }

        /// <summary>CoolLedLmMessage</summary>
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
                Threading.ExecuteAction(() => _decoratorCoolLedLm.StatusMessage = value, this);
            }
        }

        /// <summary>WarmLedLm</summary>
        public string WarmLedLm
        {
            get
            {
                CheckDisposedStatus();
                // Warm lumen box, also wired to TextChanged, so setting this property raises
                // ChangedWarmLedLm unless events are held.
                return tbWarmLedLm.Text;
            }
            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(() => tbWarmLedLm.Text = value, this);
            }
        }

        /// <summary>WarmLedLmStatus</summary>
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
                Threading.ExecuteAction(() => tbWarmLedLm.WidgetStatus = value, this);
            }
        }

        /// <summary>WarmLedLmMessage</summary>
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
                Threading.ExecuteAction(() => _decoratorWarmLedLm.StatusMessage = value, this);
            }
        }

        /// <summary>CoolLedAoc</summary>
        public int CoolLedAoc
        {
            get
            {
                CheckDisposedStatus();
                // Integer slider value in the slider's unit, "mA". Its range is set through
                // CoolAocLedMin and CoolAocLedMax.
                return slCoolLedAoc.Value;
            }
            set
            {
                CheckDisposedStatus();
                // Set the minimum and maximum before the value when loading a device, so the value
                // is applied against the intended range.
                Threading.ExecuteAction(() => slCoolLedAoc.Value = value, this);
            }
        }

        /// <summary>CoolLedAocStatus</summary>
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
                Threading.ExecuteAction(() => slCoolLedAoc.WidgetStatus = value, this);
            }
        }

        /// <summary>CoolLedAocMessage</summary>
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
                Threading.ExecuteAction(() => _decoratorCoolLedAoc.StatusMessage = value, this);
            }
        }

        /// <summary>WarmLedAoc</summary>
        public int WarmLedAoc
        {
            get
            {
                CheckDisposedStatus();
                // Warm channel slider value. Its range comes from WarmAocLedMin and WarmAocLedMax.
                return slWarmLedAoc.Value;
            }
            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(() => slWarmLedAoc.Value = value, this);
            }
        }

        /// <summary>WarmLedAocStatus</summary>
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
                Threading.ExecuteAction(() => slWarmLedAoc.WidgetStatus = value, this);
            }
        }

        /// <summary>WarmLedAocMessage</summary>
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
                Threading.ExecuteAction(() => _decoratorWarmLedAoc.StatusMessage = value, this);
            }
        }

        /// <summary>TcOffset</summary>
        public int TcOffset
        {
            get
            {
                CheckDisposedStatus();
                // The designer gives this slider a range of -1500 to 1500 in kelvin, so 0 means no
                // offset.
                return slTcOffset.Value;
            }
            set
            {
                CheckDisposedStatus();
                // Offset written to the slider through ExecuteAction. Values outside -1500 to 1500
                // are left to the slider to handle.
                Threading.ExecuteAction(() => slTcOffset.Value = value, this);
            }
        }

        /// <summary>TcOffsetStatus</summary>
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
                Threading.ExecuteAction(() => slTcOffset.WidgetStatus = value, this);
            }
        }

        /// <summary>TcOffsetMessage</summary>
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
                Threading.ExecuteAction(() => _decoratorTcOffset.StatusMessage = value, this);
            }
        }

        /// <summary>ConfiguringAllowed</summary>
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
                // The field is written on the calling thread before the panel update is sent
                // through ExecuteAction.
                _configuringAllowed = value;
                // Disabling tlpMain disables the controls it contains, and it does so without
                // changing their own Enabled values. The per-control states set by the two Update
                // methods come back into effect when the panel is re-enabled.
                Threading.ExecuteAction(() => tlpMain.Enabled = value, this);
            }
        }

        /// <summary>CoolAocLedMin</summary>
        public int CoolAocLedMin
        {
            get
            {
                CheckDisposedStatus();
                // Lower bound of the cool AOC slider. The designer leaves it at the slider's
                // default until the host sets it.
                return slCoolLedAoc.Minimum;
            }
            set
            {
                CheckDisposedStatus();
                // Routed through ExecuteAction like the value setters.
                Threading.ExecuteAction(() => slCoolLedAoc.Minimum = value, this);
            }
        }

        /// <summary>CoolAocLedMax</summary>
        public int CoolAocLedMax
        {
            get
            {
                CheckDisposedStatus();
                // Upper bound of the cool AOC slider.
                return slCoolLedAoc.Maximum;
            }
            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(() => slCoolLedAoc.Maximum = value, this);
            }
        }

        /// <summary>WarmAocLedMin</summary>
        public int WarmAocLedMin
        {
            get
            {
                CheckDisposedStatus();
                // Lower bound of the warm AOC slider, which is independent of the cool slider's
                // range.
                return slWarmLedAoc.Minimum;
            }
            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(() => slWarmLedAoc.Minimum = value, this);
            }
        }

        /// <summary>WarmAocLedMax</summary>
        public int WarmAocLedMax
        {
            get
            {
                CheckDisposedStatus();
                // Upper bound of the warm AOC slider.
                return slWarmLedAoc.Maximum;
            }
            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(() => slWarmLedAoc.Maximum = value, this);
            }
        }

        /// <summary>Set configuration method list</summary>
        public void SetConfigurationMethodList(Dictionary<int, string> list)
        {
            CheckDisposedStatus();
            // Despite the method name, the list fills the LED string configuration combobox, whose
            // indexes 0 and 1 UpdateEnabledStateOfCoolWarm interprets. The enabled state is not
            // recalculated here.
            Threading.ExecuteAction(() => cbsLedStringConfiguration.SetDataSource(list), this);
        }

        /// <summary>Set light output over Tc range list</summary>
        public void SetLightOutputOverTcList(Dictionary<int, string> list)
        {
            CheckDisposedStatus();
            // Fills the light output mode combobox. Set LightOutputOverTcRange afterwards so the
            // lumen boxes and sliders match the selection.
            Threading.ExecuteAction(() => cbsLightOutputOverTcRange.SetDataSource(list), this);
        }
        #endregion

        #region Construction
        /// <summary>
        /// Class constructor
        /// </summary>
        public ZentevikFlexTuneWithoutDALI209()
        {
            // Must come first: the decorators below are given the controls that
            // InitializeComponent creates.
            InitializeComponent();
            // Seventeen decorators, each bound to one input, including the two comboboxes and the
            // three sliders.
            _decoratorLedStringConfiguration = new ZentevikStatusDecorator(cbsLedStringConfiguration);
            _decoratorCoolRatedCurrent = new ZentevikStatusDecorator(tbCoolRatedCurrent);
            _decoratorWarmRatedCurrent = new ZentevikStatusDecorator(tbWarmRatedCurrent);
            _decoratorCoolX = new ZentevikStatusDecorator(tbCoolX);
            _decoratorWarmX = new ZentevikStatusDecorator(tbWarmX);
            _decoratorCoolY = new ZentevikStatusDecorator(tbCoolY);
            _decoratorWarmY = new ZentevikStatusDecorator(tbWarmY);
            _decoratorCoolTc = new ZentevikStatusDecorator(tbCoolTc);
            _decoratorWarmTc = new ZentevikStatusDecorator(tbWarmTc);
            _decoratorCoolRatedLumen = new ZentevikStatusDecorator(tbCoolRatedLumen);
            _decoratorWarmRatedLumen = new ZentevikStatusDecorator(tbWarmRatedLumen);
            _decoratorLightOutputOverTcRange = new ZentevikStatusDecorator(cbsLightOutputOverTcRange);
            _decoratorCoolLedLm = new ZentevikStatusDecorator(tbCoolLedLm);
            _decoratorWarmLedLm = new ZentevikStatusDecorator(tbWarmLedLm);
            _decoratorCoolLedAoc = new ZentevikStatusDecorator(slCoolLedAoc);
            _decoratorWarmLedAoc = new ZentevikStatusDecorator(slWarmLedAoc);
            _decoratorTcOffset = new ZentevikStatusDecorator(slTcOffset);
        }
        #endregion

        #region Public methods
        /// <summary>Suspend events</summary>
        public void SuspendEvents()
        {
            CheckDisposedStatus();
            // Sets the flag that every OnChanged method checks. The Update methods and text
            // clearing still run while it is set.
            _holdEvents = true;
        }

        /// <summary>Resume events</summary>
        public void ResumeEvents()
        {
            CheckDisposedStatus();
            // Clears the flag. Changes that happened while it was set are not raised afterwards.
            _holdEvents = false;
        }
        #endregion

        #region Clean-Up
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // All seventeen decorators are disposed before base.Dispose tears down the controls
            // they wrap.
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
            _decoratorTcOffset.Dispose();
            // Base disposal runs last, after every decorator has been released.
            base.Dispose(disposing);
        }
        #endregion

        #region Private Helpers
        private void CheckDisposedStatus()
        {
            // Guard shared by every public accessor and method, so any use after disposal throws
            // instead of reaching disposed controls.
            if (IsDisposed)
            {
                throw new ObjectDisposedException(GetType().Name);
            }
        }

        /// <summary>Fire the event related to changing LedStringConfiguration</summary>
        private void OnChangedLedStringConfiguration()
        {
            // Held events are dropped, not deferred, the same as in every OnChanged method below.
            if (_holdEvents)
            {
                return;
            }
            ChangedLedStringConfiguration?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>Fire the event related to changing CoolRatedCurrent</summary>
        private void OnChangedCoolRatedCurrent()
        {
            if (_holdEvents)
            {
                return;
            }
            // Triggered by Leave on tbCoolRatedCurrent, so it fires when focus leaves the box,
            // whether or not the text changed.
            ChangedCoolRatedCurrent?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>Fire the event related to changing WarmRatedCurrent</summary>
        private void OnChangedWarmRatedCurrent()
        {
            if (_holdEvents)
            {
                return;
            }
            ChangedWarmRatedCurrent?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>Fire the event related to changing CoolX</summary>
        private void OnChangedCoolX()
        {
            if (_holdEvents)
            {
                return;
            }
            // Triggered by Leave on tbCoolX. Subscribers read CoolX for the current text.
            ChangedCoolX?.Invoke(this, EventArgs.Empty);
            UpdateAdditionalConfigurationInnerMinMax();
        }

        /// <summary>Fire the event related to changing WarmX</summary>
        private void OnChangedWarmX()
        {
            if (_holdEvents)
            {
                return;
            }
            // Triggered by Leave on tbWarmX.
            ChangedWarmX?.Invoke(this, EventArgs.Empty);
            UpdateAdditionalConfigurationInnerMinMax();
        }

        /// <summary>Fire the event related to changing CoolY</summary>
        private void OnChangedCoolY()
        {
            if (_holdEvents)
            {
                return;
            }
            // Triggered by Leave on tbCoolY.
            ChangedCoolY?.Invoke(this, EventArgs.Empty);
            UpdateAdditionalConfigurationInnerMinMax();
        }

        /// <summary>Fire the event related to changing WarmY</summary>
        private void OnChangedWarmY()
        {
            if (_holdEvents)
            {
                return;
            }
            // Triggered by Leave on tbWarmY.
            ChangedWarmY?.Invoke(this, EventArgs.Empty);
            UpdateAdditionalConfigurationInnerMinMax();
        }

        /// <summary>Fire the event related to changing CoolTc</summary>
        private void OnChangedCoolTc()
        {
            if (_holdEvents)
            {
                return;
            }
            // Triggered by Leave on tbCoolTc.
            ChangedCoolTc?.Invoke(this, EventArgs.Empty);
            UpdateAdditionalConfigurationInnerMinMax();
        }

        /// <summary>Fire the event related to changing WarmTc</summary>
        private void OnChangedWarmTc()
        {
            if (_holdEvents)
            {
                return;
            }
            // Triggered by Leave on tbWarmTc.
            ChangedWarmTc?.Invoke(this, EventArgs.Empty);
            UpdateAdditionalConfigurationInnerMinMax();
        }

        /// <summary>Fire the event related to changing CoolRatedLumen</summary>
        private void OnChangedCoolRatedLumen()
        {
            if (_holdEvents)
            {
                return;
            }
            // Triggered by Leave on tbCoolRatedLumen.
            ChangedCoolRatedLumen?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>Fire the event related to changing WarmRatedLumen</summary>
        private void OnChangedWarmRatedLumen()
        {
            if (_holdEvents)
            {
                return;
            }
            ChangedWarmRatedLumen?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>Fire the event related to changing LightOutputOverTcRange</summary>
        private void OnChangedLightOutputOverTcRange()
        {
            if (_holdEvents)
            {
                return;
            }
            // Raised from the combobox's SelectionChanged event. The enabled state of the LLC
            // controls is not touched on this path.
            ChangedLightOutputOverTcRange?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>Fire the event related to changing CoolLedLm</summary>
        private void OnChangedCoolLedLm()
        {
            if (_holdEvents)
            {
                return;
            }
            // Raised from TextChanged, so it can fire once per keystroke while the user types a
            // lumen value.
            ChangedCoolLedLm?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>Fire the event related to changing WarmLedLm</summary>
        private void OnChangedWarmLedLm()
        {
            if (_holdEvents)
            {
                return;
            }
            ChangedWarmLedLm?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>Fire the event related to changing CoolLedAoc</summary>
        private void OnChangedCoolLedAoc()
        {
            if (_holdEvents)
            {
                return;
            }
            // Raised from the slider's ValueChangedEvent. Subscribers read CoolLedAoc for the
            // integer value.
            ChangedCoolLedAoc?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>Fire the event related to changing WarmLedAoc</summary>
        private void OnChangedWarmLedAoc()
        {
            if (_holdEvents)
            {
                return;
            }
            ChangedWarmLedAoc?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>Fire the event related to changing TCOffset</summary>
        private void OnChangedTcOffset()
        {
            if (_holdEvents)
            {
                return;
            }
            // Raised from the offset slider's ValueChangedEvent.
            ChangedTcOffset?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>event handler triggered by LedStringConfiguration's change</summary>
        private void LedStringConfigurationChangedEvent(object sender, EventArgs e) => OnChangedLedStringConfiguration();

        /// <summary>event handler triggered by CoolRatedCurrent's change</summary>
        private void CoolRatedCurrentChangedEvent(object sender, EventArgs e) => OnChangedCoolRatedCurrent();

        /// <summary>event handler triggered by WarmRatedCurrent's change</summary>
        private void WarmRatedCurrentChangedEvent(object sender, EventArgs e) => OnChangedWarmRatedCurrent();

        /// <summary>event handler triggered by CoolX's change</summary>
        private void CoolXChangedEvent(object sender, EventArgs e) => OnChangedCoolX();

        /// <summary>event handler triggered by WarmX's change</summary>
        private void WarmXChangedEvent(object sender, EventArgs e) => OnChangedWarmX();

        /// <summary>event handler triggered by CoolY's change</summary>
        private void CoolYChangedEvent(object sender, EventArgs e) => OnChangedCoolY();

        /// <summary>event handler triggered by WarmY's change</summary>
        private void WarmYChangedEvent(object sender, EventArgs e) => OnChangedWarmY();

        /// <summary>event handler triggered by CoolTc's change</summary>
        private void CoolTcChangedEvent(object sender, EventArgs e) => OnChangedCoolTc();

        /// <summary>event handler triggered by WarmTc's change</summary>
        private void WarmTcChangedEvent(object sender, EventArgs e) => OnChangedWarmTc();

        /// <summary>event handler triggered by CoolRatedLumen's change</summary>
        private void CoolRatedLumenChangedEvent(object sender, EventArgs e) => OnChangedCoolRatedLumen();

        /// <summary>event handler triggered by WarmRatedLumen's change</summary>
        private void WarmRatedLumenChangedEvent(object sender, EventArgs e) => OnChangedWarmRatedLumen();

        /// <summary>event handler triggered by LightOutputOverTcRange's change</summary>
        private void LightOutputOverTcRangeChangedEvent(object sender, EventArgs e) => OnChangedLightOutputOverTcRange();

        /// <summary>event handler triggered by CoolLedLm's change</summary>
        private void CoolLedLmChangedEvent(object sender, EventArgs e) => OnChangedCoolLedLm();

        /// <summary>event handler triggered by WarmLedLm's change</summary>
        private void WarmLedLmChangedEvent(object sender, EventArgs e) => OnChangedWarmLedLm();

        /// <summary>event handler triggered by CoolLedAoc's change</summary>
        private void CoolLedAocChangedEvent(object sender, EventArgs e) => OnChangedCoolLedAoc();

        /// <summary>event handler triggered by WarmLedAoc's change</summary>
        private void WarmLedAocChangedEvent(object sender, EventArgs e) => OnChangedWarmLedAoc();

        /// <summary>event handler triggered by TCOffset's change</summary>
        private void TcOffsetChangedEvent(object sender, EventArgs e) => OnChangedTcOffset();

        /// <summary>Check the key press of the controls to accept integer values only</summary>
        private void KeyPressIntegerOnly(object sender, KeyPressEventArgs e)
        {
            // Setting Handled rejects the character. For example, '4' and backspace are accepted,
            // while '.' or '-' is rejected, which keeps CCT, lumen and current boxes to whole
            // non-negative numbers.
            e.Handled = !(char.IsDigit(e.KeyChar) || char.IsControl(e.KeyChar));
        }

        /// <summary>Check the key press of the controls to accept double values only</summary>
        private void KeyPressDoubleOnly(object sender, KeyPressEventArgs e)
        {
            // Only ZentevikTextBox senders are filtered. Any other sender wired to this handler
            // accepts every key.
            if (sender is ZentevikTextBox zentevikTextBox)
            {
                // The check looks at the whole current text, so a second dot is refused. For
                // example, with "0.31" in the box, typing '.' is rejected, and with "0" it is
                // accepted.
                var isContainingDot = zentevikTextBox.Text.Contains(".");
                // Digits and control keys such as backspace always pass, and '.' passes only when
                // the text has no dot yet. Any other character, including ',' or '-', is rejected.
                e.Handled = !(char.IsDigit(e.KeyChar) || char.IsControl(e.KeyChar) || (!isContainingDot && (e.KeyChar == '.')));
            }
        }

        /// <summary>Update enabled/disabled state of the cool and warm controls based on the selected index</summary>
        private void UpdateEnabledStateOfCoolWarm(int selectedIndex)
        {
            // 0 => Configuration by x, y values
            // 1 => Configuration by CCT
            if (0 == selectedIndex)
            {
                // Index 0, configuration by x and y: coordinate boxes are editable and the CCT
                // boxes are locked, but their text is kept.
                tbCoolX.Enabled = true;
                tbCoolY.Enabled = true;
                tbCoolTc.Enabled = false;

                tbWarmX.Enabled = true;
                tbWarmY.Enabled = true;
                tbWarmTc.Enabled = false;

                // The estimation note is hidden while coordinates are entered directly.
                lblConfigurationByTcNote.Visible = false;
            }
            else if (1 == selectedIndex)
            {
                // Index 1, configuration by CCT: the coordinate boxes are locked and emptied, and
                // the CCT boxes become editable. Any other index, such as -1, changes nothing.
                tbCoolX.Enabled = false;
                // Clearing Text does not raise ChangedCoolX, because that event is tied to Leave.
                // The host therefore learns of the emptied values only by reading CoolX.
                tbCoolX.Text = string.Empty;
                tbCoolY.Enabled = false;
                tbCoolY.Text = string.Empty;
                tbCoolTc.Enabled = true;

                tbWarmX.Enabled = false;
                tbWarmX.Text = string.Empty;
                tbWarmY.Enabled = false;
                tbWarmY.Text = string.Empty;
                tbWarmTc.Enabled = true;

                // The note explaining that x and y are estimated is shown only in this mode.
                lblConfigurationByTcNote.Visible = true;
            }
        }
        /// <summary>Update enabled/disabled state of the LLC controls based on the selected index</summary>
        private void UpdateEnabledStateOfLlc(int selectedIndex)
        {
            // 0 => Limited to cool only
            // 1 => Threshold cool to warm
            if (0 == selectedIndex)
            {
                // Index 0: only the cool AOC slider is usable. Both lumen boxes stay disabled.
                tbCoolLedLm.Enabled = false;
                slCoolLedAoc.Enabled = true;

                tbWarmLedLm.Enabled = false;
                slWarmLedAoc.Enabled = false;
            }
            else if (1 == selectedIndex)
            {
                // Index 1 differs from 0 only in enabling the warm AOC slider. The lumen boxes
                // remain disabled, and other indexes leave every state unchanged.
                tbCoolLedLm.Enabled = false;
                slCoolLedAoc.Enabled = true;

                tbWarmLedLm.Enabled = false;
                slWarmLedAoc.Enabled = true;
            }
        }
        /// <summary>Update inner MinMax of additional configuration</summary>
        private void UpdateAdditionalConfigurationInnerMinMax()
        {
        }
        #endregion
    }
}
