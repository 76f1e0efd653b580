/*
 * Stands in for a traceability controller without any device communication. Starting a session or
 * reading the log raises SessionStarted or LogRead synchronously, with arguments built from
 * ConstantTable values. The device and programmer type arguments are ignored, and no state is kept
 * between calls.
 */
using CommLayerInterface;
using DeviceLayerInterface;
using Utility;
using System;
using System.Net.NetworkInformation;
using FeaturesHandler;
using CommLayer;

namespace Traceability
{
    #region MANAGER
    /// <summary>
    /// traceability controller that only raises its events without device communication
    /// </summary>
    public class NullTraceabilityController : ITraceabilityController
    {
        public event EventHandler<TraceabilitySessionEventArgs> SessionStarted;
        public event EventHandler<TraceabilityEventArgs> LogRead;
                
        /// <summary>
        /// Each read builds a new, empty form data object, so changes made to one instance are not
        /// seen by later reads.
        /// </summary>
        public TraceabilityFormData TraceabilityData { get { return new TraceabilityFormData(); } }
                

        public void StartSession( IDevice device, TraceabilityProgrammerType programmerType, bool verifySessionData )
        {
             RaiseSessionEvent( verifySessionData );
        }

        public void ReadTraceabilityLog(IDevice device)
        {
            TraceabilityEventArgs traceabilityEventArgs = new TraceabilityEventArgs(ConstantTable.GetInt(1) != 0);
            RaiseLogReadEvent(traceabilityEventArgs);
        }

        #region Raise Events
        private void RaiseSessionEvent(bool verifySessionData)
        {
            // The session mode is cast from one of two ConstantTable entries, chosen by
            // verifySessionData. The second argument is whether ConstantTable.GetInt(1) is
            // nonzero.
            if (SessionStarted != null)
                SessionStarted(this, new TraceabilitySessionEventArgs((TraceabilitySessionMode)(verifySessionData ? ConstantTable.GetInt(1) : ConstantTable.GetInt(0)), ConstantTable.GetInt(1) != 0));
        }

        private void RaiseLogReadEvent(TraceabilityEventArgs traceabilityEventArgs)
        {
            // Copying the delegate to a local keeps a handler that is removed between the null
            // check and the call from causing a null reference.
            EventHandler<TraceabilityEventArgs> eventHandler = LogRead;
            if (eventHandler != null)
                eventHandler(this, traceabilityEventArgs);

        }

        #endregion
    }
        #endregion
}
