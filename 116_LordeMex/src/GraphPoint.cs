/*
 * Pairs a float position with its own GraphPointProperties, created fresh for each point.
 */
using System.Drawing;

namespace LordeMex
{
    public class GraphPoint
    {
        public GraphPoint(float x, float y) { Value = new PointF(x, y); }

        public PointF Value { get; set; }

        public GraphPointProperties Properties { get; set; } = new GraphPointProperties();
    }
}
