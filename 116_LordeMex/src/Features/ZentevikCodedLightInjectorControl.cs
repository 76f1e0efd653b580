/*
 * Presents a coded light injector's settings as a user control: CRC use and preload, random data,
 * data length, five hex data bytes, IMI, IPI, symbol rate and modulation depth with its absolute
 * or relative type. Each setting has a value, a BorderStatus and a status message property. Reads
 * go straight to the widgets after a dispose check, and writes are passed to
 * Threading.ExecuteAction with this control. Widget enablement is recomputed in one place. Key and
 * validating handlers filter and normalize typed text, and widget changes are re-raised as public
 * events. InitializeDataLengthComboBox must run before DataLength is used.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Utility;

namespace LordeMex.Features
{
    public partial class ZentevikCodedLightInjectorControl : UserControl
    {
        /// <summary>
        /// Each decorator is bound to one widget and holds that widget's status message. The
        /// absolute/relative and data byte decorators wrap their layout panels, so one message
        /// covers the whole radio pair or all five byte boxes.
        /// </summary>
        private readonly ZentevikStatusDecorator _useRandomDataDecorator;
        private readonly ZentevikStatusDecorator _useCrcDecorator;
        private readonly ZentevikStatusDecorator _crcPreloadDecorator;
        private readonly ZentevikStatusDecorator _absRelDecorator;
        private readonly ZentevikStatusDecorator _dataLengthDecorator;
        private readonly ZentevikStatusDecorator _codedLightDataDecorator;
        private readonly ZentevikStatusDecorator _imiSliderDecorator;
        private readonly ZentevikStatusDecorator _ipiSliderDecorator;
        private readonly ZentevikStatusDecorator _symbolRateDecorator;
        private readonly ZentevikStatusDecorator _modDepthDecorator;

        /// <summary>
        /// Both flags start true and only feed ExecuteUpdates. Their setters rerun it only when the
        /// value really changes.
        /// </summary>
        private bool _enablingAllowed = true;
        private bool _configuringAllowed = true;

        public ZentevikCodedLightInjectorControl()
        {
            // Must come first: the decorators below wrap controls that exist only after this call.
            InitializeComponent();

            _useRandomDataDecorator = new ZentevikStatusDecorator(chkUseRData);
            _useCrcDecorator = new ZentevikStatusDecorator(chkUseCrc);
            _absRelDecorator = new ZentevikStatusDecorator(tlpAbsRel);
            _crcPreloadDecorator = new ZentevikStatusDecorator(tbCrcPreloadValue);
            _dataLengthDecorator = new ZentevikStatusDecorator(cbDataLength);
            _codedLightDataDecorator = new ZentevikStatusDecorator(tlpCodedLightData);
            _imiSliderDecorator = new ZentevikStatusDecorator(imiSlider);
            _ipiSliderDecorator = new ZentevikStatusDecorator(ipiSlider);
            _symbolRateDecorator = new ZentevikStatusDecorator(symbolRateSlider);
            _modDepthDecorator = new ZentevikStatusDecorator(modDepthSlider);

            // Applies the starting enablement. The designer checks chkEnable and both flags start
            // true, so every configurable widget starts enabled, and the byte boxes are enabled
            // while random data is off.
            ExecuteUpdates();
        }

        #region Public functions

        public bool FeatureEnabled
        {
            get
            {
                CheckDisposedStatus();
                return chkEnable.Checked;
            }
            set
            {
                CheckDisposedStatus();
                // Unlike the other value setters, this one also reruns ExecuteUpdates, since the
                // enablement of every configurable widget depends on this checkbox.
                Threading.ExecuteAction(() => chkEnable.Checked = value, this);
                Threading.ExecuteAction(ExecuteUpdates, this);
            }
        }

        public bool UseCrc
        {
            get
            {
                CheckDisposedStatus();
                return chkUseCrc.Checked;
            }
            set
            {
                CheckDisposedStatus();
                // Changing CRC use does not rerun ExecuteUpdates, so the preload box's enablement
                // is the same whatever this is.
                Threading.ExecuteAction(() => chkUseCrc.Checked = value, this);
            }
        }

        public BorderStatus UseCrcStatus
        {
            get
            {
                CheckDisposedStatus();
                return chkUseCrc.WidgetStatus;
            }
            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(() => chkUseCrc.WidgetStatus = value, this);
            }
        }

        public string UseCrcStatusMessage
        {
            get
            {
                CheckDisposedStatus();
                return _useCrcDecorator.StatusMessage;
            }
            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(() => _useCrcDecorator.StatusMessage = value, this);
            }
        }

        public bool UseRandomData
        {
            get
            {
                CheckDisposedStatus();
                return chkUseRData.Checked;
            }
            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(() => chkUseRData.Checked = value, this);
            }
        }

        public BorderStatus UseRandomDataStatus
        {
            get
            {
                CheckDisposedStatus();
                return chkUseRData.WidgetStatus;
            }
            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(() => chkUseRData.WidgetStatus = value, this);
            }
        }

        public string UseRandomDataStatusMessage
        {
            get
            {
                CheckDisposedStatus();
                return _useRandomDataDecorator.StatusMessage;
            }
            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(() => _useRandomDataDecorator.StatusMessage = value, this);
            }
        }

        public byte CrcPreloadValue
        {
            get
            {
                CheckDisposedStatus();
                // The preload box takes only digits, at most three, and CrcPreloadValueValidating
                // clamps it to 0..255. Text not yet validated, such as "300", makes byte.Parse
                // throw OverflowException, and empty text throws FormatException.
                return byte.Parse(tbCrcPreloadValue.Text);
            }
            set
            {
                CheckDisposedStatus();
                // byte.ToString gives at most three digits, which fits MaxLength 3. Setting Text
                // here raises no CrcPreloadValueChanged, because that event comes only from
                // validating.
                Threading.ExecuteAction(() => tbCrcPreloadValue.Text = value.ToString(), this);
            }
        }

        public BorderStatus CrcPreloadValueStatus
        {
            get
            {
                CheckDisposedStatus();
                return tbCrcPreloadValue.WidgetStatus;
            }
            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(() => tbCrcPreloadValue.WidgetStatus = value, this);
            }
        }

        public string CrcPreloadValueStatusMessage
        {
            get
            {
                CheckDisposedStatus();
                return _crcPreloadDecorator.StatusMessage;
            }
            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(() => _crcPreloadDecorator.StatusMessage = value, this);
            }
        }

        public byte AbsoluteRelative
        {
            get
            {
                CheckDisposedStatus();
                // Encodes the radio pair as 0 for absolute and 1 for relative.
                return rbAbsolute.Checked ? (byte)0 : (byte)1;
            }
            set
            {
                CheckDisposedStatus();
                // Any nonzero value selects relative, so writing 5 reads back as 1. Both buttons
                // are set explicitly rather than relying on the pair to clear each other.
                if (value == 0)
                {
                    Threading.ExecuteAction(() => rbAbsolute.Checked = true, this);
                    Threading.ExecuteAction(() => rbRelative.Checked = false, this);
                }
                else
                {
                    Threading.ExecuteAction(() => rbAbsolute.Checked = false, this);
                    Threading.ExecuteAction(() => rbRelative.Checked = true, this);
                }
            }
        }

        public BorderStatus AbsoluteRelativeStatus
        {
            get
            {
                CheckDisposedStatus();
                // Reads only the absolute button. The setter gives both buttons the same status,
                // so either one reflects the pair.
                return rbAbsolute.WidgetStatus;
            }
            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(() => rbAbsolute.WidgetStatus = rbRelative.WidgetStatus = value, this);
            }
        }

        public string AbsoluteRelativeStatusMessage
        {
            get
            {
                CheckDisposedStatus();
                return _absRelDecorator.StatusMessage;
            }
            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(() => _absRelDecorator.StatusMessage = value, this);
            }
        }

        public byte DataLength
        {
            get
            {
                CheckDisposedStatus();
                // Unboxes the combo's SelectedValue. Before InitializeDataLengthComboBox binds a
                // source, SelectedValue is null and the cast throws.
                return GetDataLengthComboBoxValue();
            }
            set
            {
                CheckDisposedStatus();
                // A value that is not in the list falls back to the first entry; see
                // SetDataLengthComboBoxValue.
                Threading.ExecuteAction(() => SetDataLengthComboBoxValue(value), this);
            }
        }

        public BorderStatus DataLengthStatus
        {
            get
            {
                CheckDisposedStatus();
                return cbDataLength.WidgetStatus;
            }
            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(() => cbDataLength.WidgetStatus = value, this);
            }
        }

        public string DataLengthStatusMessage
        {
            get
            {
                CheckDisposedStatus();
                return _dataLengthDecorator.StatusMessage;
            }
            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(() => _dataLengthDecorator.StatusMessage = value, this);
            }
        }

        public string CodedLightData
        {
            get
            {
                CheckDisposedStatus();
                // Joins the five boxes in byte order, so "0A", "FF", "00", "12" and "3B" give
                // "0AFF00123B". After validating, each box holds two hex digits, so the result is
                // ten characters with letter case kept as typed.
                return string.Concat(
                    tbCodedLightDataByte0.Text, 
                    tbCodedLightDataByte1.Text, 
                    tbCodedLightDataByte2.Text, 
                    tbCodedLightDataByte3.Text, 
                    tbCodedLightDataByte4.Text);
            }
            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(() => SetCodedLightData(value), this);
            }
        }

        public BorderStatus CodedLightDataStatus
        {
            get
            {
                CheckDisposedStatus();
                // Reads byte 0 only. The setter writes the same status to all five boxes, so any
                // one of them reflects the group.
                return tbCodedLightDataByte0.WidgetStatus;
            }
            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(() => SetWidgetStatusCodedLightData(value), this);
            }
        }

        public string CodedLightDataStatusMessage
        {
            get
            {
                CheckDisposedStatus();
                return _codedLightDataDecorator.StatusMessage;
            }
            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(() => _codedLightDataDecorator.StatusMessage = value, this);
            }
        }
        
        public byte Imi
        {
            get
            {
                CheckDisposedStatus();
                // The designer caps this slider, like the IPI slider, at 255, so the cast to byte
                // keeps the value.
                return (byte)imiSlider.Value;
            }
            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(() => imiSlider.Value = value, this);
            }
        }

        public BorderStatus ImiStatus
        {
            get
            {
                CheckDisposedStatus();
                return imiSlider.WidgetStatus;
            }
            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(() => imiSlider.WidgetStatus = value, this);
            }
        }

        public string ImiStatusMessage
        {
            get
            {
                CheckDisposedStatus();
                return _imiSliderDecorator.StatusMessage;
            }
            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(() => _imiSliderDecorator.StatusMessage = value, this);
            }
        }

        public byte Ipi
        {
            get
            {
                CheckDisposedStatus();
                return (byte)ipiSlider.Value;
            }
            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(() => ipiSlider.Value = value, this);
            }
        }

        public BorderStatus IpiStatus
        {
            get
            {
                CheckDisposedStatus();
                return ipiSlider.WidgetStatus;
            }
            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(() => ipiSlider.WidgetStatus = value, this);
            }
        }

        public string IpiStatusMessage
        {
            get
            {
                CheckDisposedStatus();
                return _ipiSliderDecorator.StatusMessage;
            }
            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(() => _ipiSliderDecorator.StatusMessage = value, this);
            }
        }

        public ushort SymbolRate
        {
            get
            {
                CheckDisposedStatus();
                // The designer range of 1000..8000 fits a ushort.
                return (ushort)symbolRateSlider.Value;
            }
            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(() => symbolRateSlider.Value = value, this);
            }
        }

        public BorderStatus SymbolRateStatus
        {
            get
            {
                CheckDisposedStatus();
                return symbolRateSlider.WidgetStatus;
            }
            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(() => symbolRateSlider.WidgetStatus = value, this);
            }
        }

        public string SymbolRateStatusMessage
        {
            get
            {
                CheckDisposedStatus();
                return _symbolRateDecorator.StatusMessage;
            }
            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(() => _symbolRateDecorator.StatusMessage = value, this);
            }
        }

        public byte ModulationDepth
        {
            get
            {
                CheckDisposedStatus();
                // Returns the slider's Value with a cast to byte, and the designer range of 10..30
                // fits. MultiplyFactorDecimal from SetModulationDepthMultiplyFactor is not applied
                // here.
                return (byte)modDepthSlider.Value;
            }
            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(() => modDepthSlider.Value = value, this);
            }
        }

        public BorderStatus ModulationDepthStatus
        {
            get
            {
                CheckDisposedStatus();
                return modDepthSlider.WidgetStatus;
            }
            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(() => modDepthSlider.WidgetStatus = value, this);
            }
        }

        public string ModulationDepthStatusMessage
        {
            get
            {
                CheckDisposedStatus();
                return _modDepthDecorator.StatusMessage;
            }
            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(() => _modDepthDecorator.StatusMessage = value, this);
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
                // The comparison skips a redundant ExecuteUpdates when the flag is written with
                // its current value.
                if (_configuringAllowed != value)
                {
                    _configuringAllowed = value;
                    Threading.ExecuteAction(ExecuteUpdates, this);
                }
            }
        }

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
        /// None of these events carries the new value, so handlers read it back through the
        /// properties. CrcPreloadValueChanged and CodedLightDataChanged come from validating. The
        /// rest come from the widget events that the designer wires to the handlers below.
        /// </summary>
        public event EventHandler FeatureEnabledChanged;
        public event EventHandler UseCrcChanged;
        public event EventHandler UseRandomDataChanged;
        public event EventHandler CrcPreloadValueChanged;
        public event EventHandler AbsRelChanged;
        public event EventHandler DataLengthChanged;
        public event EventHandler CodedLightDataChanged;
        public event EventHandler ImiChanged;
        public event EventHandler IpiChanged;
        public event EventHandler SymbolRateChanged;
        public event EventHandler ModulationDepthChanged;

        #endregion

        #region Methods

        public void SetModulationDepthMultiplyFactor(double value)
        {
            CheckDisposedStatus();
            // Only passes the factor to the modulation depth slider's MultiplyFactorDecimal.
            Threading.ExecuteAction(() => modDepthSlider.MultiplyFactorDecimal = value, this);
        }

        /// <summary>
        /// Binds the combo to the dictionary's pairs, with keys as values and strings as display
        /// text, then selects the first pair. SetDataLengthComboBoxValue casts DataSource back to
        /// this list type. An empty dictionary makes First throw InvalidOperationException. Unlike
        /// the properties, this touches the combo directly, with no dispose check and no Threading
        /// call.
        /// </summary>
        public void InitializeDataLengthComboBox(Dictionary<byte, string> dataLength)
        {
            // ToList keeps the dictionary's enumeration order, so the key that First returns is
            // also the list's first entry.
            cbDataLength.DataSource = dataLength.ToList();
            cbDataLength.ValueMember = "Key";
            cbDataLength.DisplayMember = "Value";
            cbDataLength.SelectedValue = dataLength.First().Key;
        }

        #endregion

        #region Protected functions

        protected override void Dispose(bool disposing)
        {
            // The decorators are released before the base disposes the child controls they wrap,
            // whatever the disposing flag is.
            _useCrcDecorator.Dispose();
            _useRandomDataDecorator.Dispose();
            _crcPreloadDecorator.Dispose();
            _absRelDecorator.Dispose();
            _dataLengthDecorator.Dispose();
            _codedLightDataDecorator.Dispose();
            _imiSliderDecorator.Dispose();
            _ipiSliderDecorator.Dispose();
            _symbolRateDecorator.Dispose();
            _modDepthDecorator.Dispose();

            base.Dispose(disposing);
        }

        #endregion

        #region Private functions

        private void CheckDisposedStatus()
        {
            // Every public property accessor and SetModulationDepthMultiplyFactor call this first,
            // so any use after disposal throws ObjectDisposedException named after the runtime
            // type.
            if (IsDisposed)
            {
                throw new ObjectDisposedException(this.GetType().Name);
            }
        }

        /// <summary>
        /// Recomputes which widgets can be used. The enable checkbox follows only EnablingAllowed.
        /// Every configurable widget needs ConfiguringAllowed and a checked enable box, and the
        /// byte boxes also need random data off. For example, with configuring allowed, the feature
        /// enabled and random data on, the sliders and checkboxes are enabled but the five byte
        /// boxes are not. It runs from the constructor, the FeatureEnabled setter and the two allow
        /// setters; the checkbox handlers only raise events.
        /// </summary>
        private void ExecuteUpdates()
        {
            chkEnable.Enabled = _enablingAllowed;
            // Reads through FeatureEnabled, and UseRandomData below is read the same way, so this
            // throws ObjectDisposedException if it runs after disposal.
            var enableConfigurables = _configuringAllowed && FeatureEnabled;
            chkUseCrc.Enabled = enableConfigurables;
            chkUseRData.Enabled = enableConfigurables;
            cbDataLength.Enabled = enableConfigurables;
            rbAbsolute.Enabled = enableConfigurables;
            rbRelative.Enabled = enableConfigurables;
            tbCrcPreloadValue.Enabled = enableConfigurables;
            tbCodedLightDataByte0.Enabled = !UseRandomData && enableConfigurables;
            tbCodedLightDataByte1.Enabled = !UseRandomData && enableConfigurables;
            tbCodedLightDataByte2.Enabled = !UseRandomData && enableConfigurables;
            tbCodedLightDataByte3.Enabled = !UseRandomData && enableConfigurables;
            tbCodedLightDataByte4.Enabled = !UseRandomData && enableConfigurables;
            imiSlider.Enabled = enableConfigurables;
            ipiSlider.Enabled = enableConfigurables;
            symbolRateSlider.Enabled = enableConfigurables;
            modDepthSlider.Enabled = enableConfigurables;
        }

        /// <summary>
        /// Applies one status to all five boxes and keeps them in step, so CodedLightDataStatus can
        /// read byte 0 alone.
        /// </summary>
        private void SetWidgetStatusCodedLightData(BorderStatus status)
        {
            tbCodedLightDataByte0.WidgetStatus = status;
            tbCodedLightDataByte1.WidgetStatus = status;
            tbCodedLightDataByte2.WidgetStatus = status;
            tbCodedLightDataByte3.WidgetStatus = status;
            tbCodedLightDataByte4.WidgetStatus = status;
        }

        /// <summary>
        /// Splits the string into five two-character slices, byte 0 first, so "0AFF00123B" gives
        /// "0A", "FF", "00", "12" and "3B". Characters after the tenth are ignored, a shorter
        /// string makes Substring throw ArgumentOutOfRangeException, and the characters are not
        /// checked for hex here. Setting Text raises no CodedLightDataChanged.
        /// </summary>
        private void SetCodedLightData(string data)
        {
            tbCodedLightDataByte0.Text = data.Substring(0, 2);
            tbCodedLightDataByte1.Text = data.Substring(2, 2);
            tbCodedLightDataByte2.Text = data.Substring(4, 2);
            tbCodedLightDataByte3.Text = data.Substring(6, 2);
            tbCodedLightDataByte4.Text = data.Substring(8, 2);
        }

        private byte GetDataLengthComboBoxValue()
        {
            return (byte)cbDataLength.SelectedValue;
        }

        private void SetDataLengthComboBoxValue(byte value)
        {
            // The cast expects the List<KeyValuePair<byte, string>> that
            // InitializeDataLengthComboBox binds. For example, with keys 1, 2 and 4, writing 3
            // selects key 1, the first entry.
            if (((List<KeyValuePair<byte, string>>)(cbDataLength.DataSource)).Any(x => x.Key == value))
            {
                cbDataLength.SelectedValue = value;
            }
            else
            {
                cbDataLength.SelectedValue = ((List<KeyValuePair<byte, string>>)(cbDataLength.DataSource))[0].Key;
            }
        }

        /// <summary>
        /// KeyPress filter for the preload box. Return first asks the container to validate, so an
        /// entry can be committed without leaving the box. After that only digits and Backspace get
        /// through, and Return itself, signs and letters are dropped.
        /// </summary>
        private void KeyPressed(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Return)
            {
                Validate();
            }

            if (char.IsDigit(e.KeyChar) || e.KeyChar == (char)Keys.Back)
            {
                e.Handled = false;
            }
            else
            {
                e.Handled = true;
            }
        }

        private void CrcPreloadValueValidating(object sender, CancelEventArgs e)
        {
            var tb = (TextBox)sender;
            // Empty text becomes "0", so the parse below succeeds and yields 0.
            if (tb.Text.Length == 0)
            {
                tb.Text = "0";
            }

            int v;
            // Text that does not parse as an int falls back to "0".
            if (!int.TryParse(tb.Text, out v))
            {
                tb.Text = "0";
            }
            else
            {
                // Clamps to 0..255 and rewrites the text in invariant form, so "300" becomes "255"
                // and "007" becomes "7".
                v = Math.Max(0, v);
                v = Math.Min(byte.MaxValue, v);
                tb.Text = v.ToString(System.Globalization.CultureInfo.InvariantCulture);
            }

            // Raised on every validation, even when the text has not changed. e.Cancel is never
            // set, so focus can always move on.
            InvokeCrcPreloadValueChanged();
        }

        /// <summary>
        /// Each forwarder re-raises a widget event with this control as sender and EventArgs.Empty,
        /// so subscribers never see the inner widget.
        /// </summary>
        private void OnFeatureEnabledChanged(object sender, EventArgs e)
        {
            FeatureEnabledChanged?.Invoke(this, EventArgs.Empty);
        }
        private void OnUseCrcChanged(object sender, EventArgs e)
        {
            UseCrcChanged?.Invoke(this, EventArgs.Empty);
        }
        private void OnUseRandomDataChanged(object sender, EventArgs e)
        {
            UseRandomDataChanged?.Invoke(this, EventArgs.Empty);
        }
        private void OnAbsRelChanged(object sender, EventArgs e)
        {
            AbsRelChanged?.Invoke(this, EventArgs.Empty);
        }
        private void OnDataLengthChanged(object sender, EventArgs e)
        {
            DataLengthChanged?.Invoke(this, EventArgs.Empty);
        }
        private void OnImiChanged(object sender, EventArgs e)
        {
            ImiChanged?.Invoke(this, EventArgs.Empty);
        }
        private void OnIpiChanged(object sender, EventArgs e)
        {
            IpiChanged?.Invoke(this, EventArgs.Empty);
        }
        private void OnSymbolRateChanged(object sender, EventArgs e)
        {
            SymbolRateChanged?.Invoke(this, EventArgs.Empty);
        }
        private void OnModulationDepthChanged(object sender, EventArgs e)
        {
            ModulationDepthChanged?.Invoke(this, EventArgs.Empty);
        }

        private void InvokeCrcPreloadValueChanged()
        {
            CrcPreloadValueChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// The same filter as KeyPressed, except that it accepts hex digits in either case plus
        /// Backspace.
        /// </summary>
        private void CodedLightDataByteKeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Return)
            {
                Validate();
            }

            // The pattern is anchored and tested against the one typed character, so it matches
            // exactly 0-9, A-F and a-f.
            var hexDigit = new System.Text.RegularExpressions.Regex("^[0-9A-Fa-f]*$");
            if (hexDigit.IsMatch(e.KeyChar.ToString()) || e.KeyChar == (char)Keys.Back)
            {
                e.Handled = false;
            }
            else
            {
                e.Handled = true;
            }
        }

        private void CodedLightDataByteValidating(object sender, CancelEventArgs e)
        {
            var tb = (TextBox)sender;
            // Pads the text to two characters: empty becomes "00" and a single digit gets a
            // leading zero, so "A" becomes "0A". Two digits stay as typed, which keeps
            // CodedLightData ten characters long.
            if (tb.Text.Length == 0)
            {
                tb.Text = "00";
            }
            else if (tb.Text.Length == 1)
            {
                tb.Text = $"{'0'}{tb.Text}";
            }

            // Raised on each validation of any byte box, even if nothing changed. e.Cancel is
            // never set, so focus can always leave.
            CodedLightDataChanged?.Invoke(this, new EventArgs());
        }

        #endregion
    }
}
