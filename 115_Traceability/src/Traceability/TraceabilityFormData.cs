/*
 * Holds traceability log data for display: a session count, a timestamp and a list of records
 * typed by what each log slot held. A slot may be empty, known or unknown. Known records carry
 * order details, version and session time; unknown ones carry only an integer timestamp. The
 * OrderInformation classes turn order ids into display text, each subtype with its own format.
 */
using FeaturesHandler;
using System;
using System.Collections.Generic;

namespace Traceability
{
	public class TraceabilityFormData
	{
		public TraceabilityFormData()
		{
			TraceabilityRecords = new List<TraceabilityFormRecord>();
		}

		/// <summary>
		/// Created in the constructor and never replaced, so it is never null; callers fill it with
		/// records of any subtype.
		/// </summary>
		public List<TraceabilityFormRecord> TraceabilityRecords { get; private set; }
		public int SessionCount { get; set; }
		public int LastUnknownConfigurationTimeStamp { get; set; }
	}

	public abstract class TraceabilityFormRecord
	{
		protected TraceabilityFormRecord()
		{
		}
	}

	public class TraceabilityEmptyRecord : TraceabilityFormRecord
	{
		public TraceabilityEmptyRecord() : base()
		{
		}
	}

	public class TraceabilityNonEmptyRecord : TraceabilityFormRecord
	{
		public TraceabilityProgrammerType ProgrammerType { get; set; }
		public TraceabilityInterfaceType InterfaceType { get; set; }

		public TraceabilityNonEmptyRecord() : base()
		{
		}
	}

	public class TraceabilityKnownRecord : TraceabilityNonEmptyRecord
	{
		public bool ExpertUserSoftwareKey { get; set; }
		public OrderInformation OrderInformation { get; set; }
		public Utility.SimpleVersion ProgrammerVersionNumber { get; set; }
		public DateTime SessionTimeStamp { get; set; }

		public TraceabilityKnownRecord() : base()
		{
		}
	}

	public class TraceabilityUnknownRecord : TraceabilityNonEmptyRecord
	{
		public int UnknownConfigurationTimeStamp { get; set; }

		public TraceabilityUnknownRecord() : base()
		{	
		}
	}

	public abstract class OrderInformation
	{
		/// <summary>
		/// ValidOrderIds defaults to true; only the two-argument constructor can set it to false.
		/// </summary>
		protected OrderInformation(long orderId)
		{
			ValidOrderIds = true;
			OrderId = orderId;
		}

		protected OrderInformation(long orderId, bool validOrderIds) : this(orderId)
		{
			ValidOrderIds = validOrderIds;
		}

		public long OrderId { get; }

		public bool ValidOrderIds { get; }
	}

	public class RegularOrderInformation : OrderInformation
	{
		public RegularOrderInformation(long orderId, int subOrderId, bool validOrderIds)
			: base(orderId, validOrderIds)
		{
			SubOrderId = subOrderId;
		}

		public int SubOrderId { get; }

		public override string ToString()
		{
			// A zero sub-order prints the id alone in invariant form, e.g. 1234 gives "1234";
			// otherwise both ids go through a resource format string.
			if (SubOrderId == 0)
			{
				return OrderId.ToString(System.Globalization.CultureInfo.InvariantCulture);
			}

			return string.Format(TraceabilityStrings.FormatStringOrderIdSupOrderId, OrderId, SubOrderId);
		}
	}

	public class ExpertOrderInformation : AlphabeticOrderInformation
	{
		public ExpertOrderInformation(long orderId, string prefixCharacter)
			: base(orderId, prefixCharacter)
		{
		}

		/// <summary>
		/// Ignores PrefixCharacter and formats only OrderId through a resource string.
		/// </summary>
		public override string ToString()
		{
			return string.Format(TraceabilityStrings.SecondaryMessage, OrderId);
		}
	}

	public class AlphabeticOrderInformation : OrderInformation
	{
		public AlphabeticOrderInformation(long orderId, string prefixCharacter)
			: base(orderId)
		{
			PrefixCharacter = prefixCharacter;
		}

		public string PrefixCharacter { get; set; }

		public override string ToString()
		{
			// Upper-cases the prefix in invariant culture and appends the id, e.g. prefix "a" and
			// id 42 give "A42".
			return PrefixCharacter.ToUpper(System.Globalization.CultureInfo.InvariantCulture) + OrderId;
		}
	}
}
