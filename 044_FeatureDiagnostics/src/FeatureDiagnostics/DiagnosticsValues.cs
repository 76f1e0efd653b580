/*
 * Holds the data for one diagnostics value. DiagnosticsValue carries the shared display metadata.
 * Its subclasses differ only in the type of the driver reading: a signed 64-bit number, an
 * unsigned 32-bit time, a bit, or a list of named integer items. HistogramBinRange describes a bin
 * by optional lower and upper bounds.
 */
using System;
using System.Collections.Generic;
using CommLayerInterface;
using CommLayer;
using System.ComponentModel;
using DeviceLayerInterface;


namespace FeatureDiagnostics
{
    public class HistogramBinRange : IEquatable<HistogramBinRange>
    {

        /// <summary>
        /// When the upper bound is omitted it stays null, so new HistogramBinRange(5) has bounds
        /// (5, null).
        /// </summary>
        public HistogramBinRange(int? lowerBound, int? upperBound = null)
        {
            LowerBound = lowerBound;
            UpperBound = upperBound;
        }

        internal int? LowerBound {get;set;}
        internal int? UpperBound {get;set;}

        /// <summary>
        /// Both bounds are compared as nullable ints, so (5, null) equals (5, null) but not (5,
        /// 10), and a null argument gives false.
        /// </summary>
        public bool Equals(HistogramBinRange other)
        {
            if (other == null)
                return false;
            return (LowerBound == other.LowerBound && UpperBound == other.UpperBound);
        }
    }

    public abstract class DiagnosticsValue
    {
        public string DisplayName { get; set; }
        public int? DisplayNameExt { get; set; }
        public string DisplayUnit { get; set; }
        public int? DisplayNumberOfDecimalDigits { get; set; }
        public int? DisplayValueScalingFactor { get; set; }
        public int? DisplayValueOffset { get; set; }
        public int? NumberOfBytes { get; set; }
        /// <summary>
        /// Starts as Unknown until a caller sets it.
        /// </summary>
        public ValueAvailability Availability { get; set; } = ValueAvailability.Unknown;
    }

    public class SingleDiagnosticsValue : DiagnosticsValue
    {
        public Int64? DriverValue { get; set; }
    }

    public class TimeDiagnosticsValue : DiagnosticsValue
    {
        public UInt32? DriverValue { get; set; }
    }

    public class BitDiagnosticsValue : DiagnosticsValue
    {
        public bool DriverValue { get; set; }
    }

    public class ListDiagnosticsValue : DiagnosticsValue
    {
        public IList<DiagnosticsValueListItem> ListItems { get; set; }
    }

    public class DiagnosticsValueListItem
    {
        public string DisplayName { get; set; }
        public Int32 DriverValue { get; set; }
    }
}
