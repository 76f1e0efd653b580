/*
 * Wraps two traceability features that share one Bluetooth communication manager and turns their
 * completion callbacks into three success/failure events: SessionStarted, TraceabilityLogRead and
 * SessionDataVerified. Each public method subscribes a handler before starting its operation, and
 * that handler removes itself when it fires. Verification runs in two asynchronous steps: a search
 * gives a record index, then that record is read and compared with the values captured when
 * VerifySession was called. The node and the expected record are kept in fields between those
 * steps, so a second VerifySession made before the first completes overwrites them.
 */
using CommLayer;
using CommLayerInterface;
using FeatureGenerics.Scripts;
using FeaturesHandler.Scripts.Traceability;
using NetworkLayout;
using System;
using System.Runtime.CompilerServices;
using Utility;

namespace FeaturesHandler
{
    public class TraceabilityFacade
    {
        private readonly TraceabilityScriptBase _traceabilityScript;
        private readonly TraceabilityFeatureBase _traceabilityVerification;
        private NetworkNode _node;
        private TraceabilityRecordData _writtenRecordData;

        /// <summary>
        /// Only the Bluetooth comm type is accepted; any other type throws ArgumentException with
        /// the localized message formatted with that type.
        /// </summary>
        public TraceabilityFacade(ICommunicationManager commManager)
        {
            var interfaceType = commManager.CurrentCommType;
            switch (interfaceType)
            {
                case CommType.BLUETOOTH:
                    _traceabilityScript = new TraceabilityFeature(commManager);
                    _traceabilityVerification = new TraceabilityFeature2(commManager);
                    break;
                default:
                    throw new ArgumentException(string.Format(
                        Strings.LocalizedMessage19, commManager.CurrentCommType));
            }
        }

        public event EventHandler<TraceabilityEventArgs> SessionStarted;
        public event EventHandler<TraceabilityEventArgs> TraceabilityLogRead;
        public event EventHandler<TraceabilityEventArgs> SessionDataVerified;

        public TraceabilityData TraceabilityData => _traceabilityScript.Traceability;

        public void StartSession(int programmerType, int interfaceType, long userId, SimpleVersion programmerVersion,
            int timeStamp, NetworkNode node)
        {
            // Subscribing before the call means a completion raised while RecordTraceability runs
            // is not missed.
            _traceabilityScript.FeatureWritten += Traceability_SessionStarted;
            _traceabilityScript.RecordTraceability(programmerType, interfaceType, userId, programmerVersion, timeStamp, node);
        }

        public void VerifySession(int programmerType, int interfaceType, long userId, SimpleVersion programmerVersion,
            int timeStamp, NetworkNode node, bool reversedSearch)
        {
            // This is the expected record for the later comparison; timeStamp is used only as the
            // search key and is not stored here.
            _writtenRecordData = new TraceabilityRecordData
            {
                ProgrammerId = programmerType,
                InterfaceId = interfaceType,
                UserId = userId,
                ProgrammerVersionMajor = programmerVersion.Major,
                ProgrammerVersionMinor = programmerVersion.Minor,
                ProgrammerVersionMicro = programmerVersion.Micro,
                ProgrammerVersionUpdate = programmerVersion.Update
            };

            _traceabilityVerification.FeatureReceived += Traceability_SessionCounterRead;
            // The node is kept so the record read in the search callback goes to the same node
            // that was searched.
            _node = node;
            _traceabilityVerification.BeginSearch(timeStamp, reversedSearch, _node);
        }

        public void ReadTraceabilityLog(NetworkNode node)
        {
            _traceabilityScript.FeatureReceived += Traceability_LogRead;
            _traceabilityScript.ReadTraceabilityLog(node);
        }

        private void Traceability_LogRead(object sender, FeatureEventArgs featureEventArgs)
        {
            // Unsubscribing first keeps later FeatureReceived events from other reads from raising
            // TraceabilityLogRead again.
            _traceabilityScript.FeatureReceived -= Traceability_LogRead;
            Traceability_LogRead(featureEventArgs.Result);
        }

        private void Traceability_SessionStarted(object sender, FeatureEventArgs featureEventArgs)
        {
            _traceabilityScript.FeatureWritten -= Traceability_SessionStarted;
            Traceability_SessionStarted(featureEventArgs.Result);
        }

        private void Traceability_SessionCounterRead(object sender, FeatureEventArgs featureEventArgs)
        {
            _traceabilityVerification.FeatureReceived -= Traceability_SessionCounterRead;
            // A null index means the search found no matching record, so verification reports
            // false without reading anything.
            var counter = _traceabilityVerification.DeterminedRecordIndex;
            if (!counter.HasValue)
            {
                Traceability_SessionDataVerified(false);
                return;
            }

            // The second step reuses the same FeatureReceived event with a different handler, so
            // the search handler must already be removed.
            _traceabilityVerification.FeatureReceived += Traceability_SessionDataRecordRead;
            _traceabilityVerification.ReadRecordData(counter.Value, _node);
        }

        private void Traceability_SessionDataRecordRead(object obj, FeatureEventArgs features)
        {
            _traceabilityVerification.FeatureReceived -= Traceability_SessionDataRecordRead;

            var readRecordData = _traceabilityVerification.RecordData;
            // Success is decided by TraceabilityRecordData.Equals between the record read back and
            // the one built in VerifySession.
            Traceability_SessionDataVerified(readRecordData.Equals(_writtenRecordData));
        }

        /// <summary>
        /// When nothing is subscribed, the null-conditional invoke means no event is raised.
        /// </summary>
        private void Traceability_LogRead(bool success)
        {
            TraceabilityLogRead?.Invoke(this, new TraceabilityEventArgs(success));
        }

        private void Traceability_SessionStarted(bool success)
        {
            SessionStarted?.Invoke(this, new TraceabilityEventArgs(success));
        }

        private void Traceability_SessionDataVerified(bool success)
        {
            SessionDataVerified?.Invoke(this, new TraceabilityEventArgs(success));
        }
    }
}
