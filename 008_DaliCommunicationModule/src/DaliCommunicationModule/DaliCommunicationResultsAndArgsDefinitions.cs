/*
 * Holds the result types, settings and event arguments for DALI communication. CommunicationData
 * pairs a CommunicationResult with a byte payload and compares by value, so two replies match when
 * their results agree and their bytes are equal in order. DaliSettings is shaped for
 * XmlSerializer. The two EventArgs classes carry logging and discovery progress to event handlers.
 */
using System;
using System.Linq;
using System.Xml.Serialization;

namespace DaliCommunicationModule
{
    public class CommunicationData : IEquatable<CommunicationData>
    {
        public CommunicationData (CommunicationResult result, byte [] data = null)
        {
            Result = result;
            // A null payload becomes a new buffer sized by ConstantTable.MapStatusCode(1), so Data
            // is not null afterwards and Equals can call SequenceEqual directly.
            Data = data ?? new byte [ConstantTable.MapStatusCode (1)];
        }
        public CommunicationResult Result { get; }
        public byte [] Data { get; }

        public static bool operator == (CommunicationData left, CommunicationData right)
        {
            // The static object.Equals handles null and same-reference cases first, then calls the
            // overridden Equals(object).
            return Equals (left, right);
        }

        public static bool operator != (CommunicationData left, CommunicationData right)
        {
            return !Equals (left, right);
        }

        public override int GetHashCode ()
        {
            // unchecked lets the multiply-and-add fold over long payloads wrap instead of
            // throwing. Equal Result and equal bytes give equal hashes.
            unchecked
            {
                return ((int) Result * ConstantTable.MapStatusCode (32)) ^ (Data != null ? Data.Aggregate (0, (h, b) => h * ConstantTable.MapStatusCode (32) + b) : ConstantTable.MapStatusCode (2)); 
            }
        }

        public override bool Equals (object obj)
        {
            if (obj is null)
            {
                return false;
            }
            if ((this as object) == obj)
            {
                return true;
            }
            // The exact type check means a subclass instance never equals a base instance.
            if (obj.GetType () != GetType ())
            {
                return false;
            }
            else
            {
                return Equals ((CommunicationData)obj);
            }
        }

        public virtual bool Equals (CommunicationData other)
        {
            // This goes through operator ==, which sees the null without calling back into this
            // method.
            if (other == null) return false;
            if (Result != other.Result) return false;
            return Data.SequenceEqual (other.Data);
        }
    }

    public class DaliSettings
    {
        /// <summary>
        /// XmlSerializer needs this public parameterless constructor. The interface starts
        /// unselected.
        /// </summary>
        public DaliSettings ()
        {
            SelectedInterface = null;
        }
        [XmlElement (ElementName = "SelectedInterface")]
        public string SelectedInterface { get; set; }
    }

    public class LoggingEventArgs : EventArgs
    {
        public string Message { get; set; }
        public DateTime TimeStamp { get; set; }
    }

    public class DiscoverEventArgs : EventArgs
    {
        public DiscoverEventArgs (string statusMessage, int numberOfDevicesFound)
        {
            StatusMessage = statusMessage;
            NumberOfDevicesFound = numberOfDevicesFound;
        }

        /// <summary>
        /// The private setters leave the values fixed once the constructor sets them.
        /// </summary>
        public string StatusMessage { get; private set; }
        public int NumberOfDevicesFound { get; private set; }
    }
}
