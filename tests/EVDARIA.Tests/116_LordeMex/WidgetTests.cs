using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using LordeMex;
using LordeMex.Features;
using Xunit;
using System.Data;
using global::ZentevikStatusControl;

namespace EVDARIA.Tests.Widgets
{
    public class WidgetTests
    {
        [Fact]
        public void FeatureEditorTakesAndReportsItsValueAndStatusAndRaisesItsChangeEventWhenTheUserMovesTheSlider()
        {
            using (var form = new Form())
            {
                var editor = new ZentevikSingleSliderControl();
                form.Controls.Add(editor);
                form.Show();
                editor.MinValue = 10;
                editor.MaxValue = 50;
                editor.Value = 30;
                editor.ValueStatus = BorderStatus.Invalid;
                int changes = 0;
                editor.ValueChanged += (s, e) => changes++;

                var slider = editor.Controls.OfType<Control>().SelectMany(Descendants).OfType<ZentevikSlider>().Single();
                slider.Value = 40;

                Assert.Equal(40, editor.Value);
                Assert.Equal(BorderStatus.Invalid, editor.ValueStatus);
                Assert.True(changes > 0);
            }
        }

        [Fact]
        public void DynadimmerCustomLocationOpensTheMidnightShiftCalculationWithItsTexts()
        {
            using (var form = new Form())
            using (var timer = new Timer { Interval = 200 })
            {
                var control = new ZentevikDynadimmerDualChannelControl();
                form.Controls.Add(control);
                form.Show();
                string title = null, latitude = null;
                timer.Tick += (s, e) =>
                {
                    var selector = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "LocationSelector");
                    if (selector == null) return;
                    timer.Stop();
                    title = selector.Text;
                    latitude = selector.Controls.Find("lblLatitude", true).Single().Text;
                    selector.Close();
                };
                timer.Start();
                // the custom location button's handler
                typeof(ZentevikDynadimmerDualChannelControl).GetMethod("CustomLocationButtonClick", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(control, new object[] { control, EventArgs.Empty });
                Assert.Equal("Calculate midnight shift", title);
                Assert.Equal("Latitude", latitude);
            }
        }

        [Fact]
        public void SliderKeepsItsValueInsideItsInnerRange()
        {
            using (var slider = new ZentevikSlider { Minimum = 0, Maximum = 100 })
            {
                slider.InnerMaxValue = 60;
                int changes = 0;
                slider.ValueChangedEvent += (s, e) => changes++;

                slider.Value = 90;
                Assert.Equal(60, slider.Value);
                slider.Value = -5;
                Assert.Equal(0, slider.Value);
                Assert.Equal(2, changes);
            }
        }

        [Fact]
        public void NumericTextBoxLetsOnlyDigitsAndBackspaceThrough()
        {
            using (var box = new ZentevikNumericTextbox())
            {
                MethodInfo onKeyPress = typeof(Control).GetMethod("OnKeyPress", BindingFlags.Instance | BindingFlags.NonPublic);
                bool Handled(char c)
                {
                    var args = new KeyPressEventArgs(c);
                    onKeyPress.Invoke(box, new object[] { args });
                    return args.Handled;
                }

                Assert.False(Handled('7'));
                Assert.False(Handled('\b'));
                Assert.True(Handled('a'));
                Assert.True(Handled('-'));
            }
        }

        [Fact]
        public void GraphControlKeepsMovedPointsInsideTheirBoundsAndNeighboursAndMovesLinkedPoints()
        {
            using (var graph = new GraphControl(0, 100, 0, 100, 10, 10, "x", "y", PlotStyle.Line, true, true, Color.Black, Color.Yellow)
                   { Size = new Size(300, 200), MinXDistance = 5, SnapDistanceX = 1, SnapDistanceY = 1 })
            {
                var points = Enumerable.Range(0, 3).Select(i => graph.DefaultGraphPoint).ToList();
                points[0].Value = new PointF(10, 20);
                points[1].Value = new PointF(50, 50);
                points[1].Properties.MaxY = 80;
                points[1].Properties.LinkedYPoint = LinkedPoint.NextPoint;
                points[2].Value = new PointF(70, 60);
                points[2].Properties.MoveDirection = Direction.None;
                graph.SetGraphPoints(points);
                var changed = new List<int>();
                graph.GraphChanged += (s, e) => changed.Add(e.PointIndex);

                Assert.True(graph.MovePoint(1, new PointF(90, 95)));
                Assert.Equal(new PointF(65, 80), graph.GraphPoints[1].Value);
                Assert.Equal(new PointF(70, 80), graph.GraphPoints[2].Value);
                Assert.False(graph.MovePoint(2, new PointF(0, 0)));
                Assert.Equal(new[] { 1 }, changed);
            }
        }

        [Fact]
        public void FieldEditorKeepsValuesInBoundsReportsStatusAndRaisesChangesOnlyWhenNotSuspended()
        {
            using (var form = new Form())
            {
                var editor = new ZentevikMinDimLevel1To10VControl();
                form.Controls.Add(editor);
                form.Show();
                editor.InitializeCurveSelection(new Dictionary<byte, string> { { 1, "Linear" }, { 2, "Logarithmic" } });
                editor.LightLevelMaximum = 50;
                editor.LightLevelValue = 80;
                editor.CurveSelectionValue = 2;
                editor.ValueStatus = BorderStatus.Invalid;
                int changes = 0;
                editor.ValueChanged += (s, e) => changes++;
                var level = Descendants(editor).OfType<ZentevikNumericUpDown>().First();

                Assert.Equal(50, editor.LightLevelValue);
                Assert.Equal(2, editor.CurveSelectionValue);
                Assert.Equal(BorderStatus.Invalid, editor.ValueStatus);
                editor.SuspendEvents();
                level.Value = 30;
                editor.ResumeEvents();
                Assert.Equal(0, changes);
                level.Value = 40;
                Assert.Equal(40, editor.LightLevelValue);
                Assert.Equal(1, changes);
            }
        }

        [Fact]
        public void StatusTextBoxShowsConvertedBytesAndTurnsTypedValuesBackIntoBytesWithinItsRange()
        {
            using (var form = new Form())
            {
                var box = new ZentevikStatusTextBox { NumberOfBytes = 2, ConversionFactor = 0.5, MaxValue = 300 };
                form.Controls.Add(box);
                form.Show();
                box.Value = new byte[] { 0x01, 0x02 };
                var text = Descendants(box).OfType<ZentevikTextBox>().Single();

                Assert.Equal("129", text.Text);
                text.Text = "100";
                Assert.Equal(new byte[] { 0x00, 0xC8 }, box.Value);
                Assert.True(box.IsValueCorrectToWrite());
                text.Text = "200";
                box.ValidateValues();
                Assert.Equal(ZentevikStatusBaseControl.ControlState.Invalid, box.State);
            }
        }

        [Fact]
        public void DynadimmerTableReportsEditedScenesAndFeatureEnablerReportsOnlyUserChanges()
        {
            using (var form = new Form())
            {
                var table = new ZentevikDynadimmerTableControl();
                var enabler = new ZentevikFeatureEnabler();
                form.Controls.Add(table);
                form.Controls.Add(enabler);
                form.Show();
                DataTable schedule = ZentevikDynadimmerTableControl.GetDimmingScheduleTable();
                schedule.Rows.Add(new DateTime(2000, 1, 1, 22, 0, 0), 50, 10);
                table.DynadimmerSchedule = schedule;
                int changes = 0, enables = 0;
                table.ValuesChanged += (s, e) => changes++;
                enabler.FeatureEnabledChanged += (s, e) => enables++;

                table.DynadimmerSchedule.Rows[0][ZentevikDynadimmerTableControl.SCENE_DIM_LEVEL] = 70;
                Assert.Equal(1, changes);
                Assert.Equal(70, (int)table.DynadimmerSchedule.Rows[0]["Output level (%)"]);
                enabler.FeatureEnabled = true;
                Descendants(enabler).OfType<ZentevikCheckBox>().Single().Checked = false;
                Assert.Equal(1, enables);
                Assert.False(enabler.FeatureEnabled);
            }
        }

        [Fact]
        public void CloMultiChannelEditorShowsOnlyActiveChannelsAndKeepsEveryChannelsScenes()
        {
            using (var form = new Form())
            {
                var editor = new ZentevikCloMultiChannelControl { MaxNumberOfChannels = 3 };
                form.Controls.Add(editor);
                form.Show();
                editor.CloChannelValues = Enumerable.Range(1, 3).Select(c => new List<DataGridScene> { new DataGridScene(c * 1000, c * 10) }).ToList();
                editor.NumberOfActiveChannels = 2;

                Assert.Equal(new[] { true, true, false }, Descendants(editor).OfType<ZentevikGroupBox>().Select(g => g.Visible).ToArray());
                Assert.Equal(new[] { 3000, 30 }, new[] { editor.CloChannelValues[2][0].WorkingHour, editor.CloChannelValues[2][0].DimLevel });
            }
        }

        [Fact]
        public void MtpEditorTakesValuesAndResistancesAndReportsTheUsersNtcChoice()
        {
            using (var form = new Form())
            {
                var editor = new ZentevikMtpControl { HasTurnOffValue = true };
                form.Controls.Add(editor);
                form.Show();
                editor.AvailableResistances = new List<Resistance> { new Resistance("NTC 10k", 3700, 10000, true), new Resistance("Custom", 0, 0, false) };
                editor.SelectedResistance = new Resistance("Custom", 4100, 22000, false);
                editor.Values = new MtpValues(500, 1000, 1300, 40);
                int changes = 0;
                editor.ResistanceChanged += (s, e) => changes++;

                Assert.Equal(new[] { 500, 1000, 1300, 40 }, new[] { editor.Values.StartDim, editor.Values.StopDim, editor.Values.TurnOff, editor.Values.DimLevel });
                Assert.Equal(4100, editor.SelectedResistance.BetaValue);
                Assert.Equal(1, editor.AvailableResistances.IndexOf(editor.SelectedResistance));
                Descendants(editor).OfType<ComboBox>().Single().SelectedIndex = 0;
                Assert.True(changes > 0);
                Assert.Equal("NTC 10k", editor.SelectedResistance.Name);
            }
        }

        [Fact]
        public void NtcOnLedSetEditorTellsWhichValueTheUserChangedAndKeepsItInRange()
        {
            using (var form = new Form())
            {
                var editor = new ZentevikNtcOnLedSetControl { MinOhm = 50, MaxOhm = 7000 };
                form.Controls.Add(editor);
                form.Show();
                editor.Values = new MtpValues(1000, 3000, 0, 60);
                var changed = new List<NtcValueChangedEventArgs.NtcValueChanged>();
                editor.ValuesChanged += (s, e) => changed.Add(e.ValueChanged);

                Descendants(editor).OfType<ZentevikNumericUpDown>().ElementAt(1).Value = 4000;
                editor.Values = new MtpValues(9000, 4000, 0, 60);
                Assert.Equal(NtcValueChangedEventArgs.NtcValueChanged.Stop, Assert.Single(changed));
                Assert.Equal(new[] { 7000, 4000, 60 }, new[] { editor.Values.StartDim, editor.Values.StopDim, editor.Values.DimLevel });
            }
        }

        [Fact]
        public void ActiLumeSceneReportsAClearedDimLevel()
        {
            using (var form = new Form())
            {
                var scene = new ZentevikActiLumeSceneControl(true);
                form.Controls.Add(scene);
                form.Show();
                scene.Group1DimLevel = 40;
                int changes = 0;
                scene.ValuesChanged += (s, e) => changes++;
                var box = Descendants(scene).OfType<ZentevikTextBox>().Single(b => b.Name == "txtGroup1DimLevel");

                box.Text = string.Empty;
                typeof(Control).GetMethod("OnValidating", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(box, new object[] { new System.ComponentModel.CancelEventArgs() });
                Assert.Equal(0, scene.Group1DimLevel);
                Assert.Equal(1, changes);
            }
        }

        [Fact]
        public void ActiveCoolingTableKeepsANewTableSetDuringAnEditAndTakesEnter()
        {
            using (var form = new Form())
            {
                var table = new ZentevikActiveCoolingTableControl();
                form.Controls.Add(table);
                form.Show();
                DataTable Values(int up, int down)
                {
                    var values = new DataTable();
                    values.Columns.Add("Labels", typeof(string));
                    values.Columns.Add("Values", typeof(int));
                    values.Rows.Add("T up", up);
                    values.Rows.Add("T down", down);
                    return values;
                }
                table.Values = Values(30, 20);
                var grid = Descendants(table).OfType<DataGridView>().Single();
                grid.CurrentCell = grid[1, 1];
                grid.BeginEdit(true);

                table.Values = Values(50, 40);
                Assert.Equal(new[] { 50, 40 }, table.Values.Rows.Cast<DataRow>().Select(r => (int)r[1]).ToArray());
                typeof(Control).GetMethod("OnKeyPress", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(grid, new object[] { new KeyPressEventArgs('\r') });
            }
        }

        [Fact]
        public void AocMultiChannelKeepsItsActiveChannelsAndShowsTheChannelsTheUserSelects()
        {
            using (var form = new Form())
            {
                var editor = new ZentevikAocMultiChannelControl();
                form.Controls.Add(editor);
                form.Show();
                editor.NumberOfActiveChannels = 1;
                editor.MaxNumberOfChannels = 3;
                Assert.Equal(1, editor.NumberOfActiveChannels);

                Descendants(editor).OfType<ComboBox>().Single().SelectedIndex = 2;
                Assert.Equal(3, editor.NumberOfActiveChannels);
                Assert.Equal(3, Descendants(editor).OfType<ZentevikSlider>().Count(s => s.Visible));
            }
        }

        [Fact]
        public void AuxPowerSupplyShowsTheVoltageSetAgainAfterTheUserChoseAnother()
        {
            using (var form = new Form())
            {
                var editor = new ZentevikAuxPowerSupplyControl();
                form.Controls.Add(editor);
                form.Show();
                editor.AuxSupplyVoltageList = new List<KeyValuePair<byte, string>> { new(0, "12 V"), new(1, "24 V"), new(2, "48 V") };
                editor.AuxSupplyVoltage = 1;

                Descendants(editor).OfType<ComboBox>().Single().SelectedIndex = 2;
                editor.AuxSupplyVoltage = 1;
                Assert.Equal(1, editor.AuxSupplyVoltage);
            }
        }

        [Fact]
        public void CctMultiChannelRaisesNoCurveEventsWhileTheHostHoldsThem()
        {
            using (var form = new Form())
            {
                var editor = new ZentevikCctMultiChannelControl();
                form.Controls.Add(editor);
                form.Show();
                editor.SetNumberOfCctCurveValueNumericUpDown(1, 4);
                int events = 0;
                editor.NumberOfCurvesChanged += (s, e) => events++;
                editor.CctCurveChanged += (s, e) => events++;

                editor.SuspendEvents();
                editor.NumberOfCurvesValue = 3;
                editor.ResumeEvents();
                Assert.Equal(0, events);
            }
        }

        [Fact]
        public void CodedLightInjectorStartsWithTheFirstDataLength()
        {
            using (var form = new Form())
            {
                var editor = new ZentevikCodedLightInjectorControl();
                form.Controls.Add(editor);
                form.Show();

                editor.InitializeDataLengthComboBox(new Dictionary<byte, string> { { 1, "1 byte" }, { 2, "2 bytes" }, { 4, "4 bytes" } });
                Assert.Equal(1, editor.DataLength);
            }
        }

        [Fact]
        public void Dali102EditorShowsTheLevelSetAgainAfterTheUserMovedTheSlider()
        {
            using (var form = new Form())
            {
                var editor = new ZentevikDali102Control { PowerOnLevelMax = 254 };
                form.Controls.Add(editor);
                form.Show();
                editor.PowerOnLevel = 100;
                ((ZentevikSlider)editor.Controls.Find("slPowerOnLevel", true).Single()).Value = 150;
                editor.PowerOnLevel = 100;

                Assert.Equal(100, editor.PowerOnLevel);
            }
        }

        [Fact]
        public void Dali102DCEditorShowsTheSceneSetAgainAfterTheOperatorEditedIt()
        {
            using (var form = new Form())
            {
                var editor = new ZentevikDali102DCControl();
                form.Controls.Add(editor);
                form.Show();
                editor.Scene2_2 = 100;
                ((ZentevikNumericUpDown)editor.Controls.Find("nudScene2_2", true).Single()).Value = 150;
                editor.Scene2_2 = 100;

                Assert.Equal(100, editor.Scene2_2);
            }
        }

        [Fact]
        public void Dali202EditorShowsATestIntervalOfZero()
        {
            using (var form = new Form())
            {
                var editor = new ZentevikDali202Control();
                form.Controls.Add(editor);
                form.Show();
                editor.FunctionTestInterval = 0;

                Assert.Equal(0, editor.FunctionTestInterval);
            }
        }

        [Fact]
        public void DynadimmerDualChannelKeepsTheMidnightShiftTheUserTypes()
        {
            using (var form = new Form())
            {
                var control = new ZentevikDynadimmerDualChannelControl();
                form.Controls.Add(control);
                form.Show();
                int changes = 0;
                control.MidnightLineChanged += (s, e) => changes++;
                ((ZentevikNumericUpDown)control.Controls.Find("zentevikNumericUpDown1", true).Single()).Value = 30;

                Assert.Equal(30, control.MidnightLine);
                Assert.True(changes > 0);
            }
        }

        [Fact]
        public void InterfaceSelectionReportsNoInterfaceForAnIdItDoesNotList()
        {
            using (var form = new Form())
            {
                var control = new ZentevikInterfaceSelectionControl();
                form.Controls.Add(control);
                form.Show();
                control.SelectedDimInterfaceId = 4;

                Assert.Equal(-1, control.SelectedDimInterfaceId);
            }
        }

        [Fact]
        public void MtpEditorTakesReturnInAValueCell()
        {
            using (var form = new Form())
            {
                var editor = new ZentevikMtpControl();
                form.Controls.Add(editor);
                form.Show();
                editor.Values = new MtpValues(500, 1000, 1300, 40);
                var grid = (DataGridView)editor.Controls.Find("valuesDataGridView", true).Single();
                grid.CurrentCell = grid.Rows[0].Cells[1];
                Assert.True(grid.BeginEdit(true));
                MethodInfo onKeyPress = typeof(Control).GetMethod("OnKeyPress", BindingFlags.Instance | BindingFlags.NonPublic);

                Assert.Null(Record.Exception(() => onKeyPress.Invoke(grid.EditingControl, new object[] { new KeyPressEventArgs('\r') })));
            }
        }

        [Fact]
        public void MultiConfigModeShowsTheFirstModeForAnUnknownDefaultAndTheModeSetAfterTheUsersChoice()
        {
            using (var form = new Form())
            {
                var control = new ZentevikMultiConfigModeControl();
                form.Controls.Add(control);
                form.Show();
                control.DimmingCurveConfigurations(new Dictionary<byte, string> { { 1, "Mode 1" }, { 2, "Mode 2" } }, 9);
                Assert.Equal(1, control.ConfigurationMode);

                control.ConfigurationMode = 1;
                ((ComboBox)control.Controls.Find("cboConfigMode", true).Single()).SelectedIndex = 1;
                control.ConfigurationMode = 1;
                Assert.Equal(1, control.ConfigurationMode);
            }
        }

        [Fact]
        public void CodedLightPwmShowsAShortOffsetTableAndClearsIt()
        {
            using (var form = new Form())
            {
                var editor = new ZentevikCodedLightPwmControl();
                form.Controls.Add(editor);
                form.Show();
                var table = new DataTable();
                table.Columns.Add("Offset", typeof(short));
                table.Rows.Add((short)1);

                Assert.Null(Record.Exception(() => editor.SetOffsetTable(table)));
                Assert.Null(Record.Exception(() => editor.SetOffsetTable(null)));
            }
        }

        [Fact]
        public void Dali207EditorShowsTheFadeTimeSetAfterTheUserChoseAnother()
        {
            using (var form = new Form())
            {
                var editor = new ZentevikDali207Control();
                form.Controls.Add(editor);
                form.Show();
                editor.FadeTimeConfigurations(new Dictionary<int, string> { { 0, "0 s" }, { 1, "1 s" }, { 2, "2 s" } });

                ((ComboBox)editor.Controls.Find("cboFastFadeTime", true).Single()).SelectedIndex = 2;
                editor.FastFadeTime = 0;
                Assert.Equal(0, editor.FastFadeTime);
            }
        }

        [Fact]
        public void LumiStepListenerReadsTheDimPeriodWhileTheOptionsAreSet()
        {
            using (var form = new Form())
            {
                var editor = new ZentevikLumiStepControl();
                form.Controls.Add(editor);
                form.Show();
                var periods = new List<int>();
                editor.DimPeriodChanged += (s, e) => periods.Add(editor.DimPeriod);
                editor.ResumeEvents();

                editor.SetConfigurations(new Dictionary<int, string> { { 4, "4 h" }, { 6, "6 h" } });
                Assert.Equal(4, periods.LastOrDefault());
            }
        }

        [Fact]
        public void TouchAndDimEditorTellsItsListenerWhenTheFeatureIsSwitchedOff()
        {
            using (var editor = new ZentevikTouchAndDimControl())
            {
                int changes = 0;
                editor.FeatureEnabledChanged += (s, e) => changes++;
                editor.FeatureEnabled = false;
                Assert.Equal(1, changes);
            }
        }

        private static IEnumerable<Control> Descendants(Control control)
        {
            return new[] { control }.Concat(control.Controls.OfType<Control>().SelectMany(Descendants));
        }
    }
}
