using System;

namespace FeaturesHandler.Scripts.Traceability
{
    /// <summary>
    /// A class to store the Tracability record data.
    /// </summary>
    public class TraceabilityRecordData : IEquatable<TraceabilityRecordData>
    {
        #region [Public Properties]

        /// <summary>
        /// Value from <see cref="Utility.Enumerations.ProgrammerId"/>
        /// </summary>
        public int ProgrammerId { get; set; }

        /// <summary>
        /// ID of the connection interface used in the entered project
        /// Value from <see cref="Utility.Enumerations.ConnectionInterfaceCode"/>
        /// </summary>
        public int InterfaceId { get; set; }

        /// <summary>
        /// Unique user ID that the user entered - the format of the field is defined with national requirements. 
        /// If there is no national requirement the length of the field is 64 characters.
        /// </summary>
        public long UserId { get; set; }

        /// <summary>
        /// Major version of the programmer software. (Format: Major.Minor.Micro.Update)
        /// </summary>
        public int ProgrammerVersionMajor { get; set; }

        /// <summary>
        /// Minor version of the programmer software. (Format: Major.Minor.Micro.Update)
        /// </summary>
        public int ProgrammerVersionMinor { get; set; }

        /// <summary>
        /// Micro version of the programmer software. (Format: Major.Minor.Micro.Update)
        /// </summary>
        public int ProgrammerVersionMicro { get; set; }

        /// <summary>
        /// Update version of the programmer software. (Format: Major.Minor.Micro.Update)
        /// </summary>
        public int ProgrammerVersionUpdate { get; set; }

        #endregion

        #region [Interface Implementations]

        /// <summary>
        /// Compares all the <see cref="TraceabilityRecordData"/> values from calling and given objects and determine whether they are equal.
        /// </summary>
        /// <param name="other">Other TraceabilityRecordData value.</param>
        /// <returns>Result of the comparision</returns>
        public bool Equals(TraceabilityRecordData other)
        {
            // Null is never equal to a record. Otherwise all seven fields must match exactly, so
            // records that differ only in the update part of the programmer version are unequal.
            // Equals(object) and GetHashCode are not overridden here, so hashed collections and
            // object.Equals still compare by reference.
            return other != null
                   && ProgrammerId == other.ProgrammerId && InterfaceId == other.InterfaceId && UserId == other.UserId
                   && ProgrammerVersionMajor == other.ProgrammerVersionMajor
                   && ProgrammerVersionMinor == other.ProgrammerVersionMinor
                   && ProgrammerVersionMicro == other.ProgrammerVersionMicro
                   && ProgrammerVersionUpdate == other.ProgrammerVersionUpdate;
        }

        #endregion
    }
}
