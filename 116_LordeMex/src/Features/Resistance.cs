using System;

namespace LordeMex.Features
{
    /// <summary>
    ///     Defines a resistance entry.
    /// </summary>
    public class Resistance : IEquatable<Resistance>
    {
        /// <summary>
        ///     Initializes a new instance of the <see cref="Resistance" /> class.
        /// </summary>
        /// <param name="name">Name to be shown on the GUI.</param>
        /// <param name="betaValue">Beta value (read).</param>
        /// <param name="resistanceValue">Resistance value (read). Shows the resistance in Ohm.</param>
        /// <param name="readOnly">cannot be modified, for NTC resistors (read only).</param>
        /// <param name="seriesResistor">
        ///     resistance shown in Ohm. It is zero for the NTC resistor and non-zero for resistor (which
        ///     can be modified).
        /// </param>
        public Resistance(string name, int betaValue, int resistanceValue, bool readOnly, int seriesResistor = 0)
        {
            // Name and ReadOnly have private setters and are set only here, so they stay fixed for
            // the entry's life. The three numeric values stay writable.
            Name = name;
            BetaValue = betaValue;
            ResistanceValue = resistanceValue;
            // ReadOnly is not part of Equals, so two entries that differ only in this flag compare
            // equal.
            ReadOnly = readOnly;
            SeriesResistor = seriesResistor;
        }

        /// <summary>
        ///     Gets the name to be shown on the GUI.
        /// </summary>
        public string Name { get; private set; }

        /// <summary>
        ///     Gets or sets the beta value (read).
        /// </summary>
        public int BetaValue { get; set; }

        /// <summary>
        ///     Gets or sets value that show the resistance in Ohm.
        /// </summary>
        public int ResistanceValue { get; set; }

        /// <summary>
        ///     Gets or sets the resistance shown in Ohm. It is zero for the NTC resistor and non-zero for resistor (which can be
        ///     modified).
        /// </summary>
        public int SeriesResistor { get; set; }

        /// <summary>
        ///     Gets a value indicating whether the value cannot be modified, for NTC resistors (read only).
        /// </summary>
        public bool ReadOnly { get; private set; }

        /// <summary>
        ///     Used to compare two resistance entries.
        /// </summary>
        /// <param name="other">The resistance to compare to.</param>
        /// <returns>True when all values are equal.</returns>
        public bool Equals(Resistance other)
        {
            // Neater than a large if
            return (Name == other.Name) && (BetaValue == other.BetaValue) && (ResistanceValue == other.ResistanceValue) &&
                   (SeriesResistor == other.SeriesResistor);
        }

        /// <summary>
        ///     Overide ToString to just show the name.
        /// </summary>
        /// <returns>The name of the resistance value.</returns>
        public override string ToString()
        {
            // List and combo boxes with no display member show this text, so they show the name. A
            // null name yields null.
            return Name;
        }
    }
}
