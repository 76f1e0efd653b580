/*
 * Binds curve rows 22 to 30 of a WinForms multi-channel CCT control to public properties and
 * relays changes in its child controls to the control's events. Each property reads its numeric
 * box directly, but writes only when the value differs from a private cached field, and then hands
 * the box assignment to Threading.ExecuteAction. The range setters, the status pusher and
 * UpdateActiveCurvesVisibility work across parallel CCT, warm and cold box arrays that share a row
 * index. A _suspendEvents flag, set by SuspendEvents and ResumeEvents, silences only the
 * curve-count and curve-value events; the slider events are never silenced.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Utility;

namespace LordeMex.Features
{
    public partial class ZentevikCctMultiChannelControl : UserControl
    {
        /// <summary>
        /// Warm percentage box of curve row 22, read as a byte. The getter and setter pair used
        /// here repeats for each property up to ColdPercentageNumeric30, with only the row number,
        /// box and cached field changing.
        /// </summary>
        public byte WarmPercentageNumeric22
        {
            get
            {
                // Every access first throws ObjectDisposedException once the control is disposed,
                // so a read after Dispose fails before it reaches the box.
                CheckDisposedStatus();
                // The value comes from the box itself, not from the cached field, so edits made in
                // the UI show up here. The decimal is cast to byte, so a fraction is dropped (42.9
                // gives 42) and anything above 255 or below 0 throws OverflowException.
                return (byte)nudWarmValue22.Value;
            }

            set
            {
                CheckDisposedStatus();
                // The change test compares against the cached field, not the box. If the user has
                // moved the box from 30 to 40 while the cache still holds 30, assigning 30 is
                // skipped and the box stays at 40.
                if (_numericUpDownWarmPercentageValue22 != value)
                {
                    // The cache is updated before the box assignment is handed off, so a repeat
                    // assignment of the same value is dropped even if that assignment has not yet
                    // run.
                    _numericUpDownWarmPercentageValue22 = value;
                    // The box is written inside the lambda given to Threading.ExecuteAction
                    // together with this control, rather than inline in the setter.
                    Threading.ExecuteAction(() => nudWarmValue22.Value = value, this);
                }
            }
        }

        /// <summary>
        /// Cold percentage box of row 22; it uses the same read-from-box, compare-with-cache and
        /// hand-off pattern as WarmPercentageNumeric22, with its own cached field.
        /// </summary>
        public byte ColdPercentageNumeric22
        {
            get
            {
                CheckDisposedStatus();
                // Same byte cast as the warm getter: out-of-range values throw, and fractions are
                // truncated.
                return (byte)nudColdValue22.Value;
            }

            set
            {
                CheckDisposedStatus();
                if (_numericUpDownColdPercentageValue22 != value)
                {
                    _numericUpDownColdPercentageValue22 = value;
                    Threading.ExecuteAction(() => nudColdValue22.Value = value, this);
                }
            }
        }

        /// <summary>
        /// CCT value box of row 23. Unlike the percentage properties it is an int, so the getter's
        /// cast throws only outside the int range, and a value such as 4000.5 reads as 4000.
        /// </summary>
        public int CctValueNumeric23
        {
            get
            {
                CheckDisposedStatus();
                return (int)nudCctCurveValue23.Value;
            }

            set
            {
                CheckDisposedStatus();
                // No range check happens here; the value goes to the box unchanged once it differs
                // from the cache.
                if (_numericUpDownCctCurveValue23 != value)
                {
                    _numericUpDownCctCurveValue23 = value;
                    Threading.ExecuteAction(() => nudCctCurveValue23.Value = value, this);
                }
            }
        }

        /// <summary>
        /// Row 23 warm percentage, following the WarmPercentageNumeric22 pattern with its own box
        /// and cache.
        /// </summary>
        public byte WarmPercentageNumeric23
        {
            get
            {
                CheckDisposedStatus();
                return (byte)nudWarmValue23.Value;
            }

            set
            {
                CheckDisposedStatus();
                if (_numericUpDownWarmPercentageValue23 != value)
                {
                    _numericUpDownWarmPercentageValue23 = value;
                    Threading.ExecuteAction(() => nudWarmValue23.Value = value, this);
                }
            }
        }

        /// <summary>
        /// Row 23 cold percentage; the byte cast in the getter throws above 255.
        /// </summary>
        public byte ColdPercentageNumeric23
        {
            get
            {
                CheckDisposedStatus();
                return (byte)nudColdValue23.Value;
            }

            set
            {
                CheckDisposedStatus();
                if (_numericUpDownColdPercentageValue23 != value)
                {
                    _numericUpDownColdPercentageValue23 = value;
                    Threading.ExecuteAction(() => nudColdValue23.Value = value, this);
                }
            }
        }

        /// <summary>
        /// Row 24 CCT value, read as an int from its box and written through its own cache.
        /// </summary>
        public int CctValueNumeric24
        {
            get
            {
                CheckDisposedStatus();
                return (int)nudCctCurveValue24.Value;
            }

            set
            {
                CheckDisposedStatus();
                if (_numericUpDownCctCurveValue24 != value)
                {
                    _numericUpDownCctCurveValue24 = value;
                    Threading.ExecuteAction(() => nudCctCurveValue24.Value = value, this);
                }
            }
        }

        /// <summary>
        /// Row 24 warm percentage; assigning the value already cached does nothing.
        /// </summary>
        public byte WarmPercentageNumeric24
        {
            get
            {
                CheckDisposedStatus();
                return (byte)nudWarmValue24.Value;
            }

            set
            {
                CheckDisposedStatus();
                if (_numericUpDownWarmPercentageValue24 != value)
                {
                    _numericUpDownWarmPercentageValue24 = value;
                    Threading.ExecuteAction(() => nudWarmValue24.Value = value, this);
                }
            }
        }

        /// <summary>
        /// Row 24 cold percentage, same pattern as row 22's cold box.
        /// </summary>
        public byte ColdPercentageNumeric24
        {
            get
            {
                CheckDisposedStatus();
                return (byte)nudColdValue24.Value;
            }

            set
            {
                CheckDisposedStatus();
                if (_numericUpDownColdPercentageValue24 != value)
                {
                    _numericUpDownColdPercentageValue24 = value;
                    Threading.ExecuteAction(() => nudColdValue24.Value = value, this);
                }
            }
        }

        /// <summary>
        /// Row 25 CCT value; the setter skips the hand-off when the cache already holds the value.
        /// </summary>
        public int CctValueNumeric25
        {
            get
            {
                CheckDisposedStatus();
                return (int)nudCctCurveValue25.Value;
            }

            set
            {
                CheckDisposedStatus();
                if (_numericUpDownCctCurveValue25 != value)
                {
                    _numericUpDownCctCurveValue25 = value;
                    Threading.ExecuteAction(() => nudCctCurveValue25.Value = value, this);
                }
            }
        }

        /// <summary>
        /// Row 25 warm percentage, read from the box and written through its cache.
        /// </summary>
        public byte WarmPercentageNumeric25
        {
            get
            {
                CheckDisposedStatus();
                return (byte)nudWarmValue25.Value;
            }

            set
            {
                CheckDisposedStatus();
                if (_numericUpDownWarmPercentageValue25 != value)
                {
                    _numericUpDownWarmPercentageValue25 = value;
                    Threading.ExecuteAction(() => nudWarmValue25.Value = value, this);
                }
            }
        }

        /// <summary>
        /// Row 25 cold percentage; like the other properties here, it throws
        /// ObjectDisposedException after disposal.
        /// </summary>
        public byte ColdPercentageNumeric25
        {
            get
            {
                CheckDisposedStatus();
                return (byte)nudColdValue25.Value;
            }

            set
            {
                CheckDisposedStatus();
                if (_numericUpDownColdPercentageValue25 != value)
                {
                    _numericUpDownColdPercentageValue25 = value;
                    Threading.ExecuteAction(() => nudColdValue25.Value = value, this);
                }
            }
        }

        /// <summary>
        /// Row 26 CCT value, same int pattern as CctValueNumeric23.
        /// </summary>
        public int CctValueNumeric26
        {
            get
            {
                CheckDisposedStatus();
                return (int)nudCctCurveValue26.Value;
            }

            set
            {
                CheckDisposedStatus();
                if (_numericUpDownCctCurveValue26 != value)
                {
                    _numericUpDownCctCurveValue26 = value;
                    Threading.ExecuteAction(() => nudCctCurveValue26.Value = value, this);
                }
            }
        }

        /// <summary>
        /// Row 26 warm percentage, same byte pattern as row 22.
        /// </summary>
        public byte WarmPercentageNumeric26
        {
            get
            {
                CheckDisposedStatus();
                return (byte)nudWarmValue26.Value;
            }

            set
            {
                CheckDisposedStatus();
                if (_numericUpDownWarmPercentageValue26 != value)
                {
                    _numericUpDownWarmPercentageValue26 = value;
                    Threading.ExecuteAction(() => nudWarmValue26.Value = value, this);
                }
            }
        }

        /// <summary>
        /// Row 26 cold percentage, with its own cached field.
        /// </summary>
        public byte ColdPercentageNumeric26
        {
            get
            {
                CheckDisposedStatus();
                return (byte)nudColdValue26.Value;
            }

            set
            {
                CheckDisposedStatus();
                if (_numericUpDownColdPercentageValue26 != value)
                {
                    _numericUpDownColdPercentageValue26 = value;
                    Threading.ExecuteAction(() => nudColdValue26.Value = value, this);
                }
            }
        }

        /// <summary>
        /// Row 27 CCT value; the getter truncates any fraction when casting to int.
        /// </summary>
        public int CctValueNumeric27
        {
            get
            {
                CheckDisposedStatus();
                return (int)nudCctCurveValue27.Value;
            }

            set
            {
                CheckDisposedStatus();
                if (_numericUpDownCctCurveValue27 != value)
                {
                    _numericUpDownCctCurveValue27 = value;
                    Threading.ExecuteAction(() => nudCctCurveValue27.Value = value, this);
                }
            }
        }

        /// <summary>
        /// Row 27 warm percentage, following the row 22 pattern.
        /// </summary>
        public byte WarmPercentageNumeric27
        {
            get
            {
                CheckDisposedStatus();
                return (byte)nudWarmValue27.Value;
            }

            set
            {
                CheckDisposedStatus();
                if (_numericUpDownWarmPercentageValue27 != value)
                {
                    _numericUpDownWarmPercentageValue27 = value;
                    Threading.ExecuteAction(() => nudWarmValue27.Value = value, this);
                }
            }
        }

        /// <summary>
        /// Row 27 cold percentage, following the row 22 pattern.
        /// </summary>
        public byte ColdPercentageNumeric27
        {
            get
            {
                CheckDisposedStatus();
                return (byte)nudColdValue27.Value;
            }

            set
            {
                CheckDisposedStatus();
                if (_numericUpDownColdPercentageValue27 != value)
                {
                    _numericUpDownColdPercentageValue27 = value;
                    Threading.ExecuteAction(() => nudColdValue27.Value = value, this);
                }
            }
        }

        /// <summary>
        /// Row 28 CCT value; the cache, not the box, decides whether the setter writes.
        /// </summary>
        public int CctValueNumeric28
        {
            get
            {
                CheckDisposedStatus();
                return (int)nudCctCurveValue28.Value;
            }

            set
            {
                CheckDisposedStatus();
                if (_numericUpDownCctCurveValue28 != value)
                {
                    _numericUpDownCctCurveValue28 = value;
                    Threading.ExecuteAction(() => nudCctCurveValue28.Value = value, this);
                }
            }
        }

        /// <summary>
        /// Row 28 warm percentage, same pattern as the other warm rows.
        /// </summary>
        public byte WarmPercentageNumeric28
        {
            get
            {
                CheckDisposedStatus();
                return (byte)nudWarmValue28.Value;
            }

            set
            {
                CheckDisposedStatus();
                if (_numericUpDownWarmPercentageValue28 != value)
                {
                    _numericUpDownWarmPercentageValue28 = value;
                    Threading.ExecuteAction(() => nudWarmValue28.Value = value, this);
                }
            }
        }

        /// <summary>
        /// Row 28 cold percentage, same pattern as the other cold rows.
        /// </summary>
        public byte ColdPercentageNumeric28
        {
            get
            {
                CheckDisposedStatus();
                return (byte)nudColdValue28.Value;
            }

            set
            {
                CheckDisposedStatus();
                if (_numericUpDownColdPercentageValue28 != value)
                {
                    _numericUpDownColdPercentageValue28 = value;
                    Threading.ExecuteAction(() => nudColdValue28.Value = value, this);
                }
            }
        }

        /// <summary>
        /// Row 29 CCT value, read as an int and written through its cache.
        /// </summary>
        public int CctValueNumeric29
        {
            get
            {
                CheckDisposedStatus();
                return (int)nudCctCurveValue29.Value;
            }

            set
            {
                CheckDisposedStatus();
                if (_numericUpDownCctCurveValue29 != value)
                {
                    _numericUpDownCctCurveValue29 = value;
                    Threading.ExecuteAction(() => nudCctCurveValue29.Value = value, this);
                }
            }
        }

        /// <summary>
        /// Row 29 warm percentage, read as a byte and written through its cache.
        /// </summary>
        public byte WarmPercentageNumeric29
        {
            get
            {
                CheckDisposedStatus();
                return (byte)nudWarmValue29.Value;
            }

            set
            {
                CheckDisposedStatus();
                if (_numericUpDownWarmPercentageValue29 != value)
                {
                    _numericUpDownWarmPercentageValue29 = value;
                    Threading.ExecuteAction(() => nudWarmValue29.Value = value, this);
                }
            }
        }

        /// <summary>
        /// Row 29 cold percentage, read as a byte and written through its cache.
        /// </summary>
        public byte ColdPercentageNumeric29
        {
            get
            {
                CheckDisposedStatus();
                return (byte)nudColdValue29.Value;
            }

            set
            {
                CheckDisposedStatus();
                if (_numericUpDownColdPercentageValue29 != value)
                {
                    _numericUpDownColdPercentageValue29 = value;
                    Threading.ExecuteAction(() => nudColdValue29.Value = value, this);
                }
            }
        }

        /// <summary>
        /// Row 30 CCT value, same int pattern as the other CCT rows.
        /// </summary>
        public int CctValueNumeric30
        {
            get
            {
                CheckDisposedStatus();
                return (int)nudCctCurveValue30.Value;
            }

            set
            {
                CheckDisposedStatus();
                if (_numericUpDownCctCurveValue30 != value)
                {
                    _numericUpDownCctCurveValue30 = value;
                    Threading.ExecuteAction(() => nudCctCurveValue30.Value = value, this);
                }
            }
        }

        /// <summary>
        /// Row 30 warm percentage, same byte pattern as the other warm rows.
        /// </summary>
        public byte WarmPercentageNumeric30
        {
            get
            {
                CheckDisposedStatus();
                return (byte)nudWarmValue30.Value;
            }

            set
            {
                CheckDisposedStatus();
                if (_numericUpDownWarmPercentageValue30 != value)
                {
                    _numericUpDownWarmPercentageValue30 = value;
                    Threading.ExecuteAction(() => nudWarmValue30.Value = value, this);
                }
            }
        }

        /// <summary>
        /// Row 30 cold percentage, same byte pattern as the other cold rows.
        /// </summary>
        public byte ColdPercentageNumeric30
        {
            get
            {
                CheckDisposedStatus();
                return (byte)nudColdValue30.Value;
            }

            set
            {
                CheckDisposedStatus();
                if (_numericUpDownColdPercentageValue30 != value)
                {
                    _numericUpDownColdPercentageValue30 = value;
                    Threading.ExecuteAction(() => nudColdValue30.Value = value, this);
                }
            }
        }

        /// <summary>
        /// Sets the flag read by InvokeNumberOfCurvesChanged and InvokeCctCurveChanged. The slider
        /// events below do not read it, so they keep firing while suspended. Calls do not nest: a
        /// single ResumeEvents clears the flag however many SuspendEvents calls came before it.
        /// </summary>
        public void SuspendEvents()
        {
            CheckDisposedStatus();
            _suspendEvents = true;
        }

        /// <summary>
        /// Clears the flag unconditionally; NumberOfCurvesValueChangedEvent avoids calling this
        /// when the host had suspended events first.
        /// </summary>
        public void ResumeEvents()
        {
            CheckDisposedStatus();
            _suspendEvents = false;
        }

        /// <summary>
        /// Sets the curve-count box's limits, stores maxValue as the number of rows
        /// UpdateActiveCurvesVisibility walks, and then reapplies visibility. The three row arrays
        /// must hold at least maxValue entries, or that loop indexes past their end.
        /// </summary>
        public void SetNumberOfCctCurveValueNumericUpDown(int minValue, int maxValue)
        {
            nudNumberOfCurves.Minimum = minValue;
            nudNumberOfCurves.Maximum = maxValue;
            _maxNumberOfActiveCurves = maxValue;
            // This runs after _maxNumberOfActiveCurves is stored, so the loop covers the new
            // maximum. When the maximum shrinks, for example from 8 to 5, rows 5 to 7 keep
            // whatever visibility they had.
            UpdateActiveCurvesVisibility();
        }

        /// <summary>
        /// Applies one CCT range to every box in _numericUpDownCctValue, including rows that are
        /// currently hidden.
        /// </summary>
        public void SetCctCurveValueNumericUpDown(int minValue, int maxValue)
        {
            foreach (ZentevikNumericUpDown cctCurve in _numericUpDownCctValue)
            {
                cctCurve.Minimum = minValue;
                cctCurve.Maximum = maxValue;
            }
        }

        /// <summary>
        /// Applies the warm range to each box in _numericUpDownWarmPercentage; the byte parameters
        /// keep both limits within 0 to 255.
        /// </summary>
        public void SetWarmPercentageNumericUpDown(byte minValue, byte maxValue)
        {
            foreach (ZentevikNumericUpDown warmValeu in _numericUpDownWarmPercentage)
            {
                warmValeu.Minimum = minValue;
                warmValeu.Maximum = maxValue;
            }
        }

        /// <summary>
        /// Cold counterpart of SetWarmPercentageNumericUpDown, applied to
        /// _numericUpDownColdPercentage.
        /// </summary>
        public void SetColdPercentageNumericUpDown(byte minValue, byte maxValue)
        {
            foreach (ZentevikNumericUpDown coldValeu in _numericUpDownColdPercentage)
            {
                coldValeu.Minimum = minValue;
                coldValeu.Maximum = maxValue;
            }
        }

        /// <summary>
        /// Pushes per-row validation state into the boxes and their status decorators. Index i in
        /// both lists belongs to row i, so each list needs at least NumberOfCurvesValue entries.
        /// With three active curves, rows 0 to 2 are updated and later rows keep their earlier
        /// status and message.
        /// </summary>
        public void UpdateCctValuesStatusAndMessage(List<CctValuesStatus> valuesStatuses, List<CctValuesStatusMessage> valuesStatusMessages)
        {
            Threading.ExecuteAction(() => {
                // The bound is read on each pass inside the action, so it reflects the curve count
                // at the time the action runs, not at the time of the call.
                for (int i = 0; i < NumberOfCurvesValue; i++)
                {
                    // Statuses and messages go to parallel arrays: each box gets a WidgetStatus,
                    // and its decorator gets the message text.
                    _numericUpDownCctValue[i].WidgetStatus = valuesStatuses[i].ValuesStatus;
                    _numericUpDownWarmPercentage[i].WidgetStatus = valuesStatuses[i].WarmStatus;
                    _numericUpDownColdPercentage[i].WidgetStatus = valuesStatuses[i].ColdStatus;

                    _numericUpDownCctValueStatusDecorators[i].StatusMessage = valuesStatusMessages[i].ValueStatusMessage;
                    _numericUpDownWarmPercentageStatusDecorators[i].StatusMessage = valuesStatusMessages[i].WarmStatusMessage;
                    _numericUpDownColdPercentageStatusDecorators[i].StatusMessage = valuesStatusMessages[i].ColdStatusMessage;
                }
            }, this);
        }

        /// <summary>
        /// Disposes the five slider status decorators before the base control, regardless of the
        /// disposing flag.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            _sliderMinCctStatusDecorator.Dispose();
            _sliderMaxCctStatusDecorator.Dispose();
            _sliderCctValueStatusDecorator.Dispose();
            _sliderWarmEfficacyStatusDecorator.Dispose();
            _sliderColdEfficacyStatusDecorator.Dispose();

            base.Dispose(disposing);
        }

        /// <summary>
        /// Copies the min slider's current value into the given slider's InnerMinValue; for
        /// example, a min slider at 2700 gives an InnerMinValue of 2700.
        /// </summary>
        private void UpdateCctValueMinRange(ZentevikSlider sliderCctValue)
        {
            sliderCctValue.InnerMinValue = sldMinCctValue.Value;
        }

        /// <summary>
        /// Max counterpart: InnerMaxValue follows sldMaxCctValue.
        /// </summary>
        private void UpdateCctValueMaxRange(ZentevikSlider sliderCctValue)
        {
            sliderCctValue.InnerMaxValue = sldMaxCctValue.Value;
        }

        /// <summary>
        /// Guard shared by the properties and the suspend methods. The exception carries the
        /// runtime type name, so a derived control reports its own name.
        /// </summary>
        private void CheckDisposedStatus()
        {
            if (IsDisposed)
            {
                throw new ObjectDisposedException(GetType().Name);
            }
        }

        /// <summary>
        /// Enables or disables all five sliders together from _configuringAllowed; the numeric
        /// boxes are left unchanged.
        /// </summary>
        private void ConfigureAllowedUpdates()
        {
            sldMinCctValue.Enabled = _configuringAllowed;
            sldMaxCctValue.Enabled = _configuringAllowed;
            sldCctValue.Enabled = _configuringAllowed;
            sldWarmEfficacy.Enabled = _configuringAllowed;
            sldColdEfficacy.Enabled = _configuringAllowed;
        }

        /// <summary>
        /// Each slider handler forwards straight to its matching Invoke method, which raises the
        /// public event with this control as the sender and a new EventArgs.
        /// </summary>
        private void MinCctValueSliderValueChangedEvent(object sender, EventArgs e)
        {
            InvokeMinCctValueChanged();
        }

        private void InvokeMinCctValueChanged()
        {
            // With no subscribers, the null-conditional call does nothing. There is no
            // _suspendEvents check here.
            MinCctValueChanged?.Invoke(this, new EventArgs());
        }

        private void MaxCctValueSliderValueChangedEvent(object sender, EventArgs e)
        {
            InvokeMaxCctValueChanged();
        }

        private void InvokeMaxCctValueChanged()
        {
            // Raised for every change of the max slider, whether events are suspended or not.
            MaxCctValueChanged?.Invoke(this, new EventArgs());
        }

        private void CctValueSliderValueChangedEvent(object sender, EventArgs e)
        {
            InvokeCctValueChanged();
        }

        private void InvokeCctValueChanged()
        {
            // The sender is this control, not the slider, so subscribers identify the source by
            // which event fired.
            CctValueChanged?.Invoke(this, new EventArgs());
        }

        private void WarmEfficacyValueSliderValueChangedEvent(object sender, EventArgs e)
        {
            InvokeWarmEfficacyValueChanged();
        }

        private void InvokeWarmEfficacyValueChanged()
        {
            // Warm efficacy event, raised with no filtering.
            WarmEfficacyValueChanged?.Invoke(this, new EventArgs());
        }

        private void ColdEfficacyValueSliderValueChangedEvent(object sender, EventArgs e)
        {
            InvokeColdEfficacyValueChanged();
        }

        private void InvokeColdEfficacyValueChanged()
        {
            // Cold efficacy event, raised with no filtering.
            ColdEfficacyValueChanged?.Invoke(this, new EventArgs());
        }

        /// <summary>
        /// Shows the first NumberOfCurvesValue rows and hides the rest, up to
        /// _maxNumberOfActiveCurves. With a maximum of 5 and 3 curves, rows 0 to 2 become visible
        /// and rows 3 and 4 are hidden; a curve count above the maximum simply shows all 5.
        /// </summary>
        private void UpdateActiveCurvesVisibility()
        {
            for (int activeCurveIndex = 0; activeCurveIndex < _maxNumberOfActiveCurves; activeCurveIndex++)
            {
                bool isVisible = activeCurveIndex < NumberOfCurvesValue;
                _numericUpDownCctValue[activeCurveIndex].Visible = isVisible;
                _numericUpDownWarmPercentage[activeCurveIndex].Visible = isVisible;
                _numericUpDownColdPercentage[activeCurveIndex].Visible = isVisible;
            }
        }

        private void NumberOfCurvesValueChangedEvent(object sender, EventArgs e)
        {
            // The host's suspend state is saved so it can be restored rather than overwritten.
            bool wasSuspended = _suspendEvents;
            SuspendEvents();
            // The assignment happens while events are suspended, so any notification raised during
            // it through the flag-checking Invoke methods is dropped.
            NumberOfCurvesValue = (int)nudNumberOfCurves.Value;
            // The flag is cleared only when the host had not called SuspendEvents before the
            // change.
            if (!wasSuspended)
            {
                ResumeEvents();
            }
            // This is raised after the flag is restored, so the host gets this one notification;
            // if the host had suspended events itself, it gets none.
            InvokeNumberOfCurvesChanged();
        }

        private void InvokeNumberOfCurvesChanged()
        {
            // The check sits here rather than in the callers, so every path into this event
            // respects suspension.
            if (_suspendEvents)
            {
                return;
            }

            NumberOfCurvesChanged?.Invoke(this, new EventArgs());
        }

        /// <summary>
        /// Senders that are not a ZentevikNumericUpDown are ignored. The box's Name is passed on,
        /// so the host tells rows apart by control name.
        /// </summary>
        private void CctCurveValueChangedEvent(object sender, EventArgs e)
        {
            if (!(sender is ZentevikNumericUpDown numericUpDown))
            {
                return;
            }

            InvokeCctCurveChanged(new PropertyEventArgs(numericUpDown.Name));
        }

        /// <summary>
        /// Like InvokeNumberOfCurvesChanged, this returns early while events are suspended;
        /// otherwise it forwards the given PropertyEventArgs unchanged.
        /// </summary>
        private void InvokeCctCurveChanged(PropertyEventArgs e)
        {
            if (_suspendEvents)
            {
                return;
            }

            CctCurveChanged?.Invoke(this, e);
        }
    }
}
