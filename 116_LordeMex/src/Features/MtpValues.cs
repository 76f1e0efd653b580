/*
 * Holds four integer settings that are passed in together through the constructor, and compares
 * two instances field by field.
 */
using System;

namespace LordeMex.Features
{
    public class MtpValues : IEquatable<MtpValues>
    {
        public MtpValues(int startDim, int stopDim, int turnOff, int dimLevel)
        {
            StartDim = startDim;
            StopDim = stopDim;
            TurnOff = turnOff;
            DimLevel = dimLevel;
        }

        public int StartDim { get; set; }

        public int StopDim { get; set; }

        public int TurnOff { get; set; }

        public int DimLevel { get; set; }

        public bool Equals(MtpValues other)
        {
            // Neater than a large if
            var result = StartDim == other.StartDim;
            // Each &= folds in one more comparison, so result stays true only when all four
            // properties match; every comparison runs, with no early exit.
            result &= StopDim == other.StopDim;
            result &= TurnOff == other.TurnOff;
            result &= DimLevel == other.DimLevel;
            return result;
        }
    }
}
