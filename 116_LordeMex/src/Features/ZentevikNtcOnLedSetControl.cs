using System;
using System.Windows.Forms;

namespace LordeMex.Features
{
    /// <summary>Tells which NTC-on-LED-set value the user changed.</summary>
    public class NtcValueChangedEventArgs : EventArgs
    {
        public enum NtcValueChanged
        {
            Start,
            Stop,
            Dim
        }

        public NtcValueChangedEventArgs(NtcValueChanged valueChanged)
        {
            ValueChanged = valueChanged;
        }

        public NtcValueChanged ValueChanged { get; }
    }

    /// <summary>
    /// Editor of the NTC on the LED set: start and stop dim resistance and the dim level, as
    /// fields and as the <see cref="ZentevikNtcOnLedSetGraphControl"/> graph, with the
    /// feature-enable check box and an AOC warning.
    /// </summary>
    public class ZentevikNtcOnLedSetControl : ZentevikFeatureFieldsControl
    {
        private readonly ZentevikNtcOnLedSetGraphControl _graph = new ZentevikNtcOnLedSetGraphControl { Dock = DockStyle.Fill };
        private readonly ZentevikLabel _warning = new ZentevikLabel { Text = "Warning: AOC is set on this device; it changes the LED set output as well.", Dock = DockStyle.Bottom, AutoSize = true, Visible = false };
        private int _maxDimLevel = 100;

        public new event EventHandler<NtcValueChangedEventArgs> ValuesChanged;

        public ZentevikNtcOnLedSetControl()
        {
            AddNumeric(nameof(MtpValues.StartDim), 0, 65535).Changed += (sender, args) => OnValueChanged(NtcValueChangedEventArgs.NtcValueChanged.Start);
            AddNumeric(nameof(MtpValues.StopDim), 0, 65535).Changed += (sender, args) => OnValueChanged(NtcValueChangedEventArgs.NtcValueChanged.Stop);
            AddNumeric(nameof(MtpValues.DimLevel), 0, 100).Changed += (sender, args) => OnValueChanged(NtcValueChangedEventArgs.NtcValueChanged.Dim);
            Controls.Add(_warning);
            Controls.Add(_graph);
            _graph.BringToFront();
            _graph.ValuesChanged += OnGraphValuesChanged;
            ShowEnabled = true;
        }

        /// <summary>Start dim, stop dim and dim level (TurnOff is not used).</summary>
        public MtpValues Values
        {
            get { return new MtpValues(Get<int>(nameof(MtpValues.StartDim)), Get<int>(nameof(MtpValues.StopDim)), 0, Get<int>(nameof(MtpValues.DimLevel))); }
            set
            {
                Set(nameof(MtpValues.StartDim), value.StartDim);
                Set(nameof(MtpValues.StopDim), value.StopDim);
                Set(nameof(MtpValues.DimLevel), value.DimLevel);
                PutValuesInGraph();
            }
        }

        public int MinValuesDelta { get { return _graph.MinValuesDistance; } set { _graph.MinValuesDistance = value; } }

        public int MinOhm
        {
            get { return _graph.MinOhm; }
            set { _graph.MinOhm = value; SetMinimum(nameof(MtpValues.StartDim), value); SetMinimum(nameof(MtpValues.StopDim), value); }
        }

        public int MaxOhm
        {
            get { return _graph.MaxOhm; }
            set { _graph.MaxOhm = value; SetMaximum(nameof(MtpValues.StartDim), value); SetMaximum(nameof(MtpValues.StopDim), value); }
        }

        public int MinDimLevel
        {
            get { return _graph.MinDimLevel; }
            set { _graph.MinDimLevel = value; SetMinimum(nameof(MtpValues.DimLevel), value); }
        }

        public int MaxDimLevel
        {
            get { return _maxDimLevel; }
            set { _maxDimLevel = value; SetMaximum(nameof(MtpValues.DimLevel), value); }
        }

        public new bool ConfiguringAllowed
        {
            get { return base.ConfiguringAllowed; }
            set { base.ConfiguringAllowed = value; _graph.ConfiguringAllowed = value; }
        }

        public BorderStatus StartDimStatus { get { return GetStatus(nameof(MtpValues.StartDim)); } set { SetStatus(nameof(MtpValues.StartDim), value); } }
        public BorderStatus StopDimStatus { get { return GetStatus(nameof(MtpValues.StopDim)); } set { SetStatus(nameof(MtpValues.StopDim), value); } }
        public BorderStatus DimLevelStatus { get { return GetStatus(nameof(MtpValues.DimLevel)); } set { SetStatus(nameof(MtpValues.DimLevel), value); } }
        public string StartDimStatusMessage { get { return GetMessage(nameof(MtpValues.StartDim)); } set { SetMessage(nameof(MtpValues.StartDim), value); } }
        public string StopDimStatusMessage { get { return GetMessage(nameof(MtpValues.StopDim)); } set { SetMessage(nameof(MtpValues.StopDim), value); } }
        public string DimLevelStatusMessage { get { return GetMessage(nameof(MtpValues.DimLevel)); } set { SetMessage(nameof(MtpValues.DimLevel), value); } }

        /// <summary>The status of the values as a set, shown on the graph.</summary>
        public void SetValuesStatus(ValuesStatus status)
        {
            _graph.MtpValuesStatus = status.Status;
            _graph.MtpValuesStatusMessage = status.StatusMessage;
        }

        public void SetShowWarning(bool show)
        {
            Utility.Threading.ExecuteAction(() => _warning.Visible = show, this);
        }

        private void PutValuesInGraph()
        {
            _graph.DimStart = Get<int>(nameof(MtpValues.StartDim));
            _graph.DimStop = Get<int>(nameof(MtpValues.StopDim));
            _graph.DimLevel = Get<int>(nameof(MtpValues.DimLevel));
        }

        private void OnValueChanged(NtcValueChangedEventArgs.NtcValueChanged which)
        {
            PutValuesInGraph();
            ValuesChanged?.Invoke(this, new NtcValueChangedEventArgs(which));
        }

        /// <summary>A point dragged on the graph goes into the fields; each value that moved is reported.</summary>
        private void OnGraphValuesChanged(object sender, EventArgs e)
        {
            MtpValues before = Values;
            Set(nameof(MtpValues.StartDim), _graph.DimStart);
            Set(nameof(MtpValues.StopDim), _graph.DimStop);
            Set(nameof(MtpValues.DimLevel), _graph.DimLevel);
            if (EventsSuspended)
            {
                return;
            }
            MtpValues after = Values;
            if (after.StartDim != before.StartDim) ValuesChanged?.Invoke(this, new NtcValueChangedEventArgs(NtcValueChangedEventArgs.NtcValueChanged.Start));
            if (after.StopDim != before.StopDim) ValuesChanged?.Invoke(this, new NtcValueChangedEventArgs(NtcValueChangedEventArgs.NtcValueChanged.Stop));
            if (after.DimLevel != before.DimLevel) ValuesChanged?.Invoke(this, new NtcValueChangedEventArgs(NtcValueChangedEventArgs.NtcValueChanged.Dim));
        }
    }
}
