/*
 * Configures tilt, pan and zoom motors from one panel. Each axis has an enable checkbox, min and
 * max range sliders, a full-range-steps slider and min, max and current speed combo boxes, grouped
 * in a MotorControlControl. Each group is backed by one MotorControlData entry at the same index
 * (0 tilt, 1 pan, 2 zoom). Data comes in through the TiltData, PanData and ZoomData setters, which
 * store the object and push every field into the widgets via UpdateMotorData. Data goes out
 * through the UI handlers, which find the sender's axis, write the new value into the stored data
 * and raise the matching public event. SetSpeedUnits must fill the combo boxes before data is
 * assigned, and SuspendEvents can bracket programmatic updates so the handlers ignore them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Utility;

namespace LordeMex.Features
{
    /// <summary>
    /// The control is used for configuring the motor setting for ONVIF device.
    /// Before using this control, please call SetSpeedUnits to initialize all speed setting combobox status.
    /// </summary>
    public partial class ZentevikMotorControlControl : UserControl
    {
        /// <summary>
        /// Motor enabled event.
        /// </summary>
        public event EventHandler MotorEnabledChanged;

        /// <summary>
        /// Min range slider value changed event.
        /// </summary>
        public event EventHandler MinRangeSliderValueChanged;

        /// <summary>
        /// Max range slider value changed event.
        /// </summary>
        public event EventHandler MaxRangeSliderValueChanged;

        /// <summary>
        /// Full range steps value changed event.
        /// </summary>
        public event EventHandler FullRangeStepsSliderValueChanged;

        /// <summary>
        /// Min speed combobox value changed event.
        /// </summary>
        public event EventHandler MinSpeedComboboxValueChanged;

        /// <summary>
        /// Max speed combobox value changed event.
        /// </summary>
        public event EventHandler MaxSpeedComboboxValueChanged;

        /// <summary>
        /// Current speed combobox value changed event.
        /// </summary>
        public event EventHandler CurrentSpeedComboboxValueChanged;

        /// <summary>
        /// Constructor
        /// </summary>
        public ZentevikMotorControlControl()
        {
            // InitializeComponent must run first because the axis groups below capture the
            // designer-created widgets; one MotorControlData per axis gives the property getters a
            // starting object.
            InitializeComponent();
            _motorData = new MotorControlData[] { new MotorControlData(),
                                                  new MotorControlData(),
                                                  new MotorControlData() };

            // Each group pairs a widget with a status decorator built around it; these decorators
            // are created here and released in Dispose.
            var tiltMotor = new MotorControlControl
            {
                Type = MotorControlType.Tilt,
                EnableCheckbox = chkEnableTilt,
                MinRangeSlider = slrMinTiltRange,
                MinRangeDecorator = new ZentevikStatusDecorator(slrMinTiltRange),
                MaxRangeSlider = slrMaxTiltRange,
                MaxRangeDecorator = new ZentevikStatusDecorator(slrMaxTiltRange),
                FullRangeStepsSlider = slrTiltFullRangeSteps,
                FullRangeStepsDecorator = new ZentevikStatusDecorator(slrTiltFullRangeSteps),
                MinSpeedCombobox = cboMinTiltSpeed,
                MinSpeedDecorator = new ZentevikStatusDecorator(cboMinTiltSpeed),
                MaxSpeedCombobox = cboMaxTiltSpeed,
                MaxSpeedDecorator = new ZentevikStatusDecorator(cboMaxTiltSpeed),
                CurrentSpeedCombobox = cboCurTiltSpeed,
                CurrentSpeedDecorator = new ZentevikStatusDecorator(cboCurTiltSpeed)
            };

            var panMotor = new MotorControlControl
            {
                Type = MotorControlType.Pan,
                EnableCheckbox = chkEnablePan,
                MinRangeSlider = slrMinPanRange,
                MinRangeDecorator = new ZentevikStatusDecorator(slrMinPanRange),
                MaxRangeSlider = slrMaxPanRange,
                MaxRangeDecorator = new ZentevikStatusDecorator(slrMaxPanRange),
                FullRangeStepsSlider = slrPanFullRangeSteps,
                FullRangeStepsDecorator = new ZentevikStatusDecorator(slrPanFullRangeSteps),
                MinSpeedCombobox = cboMinPanSpeed,
                MinSpeedDecorator = new ZentevikStatusDecorator(cboMinPanSpeed),
                MaxSpeedCombobox = cboMaxPanSpeed,
                MaxSpeedDecorator = new ZentevikStatusDecorator(cboMaxPanSpeed),
                CurrentSpeedCombobox = cboCurPanSpeed,
                CurrentSpeedDecorator = new ZentevikStatusDecorator(cboCurPanSpeed)
            };

            var zoomMotor = new MotorControlControl
            {
                Type = MotorControlType.Zoom,
                EnableCheckbox = chkEnableZoom,
                MinRangeSlider = slrMinZoomRange,
                MinRangeDecorator = new ZentevikStatusDecorator(slrMinZoomRange),
                MaxRangeSlider = slrMaxZoomRange,
                MaxRangeDecorator = new ZentevikStatusDecorator(slrMaxZoomRange),
                FullRangeStepsSlider = slrZoomFullRangeSteps,
                FullRangeStepsDecorator = new ZentevikStatusDecorator(slrZoomFullRangeSteps),
                MinSpeedCombobox = cboMinZoomSpeed,
                MinSpeedDecorator = new ZentevikStatusDecorator(cboMinZoomSpeed),
                MaxSpeedCombobox = cboMaxZoomSpeed,
                MaxSpeedDecorator = new ZentevikStatusDecorator(cboMaxZoomSpeed),
                CurrentSpeedCombobox = cboCurZoomSpeed,
                CurrentSpeedDecorator = new ZentevikStatusDecorator(cboCurZoomSpeed)
            };

            // Array position is the axis index used everywhere else. The handlers cast the
            // MotorControlType of the sender to int and index both this array and _motorData with
            // it, so this order must agree with the enum's numeric values.
            _motorControls = new MotorControlControl[] { tiltMotor, panMotor, zoomMotor };
            foreach (var control in _motorControls)
            {
                // Range sliders show degrees and the full-range slider shows steps, replacing the
                // "DefaultUnit" text set by the designer.
                control.MinRangeSlider.Unit = Widgets.Features.ZentevikMotorControlStrings.UnitDegrees;
                control.MaxRangeSlider.Unit = Widgets.Features.ZentevikMotorControlStrings.UnitDegrees;
                control.FullRangeStepsSlider.Unit = Widgets.Features.ZentevikMotorControlStrings.UnitSteps;
            }

            // _configuringAllowed is still false here, so every widget in the table starts
            // disabled until ConfiguringAllowed is set to true.
            ConfigureAllowedUpdates();
        }

        /// <summary>
        /// Property for configuring allowed
        /// True : user can configure GUI settings
        /// Fasle : user can't configure GUI setting (Control "TableLayoutPanel" is disable)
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
                // Only a real change reruns ConfigureAllowedUpdates; assigning the current value
                // again does nothing.
                if (_configuringAllowed != value)
                {
                    _configuringAllowed = value;
                    Threading.ExecuteAction(ConfigureAllowedUpdates, this);
                }
            }
        }

        /// <summary>
        /// Property of tilt motor control data
        /// </summary>
        public MotorControlData TiltData
        {
            get
            {
                CheckDisposedStatus();
                return _motorData[0];
            }

            set
            {
                CheckDisposedStatus();
                // Replaces the stored tilt object, then refreshes all tilt widgets from it through
                // UpdateMotorData(0); the speed combo boxes must already hold items or the
                // SelectedIndex assignments there fail.
                _motorData[0] = value;
                Threading.ExecuteAction(() => { UpdateMotorData(0); }, this);
            }
        }

        /// <summary>
        /// Property of pan motor control data
        /// </summary>
        public MotorControlData PanData
        {
            get
            {
                CheckDisposedStatus();
                return _motorData[1];
            }

            set
            {
                CheckDisposedStatus();
                // Index 1 is the pan slot in both _motorData and _motorControls.
                _motorData[1] = value;
                Threading.ExecuteAction(() => { UpdateMotorData(1); }, this);
            }
        }

        /// <summary>
        /// Property of zoom motor control data
        /// </summary>
        public MotorControlData ZoomData
        {
            get
            {
                CheckDisposedStatus();
                return _motorData[2];
            }

            set
            {
                CheckDisposedStatus();
                // Index 2 is the zoom slot in both _motorData and _motorControls.
                _motorData[2] = value;
                Threading.ExecuteAction(() => { UpdateMotorData(2); }, this);
            }
        }

        /// <summary>
        /// This function is used to initialize speed setting combobox.
        /// Before using this control, please call SetSpeedUnits to initialize all speed setting combobox status.
        /// </summary>
        /// <param name="speedUnits">Dictionary of speed with its unit.</param>
        public void SetSpeedUnits(Dictionary<byte, string> speedUnits)
        {
            // Each of the nine speed combo boxes receives its own list built from the same
            // dictionary; call this before assigning any motor data.
            Threading.ExecuteAction(() => { InitializeAllComboBoxes(speedUnits); }, this);
        }

        /// <summary>
        /// The function is used to set multiply factor of degree in the edit range slider
        /// </summary>
        /// <param name="factor">The multiply factor</param>
        public void SetDegreeRangeFactor(double factor)
        {
            foreach (var control in _motorControls)
            {
                control.SetMultiplyFactor(factor, this);
            }
        }

        /// <summary>
        /// The function is used to suspend all event.
        /// </summary>
        public void SuspendEvents()
        {
            CheckDisposedStatus();
            // A single flag, not a counter: one ResumeEvents call after nested SuspendEvents calls
            // re-enables every handler.
            _suspendUpdate = true;
        }

        /// <summary>
        /// The function is used to resume all event.
        /// </summary>
        public void ResumeEvents()
        {
            CheckDisposedStatus();
            _suspendUpdate = false;
        }

        protected override void Dispose(bool disposing)
        {
            // Releases the six status decorators of each axis, created in the constructor, before
            // the base class disposes the control and its children.
            foreach (var control in _motorControls)
            {
                control.MinRangeDecorator.Dispose();
                control.MaxRangeDecorator.Dispose();
                control.FullRangeStepsDecorator.Dispose();
                control.MinSpeedDecorator.Dispose();
                control.MaxSpeedDecorator.Dispose();
                control.CurrentSpeedDecorator.Dispose();
            }

            base.Dispose(disposing);
        }

        private void ConfigureAllowedUpdates()
        {
            // Only the direct children of the table are toggled. The combo boxes sit inside nested
            // TableLayoutPanels and follow their parent panel, since a disabled container disables
            // its children in WinForms.
            foreach (Control control in tlpMotorControl.Controls)
            {
                control.Enabled = _configuringAllowed;
            }
        }

        /// <summary>
        /// Bundles one axis's widgets with their status decorators so the handlers can map a sender
        /// back to its MotorControlType.
        /// </summary>
        class MotorControlControl
        {
            public MotorControlType Type { get; set; }
            public ZentevikCheckBox EnableCheckbox { get; set; }
            public ZentevikSlider MinRangeSlider { get; set; }
            public ZentevikStatusDecorator MinRangeDecorator { get; set; }
            public ZentevikSlider MaxRangeSlider { get; set; }
            public ZentevikStatusDecorator MaxRangeDecorator { get; set; }
            public ZentevikSlider FullRangeStepsSlider { get; set; }
            public ZentevikStatusDecorator FullRangeStepsDecorator { get; set; }
            public ZentevikComboBox MinSpeedCombobox { get; set; }
            public ZentevikStatusDecorator MinSpeedDecorator { get; set; }
            public ZentevikComboBox MaxSpeedCombobox { get; set; }
            public ZentevikStatusDecorator MaxSpeedDecorator { get; set; }
            public ZentevikComboBox CurrentSpeedCombobox { get; set; }
            public ZentevikStatusDecorator CurrentSpeedDecorator { get; set; }

            /// <summary>
            /// Only the min and max range sliders receive the factor; the full-range-steps slider
            /// keeps its values, and each assignment goes through its own ExecuteAction call with
            /// the owning control.
            /// </summary>
            public void SetMultiplyFactor(double factor, Control owner)
            {
                Threading.ExecuteAction(() => { MinRangeSlider.MultiplyFactorDecimal = factor; }, owner);
                Threading.ExecuteAction(() => { MaxRangeSlider.MultiplyFactorDecimal = factor; }, owner);
            }
        }

        /// <summary>
        /// Fixed at three entries in tilt, pan, zoom order; entry i here and entry i in _motorData
        /// describe the same axis.
        /// </summary>
        private readonly MotorControlControl[] _motorControls;
        private readonly MotorControlData[] _motorData;
        private bool _configuringAllowed;
        /// <summary>
        /// When true, every UI handler returns at once, so widget changes neither update _motorData
        /// nor raise the public events.
        /// </summary>
        private bool _suspendUpdate;

        #region private function
        /// <summary>
        /// Guards the public members against use after disposal by throwing ObjectDisposedException
        /// named after the runtime type.
        /// </summary>
        private void CheckDisposedStatus()
        {
            if (IsDisposed)
            {
                throw new ObjectDisposedException(GetType().Name);
            }
        }

        /// <summary>
        /// Pushes every field of _motorData[type] into that axis's widgets, assigning limits before
        /// values. Each range slider's inner bound is first set to a limit (MinRangeMax,
        /// MinRangeMin) and only later narrowed by UpdateMotorInnerValue. If these assignments
        /// raise widget events, the handlers write the values back and raise the public events
        /// unless SuspendEvents is in effect.
        /// </summary>
        private void UpdateMotorData(int type)
        {
            _motorControls[type].EnableCheckbox.Checked = _motorData[type].Enable;
            _motorControls[type].MinRangeSlider.Minimum = _motorData[type].MinRangeMin;
            _motorControls[type].MinRangeSlider.Maximum = _motorData[type].MinRangeMax;
            _motorControls[type].MinRangeSlider.InnerMaxValue = _motorData[type].MinRangeMax;
            _motorControls[type].MinRangeSlider.Value = _motorData[type].MinRange;
            _motorControls[type].MinRangeSlider.WidgetStatus = _motorData[type].MinRangeStatus;
            _motorControls[type].MinRangeDecorator.StatusMessage = _motorData[type].MinRangeStatusMessage;

            _motorControls[type].MaxRangeSlider.Minimum = _motorData[type].MaxRangeMin;
            _motorControls[type].MaxRangeSlider.Maximum = _motorData[type].MaxRangeMax;
            _motorControls[type].MaxRangeSlider.InnerMinValue = _motorData[type].MinRangeMin;
            _motorControls[type].MaxRangeSlider.Value = _motorData[type].MaxRange;
            _motorControls[type].MaxRangeSlider.WidgetStatus = _motorData[type].MaxRangeStatus;
            _motorControls[type].MaxRangeDecorator.StatusMessage = _motorData[type].MaxRangeStatusMessage;

            _motorControls[type].FullRangeStepsSlider.Minimum = _motorData[type].FullRangeStepsMin;
            _motorControls[type].FullRangeStepsSlider.Maximum = _motorData[type].FullRangeStepsMax;
            _motorControls[type].FullRangeStepsSlider.Value = _motorData[type].FullRangeSteps;
            _motorControls[type].FullRangeStepsSlider.WidgetStatus = _motorData[type].FullRangeStepsStatus;
            _motorControls[type].FullRangeStepsDecorator.StatusMessage = _motorData[type].FullRangeStepsStatusMessage;

            // Speed fields are positions in the SetSpeedUnits list, not dictionary keys; a value
            // outside that list makes the SelectedIndex assignment throw
            // ArgumentOutOfRangeException.
            _motorControls[type].MinSpeedCombobox.SelectedIndex = _motorData[type].MinSpeed;
            _motorControls[type].MinSpeedCombobox.WidgetStatus = _motorData[type].MinSpeedStatus;
            _motorControls[type].MinSpeedDecorator.StatusMessage = _motorData[type].MinSpeedStatusMessage;

            _motorControls[type].MaxSpeedCombobox.SelectedIndex = _motorData[type].MaxSpeed;
            _motorControls[type].MaxSpeedCombobox.WidgetStatus = _motorData[type].MaxSpeedStatus;
            _motorControls[type].MaxSpeedDecorator.StatusMessage = _motorData[type].MaxSpeedStatusMessage;

            _motorControls[type].CurrentSpeedCombobox.SelectedIndex = _motorData[type].CurrentSpeed;
            _motorControls[type].CurrentSpeedCombobox.WidgetStatus = _motorData[type].CurrentSpeedStatus;
            _motorControls[type].CurrentSpeedDecorator.StatusMessage = _motorData[type].CurrentSpeedStatusMessage;

            UpdateMotorInnerValue(type);
        }

        /// <summary>
        /// Couples the two range sliders: the min slider's inner maximum follows MaxRange and the
        /// max slider's inner minimum follows MinRange. For example, with MinRange 10 and MaxRange
        /// 80 the min slider gets inner max 80 and the max slider gets inner min 10.
        /// </summary>
        private void UpdateMotorInnerValue(int type)
        {
            _motorControls[type].MinRangeSlider.InnerMaxValue = _motorData[type].MaxRange;
            _motorControls[type].MaxRangeSlider.InnerMinValue = _motorData[type].MinRange;
        }

        private void InitializeComboBox(ComboBox comboBox, Dictionary<byte, string> speedUnits)
        {
            // ToList yields KeyValuePair items, whose Key and Value properties are the member
            // names set next; items keep the dictionary's enumeration order, so its first entry
            // becomes index 0.
            comboBox.DataSource = speedUnits.ToList();
            comboBox.ValueMember = "Key";
            comboBox.DisplayMember = "Value";
            // An empty dictionary leaves no item at index 0 and this assignment throws
            // ArgumentOutOfRangeException; any selection change here reaches the speed handlers
            // just like a user change.
            comboBox.SelectedIndex = 0;
        }

        private void InitializeAllComboBoxes(Dictionary<byte, string> speedUnits)
        {
            foreach (var control in _motorControls)
            {
                InitializeComboBox(control.MinSpeedCombobox, speedUnits);
                InitializeComboBox(control.MaxSpeedCombobox, speedUnits);
                InitializeComboBox(control.CurrentSpeedCombobox, speedUnits);
            }
        }
        #endregion private function

        #region UI event hander
        private void EnabledChangedEvent(object sender, EventArgs e)
        {
            if (_suspendUpdate)
            {
                return;
            }

            // Finds the axis whose checkbox raised the event, then uses that type as the array
            // index for both data and widgets.
            var type = _motorControls.Where(x => x.EnableCheckbox == (ZentevikCheckBox)sender).Select(x => x.Type).FirstOrDefault();
            _motorData[(int)type].Enable = _motorControls[(int)type].EnableCheckbox.Checked;
            // Subscribers receive a MotorControlEventArgs typed as EventArgs and must cast e to
            // read which axis changed.
            MotorEnabledChanged?.Invoke(this, new MotorControlEventArgs { MotorType = type });
        }

        private void MinRangeSliderValueChangedEvent(object sender, EventArgs e)
        {
            if (_suspendUpdate)
            {
                return;
            }

            var type = _motorControls.Where(x => x.MinRangeSlider == (ZentevikSlider)sender).Select(x => x.Type).FirstOrDefault();
            _motorData[(int)type].MinRange = _motorControls[(int)type].MinRangeSlider.Value;
            // Recomputing inner bounds after storing MinRange keeps the max slider's lower bound
            // at the new minimum; moving the tilt min slider to 20 sets
            // slrMaxTiltRange.InnerMinValue to 20.
            UpdateMotorInnerValue((int)type);
            MinRangeSliderValueChanged?.Invoke(this, new MotorControlEventArgs { MotorType = type });
        }

        private void MaxRangeSliderValueChangedEvent(object sender, EventArgs e)
        {
            if (_suspendUpdate)
            {
                return;
            }

            var type = _motorControls.Where(x => x.MaxRangeSlider == (ZentevikSlider)sender).Select(x => x.Type).FirstOrDefault();
            _motorData[(int)type].MaxRange = _motorControls[(int)type].MaxRangeSlider.Value;
            // Mirror of the min case: the new MaxRange becomes the min slider's inner maximum, so
            // the min slider cannot be pushed past it.
            UpdateMotorInnerValue((int)type);
            MaxRangeSliderValueChanged?.Invoke(this, new MotorControlEventArgs { MotorType = type });
        }

        private void FullRangeStepsSliderValueChangedEvent(object sender, EventArgs e)
        {
            if (_suspendUpdate)
            {
                return;
            }

            var type = _motorControls.Where(x => x.FullRangeStepsSlider == (ZentevikSlider)sender).Select(x => x.Type).FirstOrDefault();
            // Steps take no part in the min/max coupling, so no inner-value update follows.
            _motorData[(int)type].FullRangeSteps = _motorControls[(int)type].FullRangeStepsSlider.Value;
            FullRangeStepsSliderValueChanged?.Invoke(this, new MotorControlEventArgs { MotorType = type });
        }

        private void MinSpeedComboboxValueChangedEvent(object sender, EventArgs e)
        {
            if (_suspendUpdate)
            {
                return;
            }

            var type = _motorControls.Where(x => x.MinSpeedCombobox == (ZentevikComboBox)sender).Select(x => x.Type).FirstOrDefault();
            // Stores the list position, matching how UpdateMotorData restores it through
            // SelectedIndex.
            _motorData[(int)type].MinSpeed = _motorControls[(int)type].MinSpeedCombobox.SelectedIndex;
            MinSpeedComboboxValueChanged?.Invoke(this, new MotorControlEventArgs { MotorType = type });
        }

        private void MaxSpeedComboboxValueChangedEvent(object sender, EventArgs e)
        {
            if (_suspendUpdate)
            {
                return;
            }

            var type = _motorControls.Where(x => x.MaxSpeedCombobox == (ZentevikComboBox)sender).Select(x => x.Type).FirstOrDefault();
            // The maximum speed is stored as a list position, the same index scheme as the minimum
            // speed.
            _motorData[(int)type].MaxSpeed = _motorControls[(int)type].MaxSpeedCombobox.SelectedIndex;
            MaxSpeedComboboxValueChanged?.Invoke(this, new MotorControlEventArgs { MotorType = type });
        }

        private void CurrentSpeedComboboxValueChangedEvent(object sender, EventArgs e)
        {
            if (_suspendUpdate)
            {
                return;
            }

            var type = _motorControls.Where(x => x.CurrentSpeedCombobox == (ZentevikComboBox)sender).Select(x => x.Type).FirstOrDefault();
            // The current speed is also a list position, so all three speed fields can be restored
            // by UpdateMotorData without key lookups.
            _motorData[(int)type].CurrentSpeed = _motorControls[(int)type].CurrentSpeedCombobox.SelectedIndex;
            CurrentSpeedComboboxValueChanged?.Invoke(this, new MotorControlEventArgs { MotorType = type });
        }
        #endregion UI event hander
    }
}
