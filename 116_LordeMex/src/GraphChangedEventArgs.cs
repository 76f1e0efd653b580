/*
 * Event data carrying the index of a changed graph point.
 */
namespace LordeMex
{
    using System;

    public class GraphChangedEventArgs : EventArgs
    {
        public int    PointIndex { get; set; }
    }
}
