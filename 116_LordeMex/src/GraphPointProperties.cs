/*
 * A settable bag for a graph point that holds a movement direction, two linked points, X and Y
 * limits and a ZPosition; nothing here enforces the limits.
 */
namespace LordeMex
{
    public class GraphPointProperties
    {
        public Direction MoveDirection { get; set; }

        public LinkedPoint LinkedXPoint { get; set; }

        public LinkedPoint LinkedYPoint { get; set; }

        public float MinX { get; set; }

        public float MaxX { get; set; }

        public float MinY { get; set; }

        public float MaxY { get; set; }

        public ZPosition ZPosition { get; set; }
    }
}
