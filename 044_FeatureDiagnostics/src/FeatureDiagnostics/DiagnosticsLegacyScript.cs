/*
 * Marked obsolete, this DiagnosticsScript reports no memory banks and refuses specific diagnostics
 * reads. Its one useful role is letting outside code raise the base feature-received event.
 */
using System;
using System.Collections.Generic;
using CommLayer;
using CommLayerInterface;
using DeviceLayerInterface;
using NetworkLayout;

namespace FeatureDiagnostics
{
    [Obsolete]
    public class DiagnosticsLegacyScript: DiagnosticsScript
    {
        public DiagnosticsLegacyScript(ICommunicationManager commManager) : base(commManager) { }

        public override List<ushort> UsedMemoryBanks()
        {
            return new List<ushort>();
        }

        /// <summary>
        /// This public wrapper around the protected base method lets callers outside the hierarchy
        /// report a feature result.
        /// </summary>
        public void InvokeFeatureReceived(string featureName, NetworkNode node, bool result)
        {
            base.InvokeFeatureReceivedEvent(featureName, node, result);
        }

        protected override void ReadSpecificDiagnostics(NetworkNode node)
        {
            throw new NotSupportedException();
        }
    }
}
