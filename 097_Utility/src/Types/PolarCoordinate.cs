using System;

namespace Utility.Types
{
    /// <summary>
    /// Used for story coordinates/GPS coordinates, this provides methods for calculating a single coordinate from the parts.
    /// </summary>
    public class PolarCoordinate
    {
        #region Constructors

        /// <summary>
        /// Creates a new <see cref="PolarCoordinate"/>
        /// </summary>
        /// <param name="degrees">Base value for the coordinate.</param>
        /// <param name="minutes">Partial value to add to the single decimal accuracy of the coordinate.</param>
        /// <param name="seconds">Partial value to add to the single decimal accuracy of the coordinate.</param>
        public PolarCoordinate(decimal degrees, decimal minutes, decimal seconds)
        {
            Degrees = degrees;
            Minutes = minutes;
            Seconds = seconds;
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// Represents the base value for the coordinate.
        /// </summary>
        public decimal Degrees { get; set; }

        /// <summary>
        /// Represents a partial value to add to the single decimal accuracy of the coordinate.
        /// </summary>
        public decimal Minutes { get; set; }

        /// <summary>
        /// Represents a partial value to add to the single decimal accuracy of the coordinate.
        /// </summary>
        public decimal Seconds { get; set; }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Returns a single decimal value for the <see cref="PolarCoordinate"/>
        /// </summary>
        /// <returns>Decimal - A single decimal for the coordinate.</returns>
        /// <remarks>Minutes... 1 minute is 1/60th of a degree. Seconds... 1 second is 1/3600th of a degree.</remarks>
        /// <exception cref="InvalidOperationException">Minutes can not be less than 0</exception>
        /// <exception cref="InvalidOperationException">Seconds can not be less than 0</exception>
        public decimal ToSingleDecimal()
        {
            // Degrees may be negative, but the minutes and seconds must be zero or above, because
            // the sign is taken from the degrees alone.
            if (Minutes < 0) throw new InvalidOperationException("Minutes can not be less than 0");
            if (Seconds < 0) throw new InvalidOperationException("Seconds can not be less than 0");

            // For a negative coordinate the minutes and seconds are subtracted, so they move it
            // further from zero. For example 10° 30' 36" gives 10.51 and -10° 30' 36" gives
            // -10.51.
            return (Degrees >= 0) ? Degrees + (Minutes / 60) + (Seconds / 3600) : Degrees - (Minutes / 60) - (Seconds / 3600);
        }

        #endregion Methods
    }
}
