using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Utility;

namespace LordeMex.Features
{
    /// <summary>
    /// MTP editor: the NTC/resistance choice, the dim points table and the enable check box of
    /// <see cref="ZentevikMTPTableControl"/> beside the <see cref="ZentevikMTPGraphControl"/>
    /// graph, with the LED light engines check box. Values are start dim, stop dim, turn-off
    /// point and dim level.
    /// </summary>
    public class ZentevikMtpControl : UserControl
    {
        private readonly ZentevikMTPTableControl _table = new ZentevikMTPTableControl { Dock = DockStyle.Left, Width = 300 };
        private readonly ZentevikMTPGraphControl _graph = new ZentevikMTPGraphControl { Dock = DockStyle.Fill };
        private readonly ZentevikCheckBox _chkLedLightEngines = new ZentevikCheckBox { LabelText = "LED light engines", Dock = DockStyle.Top, Height = 24, Visible = false };
        private List<Resistance> _availableResistances = new List<Resistance>();
        private MtpValuesUnit _dimValuesUnit = MtpValuesUnit.Ohm;
        private bool _suspendEvents;
        private bool _settingValues;

        public event EventHandler ValuesChanged;
        public event EventHandler ResistanceChanged;
        public event EventHandler FeatureEnabledChanged;
        public event EventHandler LedLightEnginesChanged;

        public ZentevikMtpControl()
        {
            BackColor = System.Drawing.Color.White;
            Controls.Add(_graph);
            Controls.Add(_table);
            Controls.Add(_chkLedLightEngines);
            _table.ShowNtcComboBox = true;
            _table.Values = ValuesTable(new MtpValues(0, 0, 0, 0));

            _table.FeatureEnabledChanged += (sender, args) => Raise(FeatureEnabledChanged);
            _table.SelectedResistanceChanged += (sender, args) => { ShowSelectedResistance(); Raise(ResistanceChanged); };
            _table.ResistanceCharsChanged += (sender, args) =>
            {
                Resistance selected = SelectedResistance;
                if (selected != null && !selected.ReadOnly)
                {
                    selected.BetaValue = _table.BetaValue;
                    selected.ResistanceValue = _table.ResistanceValue;
                }
                Raise(ResistanceChanged);
            };
            _table.ValuesChanged += (sender, args) =>
            {
                // The table's edits go to the graph, which keeps the points in their order.
                DataTable table = _table.Values;
                _graph.DimStart = (int)table.Rows[0][1];
                _graph.DimStop = (int)table.Rows[1][1];
                if (table.Rows.Count == 4)
                {
                    _graph.SwitchOff = (int)table.Rows[2][1];
                }
                _graph.DimLevel = (int)table.Rows[table.Rows.Count - 1][1];
                Raise(ValuesChanged);
            };
            _graph.ValuesChanged += (sender, args) => { _table.Values = ValuesTable(Values); Raise(ValuesChanged); };
            _chkLedLightEngines.CheckChangedEvent += (sender, args) => Raise(LedLightEnginesChanged);
        }

        public MtpValues Values
        {
            get { return new MtpValues(_graph.DimStart, _graph.DimStop, _graph.SwitchOff, _graph.DimLevel); }
            set
            {
                Threading.ExecuteAction(() =>
                {
                    _settingValues = true;
                    _graph.DimStart = value.StartDim;
                    _graph.DimStop = value.StopDim;
                    _graph.SwitchOff = value.TurnOff;
                    _graph.DimLevel = value.DimLevel;
                    _table.Values = ValuesTable(value);
                    _settingValues = false;
                }, this);
            }
        }

        /// <summary>The resistances (NTCs) offered; the selection is one of them.</summary>
        public List<Resistance> AvailableResistances
        {
            get { return _availableResistances; }
            set
            {
                _availableResistances = value ?? new List<Resistance>();
                _settingValues = true;
                _table.SetNtcItems(_availableResistances.Select((r, i) => new { r, i }).ToDictionary(p => p.i, p => p.r.Name));
                _settingValues = false;
            }
        }

        /// <summary>The chosen resistance; set by name (a resistance not offered selects nothing new).</summary>
        public Resistance SelectedResistance
        {
            get
            {
                int index = _table.SelectedResistanceValue;
                return index >= 0 && index < _availableResistances.Count ? _availableResistances[index] : null;
            }
            set
            {
                int index = _availableResistances.FindIndex(r => r.Name == value.Name);
                if (index < 0)
                {
                    return;
                }
                Resistance entry = _availableResistances[index];
                entry.BetaValue = value.BetaValue;
                entry.ResistanceValue = value.ResistanceValue;
                _settingValues = true;
                _table.SelectedResistanceValue = index;
                _settingValues = false;
                ShowSelectedResistance();
            }
        }

        public bool HasEnabled { get { return _table.ShowEnabled; } set { _table.ShowEnabled = value; } }
        public bool FeatureEnabled { get { return _table.FeatureEnabled; } set { _settingValues = true; _table.FeatureEnabled = value; _settingValues = false; } }
        public bool HasTurnOffValue { get { return _graph.HasSwitchOff; } set { _graph.HasSwitchOff = value; _table.Values = ValuesTable(Values); } }
        public bool HasLedLightEngines { get { return _chkLedLightEngines.Visible; } set { Threading.ExecuteAction(() => _chkLedLightEngines.Visible = value, this); } }

        public bool LedLightEnginesEnabled
        {
            get { return _chkLedLightEngines.Checked; }
            set { Threading.ExecuteAction(() => { _settingValues = true; _chkLedLightEngines.Checked = value; _settingValues = false; }, this); }
        }

        public int MinValuesDelta { get { return _graph.MinValuesDistance; } set { _graph.MinValuesDistance = value; } }
        public int MinTemp { get { return _graph.MinTemp; } set { _graph.MinTemp = value; } }
        public int MaxTemp { get { return _graph.MaxTemp; } set { _graph.MaxTemp = value; } }
        public int MinDimLevel { get { return _graph.MinDimLevel; } set { _graph.MinDimLevel = value; } }

        /// <summary>The unit of the dim points (degrees Celsius or ohm), shown in the table's labels.</summary>
        public MtpValuesUnit DimValuesUnit
        {
            get { return _dimValuesUnit; }
            set { _dimValuesUnit = value; _table.Values = ValuesTable(Values); }
        }

        public string DimLevelValueStatusMessage { get { return _table.ValuesStatusMessage; } set { _table.ValuesStatusMessage = value; } }

        public bool EnablingAllowed { get { return _table.EnablingAllowed; } set { _table.EnablingAllowed = value; Threading.ExecuteAction(() => _chkLedLightEngines.Enabled = value, this); } }
        public bool ConfiguringAllowed { get { return _table.ConfiguringAllowed; } set { _table.ConfiguringAllowed = value; _graph.ConfiguringAllowed = value; } }

        /// <summary>The status of the values as a set.</summary>
        public void SetValuesStatus(ValuesStatus status)
        {
            _graph.MtpValuesStatus = status.Status;
            _graph.MtpValuesStatusMessage = status.StatusMessage;
            _table.ValuesStatus = status.Status;
        }

        /// <summary>The status of the resistance choice and its beta and resistance values.</summary>
        public void SetResistanceStatus(ValuesStatus status)
        {
            _table.SelectedResistanceValueStatus = status.Status;
            _table.SelectedResistanceValueStatusMessage = status.StatusMessage;
            _table.BetaValueStatus = status.Status;
            _table.ResistanceValueStatus = status.Status;
        }

        public void SuspendEvents()
        {
            _suspendEvents = true;
        }

        public void ResumeEvents()
        {
            _suspendEvents = false;
        }

        private void Raise(EventHandler handler)
        {
            if (!_suspendEvents && !_settingValues)
            {
                handler?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>An editable resistance shows its beta and resistance values for editing.</summary>
        private void ShowSelectedResistance()
        {
            Resistance selected = SelectedResistance;
            _table.ShowResistanceChars = selected != null && !selected.ReadOnly;
            if (selected != null)
            {
                _table.BetaValue = selected.BetaValue;
                _table.ResistanceValue = selected.ResistanceValue;
            }
        }

        /// <summary>Rows in the table's order: start dim, stop dim, (turn off,) dim level.</summary>
        private DataTable ValuesTable(MtpValues values)
        {
            string unit = _dimValuesUnit == MtpValuesUnit.DegreesCelcius ? " (°C)" : " (Ohm)";
            var table = new DataTable();
            table.Columns.Add("Labels", typeof(string));
            table.Columns.Add("Values", typeof(int));
            table.Rows.Add("Start dim" + unit, values.StartDim);
            table.Rows.Add("Stop dim" + unit, values.StopDim);
            if (_graph.HasSwitchOff)
            {
                table.Rows.Add("Turn off" + unit, values.TurnOff);
            }
            table.Rows.Add("Dim level (%)", values.DimLevel);
            return table;
        }
    }
}
