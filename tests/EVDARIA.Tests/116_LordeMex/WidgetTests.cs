using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using LordeMex;
using LordeMex.Features;
using Xunit;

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

        private static IEnumerable<Control> Descendants(Control control)
        {
            return new[] { control }.Concat(control.Controls.OfType<Control>().SelectMany(Descendants));
        }
    }
}
