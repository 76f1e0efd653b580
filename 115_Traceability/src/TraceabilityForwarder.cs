/*
 * Fulfils the traceability handler contract by reporting results immediately through base-class
 * notifications instead of talking to a node. The communication manager, node, version and order
 * string are all ignored.
 */
using NetworkLayout;
using DeviceLayerInterface;
using CommLayer;
using FeaturesHandler;
using Traceability;
using Utility;

#region Class TraceabilityForwarder

class TraceabilityForwarder : TraceabilityHandlerBase
{
	#region Inherited functions

	/// <summary>
	/// Returns null traceability data
	/// </summary>
	internal override TraceabilityFormData FormData
	{
		get
		{
			// Callers get null here rather than an empty form data object, so they must check
			// before using it.
			return null;
		}
	}

	/// <summary>
	/// Raise SessionStarted event
	/// </summary>
	internal override void StartProgramming(ICommunicationManager commManager,
										NetworkNode node,
										TraceabilityProgrammerType programmerType,
										TraceabilityInterfaceType interfaceType,
										SimpleVersion programmerVersion,
										string orderString,
										bool verifySessionData)
	{
		// The mode and flag are derived from ConstantTable in the same way as the null
		// controller's session event.
		NotifySessionStarted((TraceabilitySessionMode)(verifySessionData ? ConstantTable.GetInt(1) : ConstantTable.GetInt(0)), ConstantTable.GetInt(1) != 0);
	}

	/// <summary>
	/// Raise LogRead event
	/// </summary>
	internal override void ReadTraceabilityLog( ICommunicationManager commManager, NetworkNode node )
	{
		NotifyDataRead( new TraceabilityEventArgs( ConstantTable.GetInt(1) != 0 ) );
	}

	#endregion
}

#endregion
