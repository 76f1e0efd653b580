using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using LordeMex;
using LordeMex.Features;
using Xunit;

namespace EVDARIA.Tests.Widgets
{
    public class EditorValuesAndStatesTests
    {
        [Fact]
        public void TwDynadimmerTableLeavesAScheduleItHandedOutIntactWhenItRereadsTheGrid()
        {
            using (var form = new Form())
            {
                var table = new ZentevikTwDynadimmerTableControl();
                form.Controls.Add(table);
                form.Show();
                DataTable schedule = ZentevikTwDynadimmerTableControl.GetDimmingScheduleTable();
                schedule.Columns.Add(new DataColumn());
                schedule.Rows[0][1] = "22:00";
                schedule.Rows[1][1] = "50";
                schedule.Rows[2][1] = "10";
                schedule.Rows[3][1] = "3000";
                table.DynadimmerSchedule = schedule;
                DataTable handedOut = table.DynadimmerSchedule;

                // what every edit in the grid runs
                table.InitValuesFromGrid();

                Assert.Equal(4, handedOut.Rows.Count);
                Assert.Equal("50", handedOut.Rows[1][1]);
            }
        }

        [Fact]
        public void TxPowerEditorTakesTheProgramsValueAgainAfterTheUserMovedTheSlider()
        {
            using (var editor = new ZentevikTxPowerControl { TxPowerMin = 0, TxPowerMax = 20 })
            {
                editor.TxPower = 10;
                Descendants(editor).OfType<ZentevikSlider>().Single().Value = 15;
                editor.TxPower = 10;

                Assert.Equal(10, editor.TxPower);
            }
        }

        [Fact]
        public void DynadimmerPlotReturnsItsScheduleBeforeItIsPainted()
        {
            using (var plot = new PlotControlTime(0, 24, 0, 100, 1, 10, "Time (h)", "Output level (%)", true, true, true, false))
            {
                DataTable schedule = plot.GetScheduleTable();
                schedule.Rows.Add(22, 30, 50);
                plot.DynadimmerSchedule = schedule;

                Assert.Equal(new object[] { 22, 30, 50 }, plot.DynadimmerSchedule.Rows[0].ItemArray);
            }
        }

        [Fact]
        public void CloDualChannelGridsStayLockedWhenConfiguringIsNotAllowed()
        {
            using (var form = new Form())
            {
                var editor = new ZentevikCloDualChannelControl { ConfiguringAllowed = false };
                form.Controls.Add(editor);
                form.Show();
                editor.IsEnabled = true;

                Assert.All(Descendants(editor).OfType<ZentevikDataGridView>(), grid => Assert.False(grid.Enabled));
            }
        }

        private static IEnumerable<Control> Descendants(Control control)
        {
            return new[] { control }.Concat(control.Controls.OfType<Control>().SelectMany(Descendants));
        }
    }
}
