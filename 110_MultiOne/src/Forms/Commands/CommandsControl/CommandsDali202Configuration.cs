using System;
using System.Windows.Forms;
using LordeMex;

namespace MultiOne.Forms.Commands.CommandsControl
{
    /// <summary>
    /// The DALI 202 (emergency) timing settings: prolong time, function and duration test
    /// intervals, test delay time high and low byte, and test execution timeout. Each raises its
    /// own change event when its value changes.
    /// </summary>
    internal class CommandsDali202Configuration : UserControl
    {
        private readonly NumericUpDown _prolongTime = NewBox();
        private readonly NumericUpDown _functionTestInterval = NewBox();
        private readonly NumericUpDown _durationTestInterval = NewBox();
        private readonly NumericUpDown _testDelayTimeHigh = NewBox();
        private readonly NumericUpDown _testDelayTimeLow = NewBox();
        private readonly NumericUpDown _testExecTimeout = NewBox();

        internal CommandsDali202Configuration()
        {
            Dock = DockStyle.Fill;
            var layout = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, AutoScroll = true };
            AddRow(layout, CommandsStrings.ProlongTime, _prolongTime, () => ProlongTimeChanged);
            AddRow(layout, CommandsStrings.FunctionTestInterval, _functionTestInterval, () => FunctionTestIntervalChanged);
            AddRow(layout, CommandsStrings.DurationTestInterval, _durationTestInterval, () => DurationTestIntervalChanged);
            AddRow(layout, CommandsStrings.TestDelayTimeHigh, _testDelayTimeHigh, () => TestDelayTimeHighChanged);
            AddRow(layout, CommandsStrings.TestDelayTimeLow, _testDelayTimeLow, () => TestDelayTimeLowChanged);
            AddRow(layout, CommandsStrings.TestExecTimeout, _testExecTimeout, () => TestExecTimeoutChanged);
            Controls.Add(layout);
        }

        internal event EventHandler ProlongTimeChanged;
        internal event EventHandler FunctionTestIntervalChanged;
        internal event EventHandler DurationTestIntervalChanged;
        internal event EventHandler TestDelayTimeHighChanged;
        internal event EventHandler TestDelayTimeLowChanged;
        internal event EventHandler TestExecTimeoutChanged;

        internal int ProlongTime { get => (int)_prolongTime.Value; set => _prolongTime.Value = value; }
        internal int FunctionTestInterval { get => (int)_functionTestInterval.Value; set => _functionTestInterval.Value = value; }
        internal int DurationTestInterval { get => (int)_durationTestInterval.Value; set => _durationTestInterval.Value = value; }
        internal int TestDelayTimeHigh { get => (int)_testDelayTimeHigh.Value; set => _testDelayTimeHigh.Value = value; }
        internal int TestDelayTimeLow { get => (int)_testDelayTimeLow.Value; set => _testDelayTimeLow.Value = value; }
        internal int TestExecTimeout { get => (int)_testExecTimeout.Value; set => _testExecTimeout.Value = value; }

        /// <summary>Each setting is one DALI byte.</summary>
        private static NumericUpDown NewBox() => new NumericUpDown { Minimum = 0, Maximum = 255, Width = 80 };

        private void AddRow(TableLayoutPanel layout, string text, NumericUpDown box, Func<EventHandler> changed)
        {
            layout.Controls.Add(new ZentevikLabel { Text = text, AutoSize = true });
            layout.Controls.Add(box);
            box.ValueChanged += (sender, args) => changed()?.Invoke(this, EventArgs.Empty);
        }
    }
}
